/*
 * Two-button dialog: Create adds the component and runs the base setup, and the nested
 * InitParam.Create sets type Two with "いいえ" (No) on the left and "はい" (Yes) on the right, the two
 * buttons that type shows. Start and Update only pass through to the base dialog.
 */
using UnityEngine;

namespace Torravan
{
public class SystemDialogYesNo : SystemDialogBase
{
    //-- [[[ インスタンス ]]] --//
    public static SystemDialogYesNo Create(GameObject go, InitParam initParam)
    {
        // Takes the nested InitParam type, so the parameters come from its Create.
        SystemDialogYesNo systemDialogOk = go.AddComponent<SystemDialogYesNo>();
        systemDialogOk.Init(initParam);
        return systemDialogOk;
    }

    //-- [[[ 非公開 ]]] --//
    private void Init(InitParam initParam)
    {
        base.Init(initParam);
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
    }

    public class InitParam: SystemDialogBase.InitParam
    {
        public static InitParam Create(
              Vector2  size
            , string title
            , string message
            , SimpleButtonBase.buttonCallBack callback
        )
        {
            return new InitParam()
            {
                buttonType          = SystemDialogBase.ButtonType.Two,
                size                = size,
                title               = title,
                message             = message,
                buttonLeft          = "いいえ",
                buttonRight         = "はい",
                callback            = callback,
            };
        }
    }
}
}
