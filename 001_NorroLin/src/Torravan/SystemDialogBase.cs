/*
 * Shows a modal system dialog built from a shared prefab added under the current scene UI. Init
 * fills in title, message, size and three buttons, hiding those the button type does not use, and
 * sends every click to one callback with the button's position. Update runs a state machine: play
 * the in-animation, hold its last frame and set the button colors, wait, then after Close play the
 * out-animation and destroy the component, whose OnDestroy removes the prefab instance. Every
 * frame the color of a sprite driven by the animation is copied to all widgets of the dialog,
 * which carries the fade.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Torravan
{

public abstract class SystemDialogBase : SingletonMono<SystemDialogBase>
{
    /// <summary>
    /// The position of the clicked button is passed to the callback as its parameter.
    /// </summary>
    public enum ButtonPosition
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    /// <summary>
    /// One shows only the center button; Two shows the left and right buttons.
    /// </summary>
    public enum ButtonType
    {
        One = 0,
        Two = 1,
    }

    private enum Step
    {
        Init = 0,
        DialogIn,
        Update,
        DialogOut,
        End,
    }

    //-- [[[ インスタンス ]]] --//
    public static T Create<T>(GameObject go, InitParam initParam) where T : SystemDialogBase
    {
        // The dialog is the concrete type T, as the base type is abstract.
        T systemDialogBase = go.AddComponent<T>();
        systemDialogBase.Init(initParam);
        return systemDialogBase;
    }

    //-- [[[ 非公開 ]]] --//
    private Step step = Step.Init;
    private ButtonType buttonType;
    private GameObject dialog;
    private UILabel titleLabel;
    private Animator dialogAnimator;
    private UISprite dummySprite;
    /// <summary>
    /// Callback shared by every button of the dialog.
    /// </summary>
    private SimpleButtonBase.buttonCallBack callback;
    private Dictionary<ButtonPosition, SimpleSpriteButton>
        dialogButton = new Dictionary<ButtonPosition, SimpleSpriteButton>();

    protected SystemDialogBase()
    {
    }

    protected void Init(InitParam initParam)
    {
        buttonType = initParam.buttonType;
        callback = initParam.callback;
        GameObject rootNguiTop = SceneManager.instance.GetNowSceneUI();
        GameObject prefab = BundleResource.Load<GameObject>("Dialog/SystemDialog.prefab");
        // The local name hides the field until it is stored in the field below.
        GameObject dialog = NGUITools.AddChild(rootNguiTop, prefab);
        UIPanel p = dialog.GetComponent<UIPanel>();
        // Places the panel at depth 100 so it draws in front of panels with lower depth.
        p.depth = 100;

        this.dialog = dialog;
        dialogAnimator = this.dialog.transform.FindChild("Dialog").gameObject.GetComponent<Animator>();
        dialogAnimator.Play("NormalDialogIn", 0, 0);
        dummySprite = this.dialog.transform.FindChild("Dialog").gameObject.GetComponent<UISprite>();

        // Backサイズの編集
        UIWidget widget;
        widget = this.dialog.transform.FindChild("Dialog/Back").gameObject.GetComponent<UIWidget>();
        // Size is cut to whole pixels; the default is 480 by 400.
        widget.width  = (int)initParam.size.x;
        widget.height = (int)initParam.size.y;

        // ボタン
        {
            GameObject o = this.dialog.transform.FindChild("Dialog/Button/ButtonLeft").gameObject;
            // Every button gets OnClickButton with its own position, and hidden buttons are still
            // created and labelled.
            SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(o, OnClickButton, ButtonPosition.Left);
            btn.SetLabel(initParam.buttonLeft);
            dialogButton[ButtonPosition.Left] = btn;
            if (this.buttonType != ButtonType.Two)
            {
                o.SetActive(false);
            }
        }
        {
            GameObject o = this.dialog.transform.FindChild("Dialog/Button/ButtonCenter").gameObject;    
            SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(o, OnClickButton, ButtonPosition.Center);
            btn.SetLabel(initParam.buttonCenter);
            dialogButton[ButtonPosition.Center] = btn;
            if (this.buttonType != ButtonType.One)
            {
                o.SetActive(false);
            }
        }
        {
            GameObject o = this.dialog.transform.FindChild("Dialog/Button/ButtonRight").gameObject;
            SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(o, OnClickButton, ButtonPosition.Right);
            btn.SetLabel(initParam.buttonRight);
            dialogButton[ButtonPosition.Right] = btn;
            if (this.buttonType != ButtonType.Two)
            {
                o.SetActive(false);
            }
        }
    
        GameObject title = this.dialog.transform.FindChild("Dialog/Title").gameObject;
        titleLabel = title.GetComponent<UILabel>();
        titleLabel.text = initParam.title;

        GameObject message = this.dialog.transform.FindChild("Dialog/Message").gameObject;
        UILabel messageLabel = message.GetComponent<UILabel>();
        messageLabel.text = initParam.message;

        // Starts fully transparent white; from the first Update the widgets take the animated
        // sprite's color instead.
        this.UpdateChangeColor(new Color(1, 1, 1, 0));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Widgets follow the animated sprite's color each frame.
        UpdateChangeColor(dummySprite.color);

        switch (step)
        {
        case Step.Init:
            dialogAnimator.Play("NormalDialogIn", 0, 0);
            dialogAnimator.speed = 1;

            step = Step.DialogIn;
            break;
        case Step.DialogIn:
            {
                AnimatorStateInfo animatorStateInfo = dialogAnimator.GetCurrentAnimatorStateInfo(0);
                // A normalized time of 1 or more means the clip has played once; replaying at time
                // 1 with speed 0 holds the final pose.
                if (animatorStateInfo.normalizedTime >= 1)
                {
                    dialogAnimator.Play("NormalDialogIn", 0, 1);
                    dialogAnimator.speed = 0;

                    // ボタンを有効化
                    foreach (KeyValuePair<ButtonPosition, SimpleSpriteButton> kvp in dialogButton)
                    {
                        SimpleSpriteButton btn = kvp.Value;
                        if (btn)
                        {
                            UIButton uiBtn = btn.button;
                            uiBtn.defaultColor = Color.white;
                        }
                    }

                    step = Step.Update;
                }
            }
            break;
        // Stays here until Close is called.
        case Step.Update:
            break;
        case Step.DialogOut:
            {
                AnimatorStateInfo animatorStateInfo = dialogAnimator.GetCurrentAnimatorStateInfo(0);
                if (animatorStateInfo.normalizedTime >= 1)
                {
                    dialogAnimator.Play("NormalDialogOut", 0, 1);
                    dialogAnimator.speed = 0;

                    step = Step.End;
                }
            }
            break;
        case Step.End:
            // Removes only this component; OnDestroy then destroys the prefab instance.
            Destroy(this);
            break;
        }
    }

    private void UpdateChangeColor(Color col)
    {
        UIWidget[] widgetArray = dialogAnimator.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgetArray)
        {
            widget.color = col;
        }
    }

    public void Close()
    {
        // Close works only once the dialog is fully in, so calls during the in-animation or after
        // closing have no effect.
        if (step == Step.Update)
        {
            dialogAnimator.Play("NormalDialogOut");
            dialogAnimator.speed = 1;
            step = Step.DialogOut;
        }
    }

    public bool IsClosed()
    {
        // True once the out-animation has finished.
        return step == Step.End;
    }

    public void OnClickButton(object param)
    {
		// A click only reports to the callback; the dialog stays open until Close is called, and
		// clicks with no callback do nothing.
		if(callback != null)
        	callback(param);
    }

    private void OnDestroy()
    {
        if (dialog)
        {
            Destroy(dialog);
        }
    }

    /// <summary>
    /// Settings for Init; buttonType defaults to One, the first enum value.
    /// </summary>
    public class InitParam
    {
        /** ボタンタイプ */
        public ButtonType        buttonType;

        /** サイズ */
        public Vector2 size = InitParam.defaultSize;

        /** ダイアログタイトル */
        public string title = "ダイアログタイトル";

        /** ダイアログメッセージ */
        public string message = "テストメッセージ";

        /** 左側のボタンのラベル名 */
        public string buttonLeft = string.Empty;

        /** 中央のボタンのラベル名 */
        public string buttonCenter = "OK";

        /** 右側のボタンのラベル名 */
        public string buttonRight = string.Empty;

        /** ボタンが押された時に送られてくるもの */
        public SimpleButtonBase.buttonCallBack callback;
        
        /** デフォルトサイズ */
        public static readonly Vector2 defaultSize = new Vector2(480, 400);

        public static InitParam Create(
              ButtonType            buttonType
            , Vector2               size
            , string                title
            , string                message
            , string                buttonLeft
            , string                buttonCenter
            , string                buttonRight
            , SimpleButtonBase.buttonCallBack callback
        )
        {
            return new InitParam()
            {
                buttonType          = buttonType,
                size                = size,
                title               = title,
                message             = message,
                buttonLeft          = buttonLeft,
                buttonCenter        = buttonCenter,
                buttonRight         = buttonRight,
                callback            = callback,
            };
        }
    }
}
}
