/*
 * OK-only dialog: Create adds the component and runs the base setup, and the nested
 * InitParam.Create fills a one-button parameter set with "OK" on the center button, the only
 * button type One shows. Start and Update only pass through to the base dialog.
 */
using UnityEngine;

namespace Torravan
{
public class SystemDialogOk : SystemDialogBase
{
    //-- [[[ インスタンス ]]] --//
    public static SystemDialogOk Create(GameObject go, InitParam initParam)
    {
        // Takes the nested InitParam type, so the parameters come from its Create.
        SystemDialogOk systemDialogOk = go.AddComponent<SystemDialogOk>();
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
            InitParam param = new InitParam();
            param.buttonType        = SystemDialogBase.ButtonType.One;
            param.size              = size;
            param.title             = title;
            param.message           = message;
            param.buttonCenter      = "OK";
            // Clicks report ButtonPosition.Center to this callback.
            param.callback          = callback;
            return param;     
        }
    }
}
}
