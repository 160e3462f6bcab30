/*
 * A single-button dialog: InitParam.Create sets ButtonType.One and a localized OK label unless a
 * name is given. When no callback was supplied, Create installs one that closes the dialog and
 * relabels the button with the localized close key, replacing any custom name. Start and Update
 * only forward to the base class.
 */
using UnityEngine;
using Torravan;

public class DialogOk : DialogBase {

  public class InitParam: DialogBase.InitParam
  {

    public static InitParam Create(Vector2 size, string title, string message, 
SimpleButtonBase.buttonCallBack callback=null, string buttonName = null, string bodyName = "Normal", GameObject customPrefab = null)
    {
      InitParam rslt       = new InitParam();
      rslt.buttonType      = ButtonType.One;
      rslt.size            = size;
      rslt.title           = title;
      rslt.message         = message;
      if (callback == null){
        rslt.callback       = null;        
      }else{
        rslt.callback       = callback;        
      }

      if (buttonName == null)
      {
        rslt.buttonCenter = LocalizationProxy.instance.GetKey("Common.Ok");
      }
      else
      {
        rslt.buttonCenter = buttonName;
      }
      rslt.bodyName        = bodyName;
      rslt.customPrefab    = customPrefab;

      return rslt;
    }

  }

  public DialogOk ()
  {
  }


  public static DialogOk Create(GameObject go, InitParam initParam)
  {
    DialogOk dialogBase = go.AddComponent<DialogOk>();
    if (initParam.callback == null)
    {
      initParam.callback = dialogBase.onClickButton;
      initParam.buttonCenter = LocalizationProxy.instance.GetKey("Common.Close");
    }
    dialogBase.Init(initParam);
    return dialogBase;
  }
  /// <summary>
  /// Default callback installed by Create; the back key reaches it too through the center button.
  /// </summary>
  private void onClickButton(object param)
  {
    this.Close();
  }
  private void Init(InitParam initParam)
  {
    base.Init(initParam);

  }
  public override  void Start()
  {
    base.Start();
  }

  public override  void Update()
  {
    base.Update();
  }

}
