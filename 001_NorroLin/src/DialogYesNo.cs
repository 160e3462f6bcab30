/*
 * A two-button dialog: InitParam.Create sets ButtonType.Two and labels the right button with the
 * localized yes key and the left with the no key unless names are given. The right button runs
 * callback and leaves the dialog open; the left button and the back key close it and then run
 * callback2.
 */
using UnityEngine;
using Torravan;

public class DialogYesNo : DialogBase {

  public class InitParam: DialogBase.InitParam
  {
    public static InitParam Create(Vector2 size, string title, string message, SimpleButtonBase.buttonCallBack callback, SimpleButtonBase.buttonCallBack callback2 = null, string buttonName = null, string buttonName2 = null, string bodyName = "Normal", GameObject customPrefab = null)
    {
      InitParam rslt = new InitParam();
      rslt.buttonType = ButtonType.Two;
      rslt.size = size;
      rslt.title = title;
      rslt.message = message;
      if (buttonName == null)
      {
        rslt.buttonRight = LocalizationProxy.instance.GetKey("Common.Yes");
      }
      else
      {
        rslt.buttonRight = buttonName;
      }

      if (buttonName2 == null)
      {
        rslt.buttonLeft = LocalizationProxy.instance.GetKey("Common.No");
      }
      else
      {
        rslt.buttonLeft = buttonName2;
      }

      rslt.callback = callback;
      rslt.callback2 = callback2;
      rslt.bodyName = bodyName;
      rslt.customPrefab = customPrefab;

      return rslt;
    }

  }

  public DialogYesNo ()
  {
  }

  /// <summary>
  /// Only adds the component and runs Init; Start and Update forward to the base class.
  /// </summary>
  public static DialogYesNo Create(GameObject go, InitParam initParam)
  {
    DialogYesNo dialogBase = go.AddComponent<DialogYesNo>();
    dialogBase.Init(initParam);
    return dialogBase;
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
