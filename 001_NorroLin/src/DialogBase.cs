/*
 * Drives a modal NGUI dialog as a component attached to a host object. Create adds the component,
 * and Init instantiates a prefab under the current scene UI, wires up to three buttons by
 * ButtonType, registers with NGUIDialogManager and starts the dialog fully transparent. Each
 * frame, Update steps a state machine: it waits for the in-animation and the ExtendDialogIn hook,
 * accepts clicks and the back key, and plays the out-animation after Close. It then destroys the
 * component, and OnDestroy removes the dialog object and fires the close callback. The static
 * currentDialog and the manager's dialog list are shared by all open dialogs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;

public abstract class DialogBase : MonoBehaviour
{
  /// <summary>
  /// Keys of dialogButton, and the value the back key passes to the click handlers.
  /// </summary>
  public enum ButtonPosition
  {
    Left,
    Center,
    Right,
  }

  // ボタンタイプ
  public enum ButtonType
  {
    One,
    Two,
    Zero,
    Tutorial
  }

  /// <summary>
  /// Settings read once by Init; subclasses extend it with their own Create. Create here leaves
  /// messagePivot and endDialogInCallback at their defaults, so set those fields directly on the
  /// result.
  /// </summary>
  public class InitParam
  {
    public ButtonType buttonType;
    public Vector2 size   = defaultSize;
    public string title      = "ダイアログタイトル";
    public string message    = "テストメッセージ";
    public string buttonLeft = string.Empty;
    public string buttonCenter = "OK";
    public string buttonRight = string.Empty;
    public SimpleButtonBase.buttonCallBack callback;
    public SimpleButtonBase.buttonCallBack callback2;
    /// <summary>
    /// Prefix of the animator state names: bodyName + "DialogIn" and bodyName + "DialogOut", e.g.
    /// "NormalDialogIn".
    /// </summary>
    public string bodyName = "Normal";
    /// <summary>
    /// When null, Init loads the shared NormalDialog2 prefab instead.
    /// </summary>
    public UnityEngine.GameObject customPrefab;
    public UIWidget.Pivot messagePivot = UIWidget.Pivot.Left;

    /// <summary>
    /// Called with the dialog object once the in-animation reaches its end; it only fires when an
    /// Animator was found.
    /// </summary>
    public SimpleButtonBase.buttonCallBack startDialogInCallback;
    /// <summary>
    /// Called with the dialog object just before the step becomes Update, after both the animation
    /// and ExtendDialogIn have finished.
    /// </summary>
    public SimpleButtonBase.buttonCallBack endDialogInCallback;

    public static readonly Vector2 defaultSize = new Vector2(660f, 500f);
    public static readonly Vector2 bigSize = new Vector2(660f, 500f);
    public static InitParam Create(ButtonType buttonType, Vector2 size, string title, string message, string buttonLeft, string buttonCenter, string buttonRight, SimpleButtonBase.buttonCallBack callback, SimpleButtonBase.buttonCallBack callback2 = null, string bodyName = "Normal", GameObject customPrefab = null, SimpleButtonBase.buttonCallBack startDialogInCallback = null)
    {
      InitParam rslt = new InitParam();
      rslt.buttonType = buttonType;
      rslt.size = size;
      rslt.title = title;
      rslt.message = message;
      rslt.buttonLeft = buttonLeft;
      rslt.buttonCenter = buttonCenter;
      rslt.buttonRight = buttonRight;
      rslt.callback = callback;
      rslt.callback2 = callback2;
      rslt.bodyName = bodyName;
      rslt.customPrefab = customPrefab;
      rslt.startDialogInCallback = startDialogInCallback;
      return rslt;
    }
  }

  // ステップ
  enum Step
  {
    Init,
    DialogIn,
    Update,
    DialogOut,
    End,
    Ended,
  };

  /// <summary>
  /// Set by the click handlers to the dialog that last handled a click and cleared in OnDestroy;
  /// CurrentClose acts on it.
  /// </summary>
  public static DialogBase currentDialog = null;

  private Step step = Step.Init;
  private ButtonType buttonType;
  private Dictionary<ButtonPosition, SimpleSpriteButton> dialogButton = new Dictionary<ButtonPosition, SimpleSpriteButton>();
  protected GameObject dialog = null;
  private UILabel titleLabel;
  private Animator dialogAnimator;
  private UIWidget dialogWidget;
  private Transform dialogWidgetTrans;
  private SimpleButtonBase.buttonCallBack callback;
  private SimpleButtonBase.buttonCallBack callback2;
  private string bodyName = null;
  private int dialogIndex = -1; // ノーマルは-1、それ以外は0以上。
  /// <summary>
  /// Set once a click was handled and cleared at the start of every Update step, so a second click
  /// or back key before that step runs no callback.
  /// </summary>
  private bool bBackInFrame = false;
  private InitParam initParam;
  private Transform buttonCenter = null;
  protected UIPanel basePanel;
  /// <summary>
  /// When true, the cancel path runs callback2 but leaves the dialog open; Init resets it to false,
  /// so set it after creation.
  /// </summary>
  public bool isNotCloseOnCancel = false;

  /// <summary>
  /// Completion flags for the in and out transitions: System means the animation reached its end
  /// (or there is no Animator), Extend means the subclass hook returned true; both must be set to
  /// advance.
  /// </summary>
  private bool bDialogInSystem = false;
  private bool bDialogOutSystem = false;
  private bool bDialogInExtend = false;
  private bool bDialogOutExtend = false;
  /// <summary>
  /// Stored by Close(callback) and invoked from OnDestroy with the host GameObject; it is kept even
  /// when that Close call is ignored because the step is not Update.
  /// </summary>
  private SimpleButtonBase.buttonCallBack closeEndCallback;

  public Animator DialogAnimator
  {
    get { return dialogAnimator; }
  }

  // 生成
  public static T Create<T>(GameObject go, InitParam initParam) where T : DialogBase
  {
    T dialogBase = go.AddComponent<T>();
    dialogBase.Init(initParam);
    return dialogBase;
  }
  /// <summary>
  /// Sets the layer on go and, recursively, on every descendant.
  /// </summary>
  private void ChangeLayer(GameObject go, int layer)
  {
    Transform t = go.transform;

    go.layer = layer;

    for(int i = 0; i < t.childCount; i++) {
      ChangeLayer(t.GetChild(i).gameObject, layer);
    }
  }
  /// <summary>
  /// Moves the dialog under the resident top UI and puts its whole tree on layer 18; does nothing
  /// when there is no resident object or no dialog.
  /// </summary>
  public void ChangeParentResident()
  {
    if (UIManager.instance.resident != null)
    {
      if (dialog != null)
      {
        dialog.transform.parent = UIManager.instance.topResident.transform;
        dialog.transform.localPosition = Vector3.zero;
        ChangeLayer(dialog, 18);
      }
    }
  }
  /// <summary>
  /// Reparents the dialog to the current scene UI on layer 8, skipped when the scene has no UI.
  /// </summary>
  public void ChangeParentSceneUI()
  {
    GameObject nowUI = SceneManager.instance.GetNowSceneUI();
    if (nowUI != null)
    {
      dialog.transform.parent = nowUI.transform;
      dialog.transform.localPosition = Vector3.zero;
      ChangeLayer(dialog, 8);
    }
  }

  /// <summary>
  /// Requires the prefab to contain Dialog/Button/ButtonCenter; otherwise buttonCenter is null
  /// here.
  /// </summary>
  public UIWidget GetCenterButton()
  {
    return buttonCenter.gameObject.GetButtonWidget();
  }

  // 初期化
  protected void Init(InitParam initParam)
  {
    this.initParam = initParam;
    this.buttonType = initParam.buttonType;
    this.callback = initParam.callback;
    this.callback2 = initParam.callback2;
    this.bodyName = initParam.bodyName;
    this.bBackInFrame = false;
    this.isNotCloseOnCancel = false;

    if (initParam.title!=null) {
      DebugUtils.Log("CreateDialog:title=" + initParam.title);
    }
    if (initParam.message!=null) {
      DebugUtils.Log("CreateDialog:message=" + initParam.message);
    }

    GameObject nowSceneUI = SceneManager.instance.GetNowSceneUI();

    GameObject basePrefab = initParam.customPrefab;
    if (basePrefab == null) {
      basePrefab = BundleResource.Load<GameObject>("Common/Dialog/NormalDialog2.prefab");
    }

    // The instance starts under the scene UI; ChangeParentResident at the end of Init may move it.
    GameObject baseObj = NGUITools.AddChild(nowSceneUI, basePrefab);

    basePanel = baseObj.GetComponent<UIPanel>();
    basePanel.depth = 100;

    dialog = baseObj;
    dialogIndex = -1;
    // StartDialog returns this dialog's slot; without a manager the index stays -1 and no depth
    // offset is applied.
    if(NGUIDialogManager.instance!=null) {
      dialogIndex = NGUIDialogManager.instance.StartDialog(this);
    }

    // Runs after registration, so this dialog is already counted when the back image is
    // reassigned.
    SetMostBottomBackGroundImage();

    //------------------
    // Animator取得
    dialogAnimator = dialog.GetComponent<Animator>();
    if (dialogAnimator == null) {
      // Falls back to an Animator on the Dialog child when the root has none.
      Transform child = dialog.transform.FindChild("Dialog");
      if (child != null) {
        dialogAnimator = child.GetComponent<Animator>();
      }
    }
    if (dialogAnimator != null) {
      // The Step.Init branch of Update plays this state again from time 0 and sets speed to 1.
      dialogAnimator.Play(this.bodyName + "DialogIn", 0, 0f);
    }

    //------------------
    // Widget
    dialogWidgetTrans = dialog.transform.FindChild("Dialog");
    if(dialogWidgetTrans!=null) {
      dialogWidget = dialogWidgetTrans.GetComponent<UIWidget>();
    }

    //------------------
    // ボタン
    Transform buttonTransform  = dialog.transform.FindChild("Dialog/Button/ButtonLeft");
    if (buttonTransform != null)
    {
      // The left button routes to the cancel handler, which can close the dialog; center and right
      // route to OnClickButton, which never closes it.
      SimpleSpriteButton button = buttonTransform.gameObject.GetOrCreate<SimpleSpriteButton>(OnClickButtonCancel, ButtonPosition.Left);
      button.SetLabel(initParam.buttonLeft);
      button.soundLabel = SoundLabel.SEEvent.Cancel;
      // Disabled for Tutorial, so both clicks and the back key on it are dropped by the IsEnable
      // check in OnClickButtonCancel.
      button.SetEnable(!(buttonType==DialogBase.ButtonType.Tutorial), false);
      dialogButton[ButtonPosition.Left] = button;

      if (buttonType != ButtonType.Two && buttonType != ButtonType.Tutorial)
      {
        buttonTransform.gameObject.SetActive(false);
      }
    }
    buttonCenter = dialog.transform.FindChild("Dialog/Button/ButtonCenter");
    if (buttonCenter != null)
    {
      SimpleSpriteButton simpleSpriteButton = buttonCenter.gameObject.GetOrCreate<SimpleSpriteButton>(OnClickButton, ButtonPosition.Center);
      simpleSpriteButton.SetLabel(initParam.buttonCenter);
      dialogButton[ButtonPosition.Center] = simpleSpriteButton;
      // Only One shows the center button.
      if (this.buttonType != ButtonType.One)
      {
        buttonCenter.gameObject.SetActive(false);
      }
    }
    Transform buttonTransformRight = dialog.transform.FindChild("Dialog/Button/ButtonRight");
    if (buttonTransformRight != null)
    {
      SimpleSpriteButton button = buttonTransformRight.gameObject.GetOrCreate<SimpleSpriteButton>(OnClickButton, ButtonPosition.Right);
      button.SetLabel(initParam.buttonRight);
      dialogButton[ButtonPosition.Right] = button;
      if (buttonType != ButtonType.Two && buttonType != ButtonType.Tutorial)
      {
        buttonTransformRight.gameObject.SetActive(false);
      }
    }

    //------------------
    // 見出し
    Transform titleTransform = dialog.transform.FindChild("Dialog/Title");
    if (titleTransform != null)
    {
      this.titleLabel = titleTransform.GetComponent<UILabel>();
      if (this.titleLabel != null)
      {
        this.titleLabel.text = initParam.title;
      }
    }

    //------------------
    // メッセージ
    Transform messsageTransform = dialog.transform.FindChild("Dialog/Message");
    if (messsageTransform != null)
    {
      UILabel message = messsageTransform.GetComponent<UILabel>();
      if (message != null)
      {
        message.SetLineEndWrapText(initParam.message);
        message.pivot = initParam.messagePivot;
      }

    }

    // Slot 0 keeps the prefab depths; slot n adds n to every panel in the tree, the root included,
    // e.g. slot 2 turns the base depth 100 into 102.
    if (dialogIndex > 0)
    {
      UIPanel[] array = this.dialog.GetComponentsInChildren<UIPanel>();
      foreach(var childPanel in array) {
        childPanel.depth += dialogIndex;
      }
    }

    // デフォルトは透明
    UpdateChangeColor(new Color(1f, 1f, 1f, 0f));

    ChangeParentResident();

  }

  public virtual void Start()
  {
  }

  // スタート直後に呼び出す拡張用関数
  protected virtual void ExtendFirstStep(){
  }
  // ダイアログインの終了を拡張
  protected virtual bool ExtendDialogIn() {
    return true;
  }
  // ダイアログアウトの終了を拡張
  protected virtual bool ExtendDialogOut() {
    return true;
  }
  // ダイアログをクローズ時に呼び出す拡張用関数
  protected virtual void ExtendClose()
  {
  }

  // 更新
  public virtual void Update()
  {
    // 透明度変更
    if(dialogWidget!=null) {
      // Runs every frame in every step: copies the Dialog widget's alpha to every widget under it,
      // keeping each widget's own RGB.
      UpdateChangeColor(dialogWidget.color);
    }

    switch (step)
    {
      case Step.Init:

        if (dialogAnimator != null) {
          dialogAnimator.Play(this.bodyName + "DialogIn", 0, 0f);
          dialogAnimator.speed = 1f;
        }

        bDialogInSystem = false;
        bDialogOutSystem = false;

        bDialogInExtend = false;
        bDialogOutExtend = false;

        ExtendFirstStep();

        step = Step.DialogIn;

        // Paired with RestoreDispForceOff at the end of DialogOut.
        CommMarkPanel.instance.SetDispForceOff(true);
        break;

      case Step.DialogIn:

        if (dialogAnimator != null)
        {
          AnimatorStateInfo stateInfo0 = dialogAnimator.GetCurrentAnimatorStateInfo(0);

          // システムからエントリー
          if (bDialogInSystem == false)
          {
            // アニメーションが最後まで来たら
            if (stateInfo0.normalizedTime >= 1f)
            {
              dialogAnimator.Play(bodyName + "DialogIn", 0, 1f); // 最後に修正
              dialogAnimator.speed = 0f;

              // 効果音
              SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.WindowOpen);

              if (this.initParam.startDialogInCallback != null)
              {
                this.initParam.startDialogInCallback(this.dialog);
              }


              // Set once, so the sound and startDialogInCallback fire a single time although this
              // branch runs every frame.
              bDialogInSystem = true;
            }
          }
        }
        else
        {
          // Without an Animator the in-transition counts as finished at once.
          bDialogInSystem = true;
        }
        // 更新処理
        if (bDialogInExtend == false)
        {
          bDialogInExtend = ExtendDialogIn();
        }

        if (bDialogInSystem)
        {
          if (bDialogInExtend)
          {
            // Buttons get a white default color only once the dialog is fully in.
            foreach(var buttonPair in dialogButton) {
              SimpleSpriteButton simpleSpriteButton = buttonPair.Value;
              if(simpleSpriteButton) {
                UIButton uIButton = simpleSpriteButton.button;
                uIButton.defaultColor = Color.white;
              }
            }

            if (this.initParam.endDialogInCallback != null)
            {
              this.initParam.endDialogInCallback(this.dialog);
            }

            // アニメーションが終わったら
            step = Step.Update;
          }
        }

        break;

      case Step.Update:

        // Cleared every frame, so one click is accepted again.
        bBackInFrame = false;
        // The back key acts as the center button for One and as the left button otherwise; an
        // inactive or disabled left button, as with Zero or Tutorial, drops it in
        // OnClickButtonCancel.
        if (this.buttonType == ButtonType.One)
        {
          if (DetectBackKey.IsBackKey())
          {
            this.OnClickButton(ButtonPosition.Center);
          }
        }
        else
        {
          if (DetectBackKey.IsBackKey())
          {
            this.OnClickButtonCancel(ButtonPosition.Left);
          }
        }
        break;

      case Step.DialogOut:

        if (dialogAnimator != null)
        {
          AnimatorStateInfo stateInfo0 = dialogAnimator.GetCurrentAnimatorStateInfo(0);

          // システムからしゅうりょう
          if (bDialogOutSystem == false)
          {
            // アニメーションが最後まで来たら
            if (stateInfo0.normalizedTime >= 1f)
            {
              dialogAnimator.Play(bodyName + "DialogOut", 0, 1f);
              dialogAnimator.speed = 0f;

              // 効果音
              SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.WindowClose);

              bDialogOutSystem = true;
            }
          }
        }
        else
        {
          // Without an Animator the out-transition counts as finished at once.
          bDialogOutSystem = true;
        }

        if (bDialogOutExtend == false)
        {
          bDialogOutExtend = ExtendDialogOut();
        }

        if (bDialogOutSystem)
        {
          if (bDialogOutExtend)
          {
            CommMarkPanel.instance.RestoreDispForceOff();
            step = Step.End;
          }
        }
        break;

      case Step.End:
        // The manager still lists this dialog here; OnDestroy recomputes the back image again
        // after EndDialog.
        SetMostBottomBackGroundImage();
        step = Step.Ended;

        // Destroys only this component; OnDestroy then destroys the dialog object, and the Ended
        // step absorbs any Update call before the component is gone.
        UnityEngine.Object.Destroy(this);
        break;
      case Step.Ended:
        break;
    }
  }

  /// <summary>
  /// Only the alpha of col is used.
  /// </summary>
  void UpdateChangeColor(Color col)
  {
    if (this.dialogWidgetTrans == null)
    {
      return;
    }

    UIWidget[] widgets = this.dialogWidgetTrans.GetComponentsInChildren<UIWidget>();

    foreach (UIWidget widget in widgets)
    {
      Color color = widget.color;
      color.a = col.a;
      widget.color = color;
    }
  }

  // ダイアログ終了
  public void Close(SimpleButtonBase.buttonCallBack _closeEndCallback)
  {
    this.closeEndCallback = _closeEndCallback;
    Close();
  }
  public void Close()
  {
    // Ignored outside the Update step, so Close during the in-animation or a repeated Close does
    // nothing.
    if (step == Step.Update)
    {
      if (dialog != null)
      {
        if (dialogAnimator != null)
        {
          dialogAnimator.Play(bodyName + "DialogOut");
          dialogAnimator.speed = 1f;
        }
        SetMostBottomBackGroundImage();
        step = Step.DialogOut;
      }
      else
      {
        // With no dialog object, the out-animation is skipped and the step goes straight to End.
        step = Step.End;
      }

      ExtendClose();
    }
  }
  /// <summary>
  /// Picks which open dialog shows its backImage: with exactly one non-null dialog registered, that
  /// one; otherwise only the second non-null one, all others hidden. Example: slots [A, null, B, C]
  /// count 3, so B shows the image and A and C hide theirs.
  /// </summary>
  private void SetMostBottomBackGroundImage()
  {

    // Like Init and OnDestroy, this does nothing without a manager instance.
    if (NGUIDialogManager.instance == null)
    {
      return;
    }
    var dialogCount = NGUIDialogManager.instance.GetDialogCount();
    if (dialogCount <= 0)
    {
      return;
    }

    int index = 0;

    int firstNotNullIndex = -1;
    for (var i = 0; i < dialogCount; i++)
    {
      DialogBase tempDialog = NGUIDialogManager.instance.GetDialog(i);
      if (tempDialog != null)
      {
        if (firstNotNullIndex < 0)
        {
          firstNotNullIndex = i;
        }
        index++;
      }
    }

    // ダイアログが一つならそれに背景付ける
    if (index == 1)
    {
      DialogBase firstDialog = NGUIDialogManager.instance.GetDialog(firstNotNullIndex);
      SetBackImage(firstDialog.dialog, true);
      return;
    }

    index = 0;
    for (var i = 0; i < dialogCount; i++)
    {
      DialogBase tempDialog = NGUIDialogManager.instance.GetDialog(i);
      if (tempDialog != null)
      {
        if (index == 1)
        {
          SetBackImage(tempDialog.dialog, true);
        }
        else
        {
          SetBackImage(tempDialog.dialog, false);
        }
        index++;
      }
    }
  }

  public static void CurrentClose()
  {
    if (currentDialog != null)
    {
      currentDialog.Close();
    }
  }
  //クローズされたか？
  public bool IsClosed()
  {
    return step == Step.End;
  }

  // ボタンが押されたときのコールバック
  public void OnClickButton(object param)
  {
    // ボタンに対応するダイアログを選択する。
    if (param != null)
    {
      // param is read as a ButtonPosition; a registered button there that is null, inactive or
      // disabled drops the click, while a position with no registered button passes through.
      ButtonPosition targetButton = (ButtonPosition)(int)param;
      if (dialogButton.ContainsKey(targetButton))
      {
        if (dialogButton[targetButton] == null)
        {
          return;
        }
        if (!dialogButton[targetButton].gameObject.activeSelf)
        {
          return;
        }
        if (!dialogButton[targetButton].IsEnable())
        {
          return;
        }
      }
    }

    // Clicks during the transitions are ignored.
    if (step != Step.Update)
    {
      return;
    }

    currentDialog = this;

    // Only One is guarded by bBackInFrame; other types run callback on every accepted click.
    // Callbacks must call Close themselves to dismiss the dialog.
    if (this.buttonType == ButtonType.One)
    {
      if (this.bBackInFrame == false)
      {
        if (callback != null)
        {
          callback(param);
        }
        this.bBackInFrame = true; // ESCボタンで二重で閉じる対策
      }
    }
    else
    {
      if (callback != null)
      {
        callback(param);
      }
    }

  }

  // Cancelボタンが押されたときのコールバック
  public void OnClickButtonCancel(object param)
  {

    // ボタンに対応するダイアログを選択する。
    if (param != null)
    {
      ButtonPosition targetButton = (ButtonPosition)(int)param;
      if (dialogButton.ContainsKey(targetButton))
      {
        if (dialogButton[targetButton] == null)
        {
          return;
        }
        if (!dialogButton[targetButton].gameObject.activeSelf)
        {
          return;
        }
        if (!dialogButton[targetButton].IsEnable())
        {
          return;
        }

      }
    }

    // アニメーション中はなにもしない。
    if (step != Step.Update)
    {
      return;
    }
    // Guarded for every button type: Close and callback2 run at most once until the next Update
    // step.
    if (!bBackInFrame)
    {
      currentDialog = this;
      if (!this.isNotCloseOnCancel)
      {
        // Close runs before callback2, so the step is already DialogOut or End when callback2
        // runs.
        this.Close();
      }

      if (callback2 != null)
      {
        callback2(param);
      }
      bBackInFrame = true;
    }

  }

  // 背景イメージの表示非表示
  private void SetBackImage(UnityEngine.GameObject obj, bool sw)
  {
    if(obj!=null) {
      Transform dialogWidgetTrans = obj.transform.FindChild("backImage");
      if(dialogWidgetTrans!=null) {
        UIWidget dialogWidget = dialogWidgetTrans.GetComponent<UIWidget>();

        if (sw)
        {
          if (dialogWidget != null)
          {
            dialogWidget.alpha = 0.5f;
          }
          dialogWidgetTrans.gameObject.SetActive(true);
        }
        else
        {
          dialogWidgetTrans.gameObject.SetActive(false);
        }
      }
    }
  }

  /// <summary>
  /// Runs after Destroy(this) from the End step or when the host is destroyed: unregisters and
  /// recomputes the back image, calls closeEndCallback with the host object, destroys the dialog UI
  /// and clears currentDialog if it points here.
  /// </summary>
  private void OnDestroy()
  {
    if (initParam.title != null)
    {
      DebugUtils.Log("DestroyDialog:title=" + initParam.title);
    }
    if (initParam.message != null)
    {
      DebugUtils.Log("DestroyDialog:message=" + initParam.message);
    }

    if (NGUIDialogManager.instance!=null) {
      NGUIDialogManager.instance.EndDialog(this);
      SetMostBottomBackGroundImage();
    }

    if (this.closeEndCallback != null)
    {
      this.closeEndCallback(this.gameObject);
    }

    if (dialog != null)
    {
      Destroy(dialog);
    }

    if (DialogBase.currentDialog == this)
    {
      DialogBase.currentDialog = null;
    }
  }

  public GameObject GetDialogUI()
  {
    return dialog;
  }

  /// <summary>
  /// Returns null for a position whose button was not in the prefab.
  /// </summary>
  public SimpleSpriteButton GetSimpleSpriteButton(ButtonPosition buttonPositionName)
  {
    if (dialogButton.ContainsKey(buttonPositionName))
    {
      return dialogButton[buttonPositionName];
    }
    return null;
  }
}
