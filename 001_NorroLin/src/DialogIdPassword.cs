/*
 * A two-button dialog with ID and password fields, built from the IdPasswordDialog prefab. Init
 * runs the base setup, fills both fields, attaches change handlers to the editable ones, disables
 * the right OK button and turns the menu collision mask on; ExtendClose turns it off. Each change
 * handler filters the edited text, writes it back if it changed, and enables OK only when the ID
 * is non-empty and the password has at least MIN_PASSWORD_LENGTH characters.
 */
using System.Text;
using UnityEngine;
using Torravan;
using Menu;

public class DialogIdPassword : DialogBase {

  public class InitParam: DialogBase.InitParam
  {
    public string id;
    public string password;
    public bool id_editable = true;
    public bool password_editable = true;
    public bool showInfoButton = false;
    public SimpleButtonBase.buttonCallBack infoCallback;
    /// <summary>
    /// Defaults both button labels when their names are null and always uses the IdPasswordDialog
    /// prefab; id and password are not parameters and must be set on the result.
    /// </summary>
    public static InitParam Create(Vector2 size, string title, string message, SimpleButtonBase.buttonCallBack callback, SimpleButtonBase.buttonCallBack callback2 = null, string buttonName = null, string buttonName2 = null, string bodyName = "Normal", bool showInfoButton = false, SimpleButtonBase.buttonCallBack infoCallback = null)
    {
      InitParam rslt = new InitParam();
      rslt.buttonType = ButtonType.Two;
      rslt.size = size;
      rslt.title = title;
      rslt.message = message;
      if (buttonName == null)
      {
        rslt.buttonRight = "はい";
      }
      else
      {
        rslt.buttonRight = buttonName;
      }

      if (buttonName2 == null)
      {
        rslt.buttonLeft = "いいえ";
      }
      else
      {
        rslt.buttonLeft = buttonName2;
      }

      rslt.callback  = callback;
      rslt.callback2 = callback2;
      rslt.bodyName  = bodyName;
      rslt.customPrefab = BundleResource.Load<GameObject>("Common/Dialog/IdPasswordDialog.prefab");
      rslt.showInfoButton = showInfoButton;
      rslt.infoCallback   = infoCallback;

      return rslt;
    }

  }

  const int MIN_PASSWORD_LENGTH = 8; // 最低パスワード文字数

  /// <summary>
  /// Reads the label under the input, not UIInput.value.
  /// </summary>
  public string GetID()
  {
    GameObject label = dialog.transform.FindChild ("Dialog/id/Label").gameObject;
    return label.GetComponent<UILabel>().text;;
  }
  public string GetPassword()
  {
    GameObject label = dialog.transform.FindChild ("Dialog/pass/Label").gameObject;
    return label.GetComponent<UILabel>().text;;
  }

  public static DialogIdPassword Create(GameObject go, InitParam initParam)
  {
    DialogIdPassword dialogBase = go.AddComponent<DialogIdPassword>();
    // Resolves to this class's Init overload because initParam has the derived type, so the field
    // setup runs after base.Init.
    dialogBase.Init(initParam);
    return dialogBase;
  }

  UIInput inputPass;
  UILabel labelPass;
  UIInput inputID;
  UILabel labelID;
  SimpleSpriteButton btnOk;

  SimpleButtonBase.buttonCallBack infoCallback = null;

  private void Init(InitParam initParam)
  {
    base.Init(initParam);

    inputPass = this.dialog.transform.FindChild("Dialog/pass").gameObject.GetComponent<UIInput>();
    labelPass = this.dialog.transform.FindChild("Dialog/pass/Label").gameObject.GetComponent<UILabel>();
    inputID = this.dialog.transform.FindChild("Dialog/id").gameObject.GetComponent<UIInput>();
    labelID = this.dialog.transform.FindChild("Dialog/id/Label").gameObject.GetComponent<UILabel>();

    labelID.text = initParam.id;
    labelPass.text = initParam.password;

    // mass Edit Box 制御
    if( ! initParam.id_editable ){
      // A read-only field loses its collider and gets no change handler.
      this.dialog.transform.FindChild("Dialog/id").gameObject.GetComponent<BoxCollider>().enabled = false;
    }
    else{
      EventDelegate.Add(inputID.onChange, OnChangeID);
    }
    if( ! initParam.password_editable ){
      this.dialog.transform.FindChild("Dialog/pass").gameObject.GetComponent<BoxCollider>().enabled = false;
    }
    else{
      EventDelegate.Add(inputPass.onChange, OnChangePassword);
    }
    GameObject objOK = this.dialog.transform.FindChild("Dialog/Button/ButtonRight").gameObject;

    btnOk = objOK.GetComponent<SimpleSpriteButton>();
    // OK starts disabled even when both fields are prefilled, until a change handler runs or
    // isOkButtonEnabled is set.
    btnOk.SetEnable(false, false);

    GameObject objI = this.dialog.transform.FindChild("Dialog/I_Btn/Button").gameObject;
    // The info button passes objI to infoCallback and is shown only when showInfoButton is set.
    objI.GetOrCreate<SimpleSpriteButton>(initParam.infoCallback, objI);
    objI.SetActive(initParam.showInfoButton);

    MenuCollisionMask.instance.On();
  }

  /// <summary>
  /// InputField が入力時に onValidateInput で評価される処理
  /// 4バイト文字であれば削除されて true が返ります
  /// ex) "a😱😱b" -> "ab"
  /// </summary>
  /// <param name="text"></param>
  /// <returns></returns>
  static public bool ValidateChars( ref string text )
  {
    if (string.IsNullOrEmpty(text)) { return false; }

    bool isRemove = false;
    // Encodes each UTF-16 char alone and removes those taking three or more UTF-8 bytes; i--
    // rechecks the index now holding the next char. Each emoji surrogate half encodes alone as the
    // three-byte replacement character, so "a😱b" becomes "ab", and three-byte characters such as
    // kana are removed too.
    for (int i=0; i<text.Length; i++)
    {
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text.Substring(i,1));
      if (bytes.Length >= 3) {
        text = text.Remove(i--,1);
        isRemove = true;
      }
    }
    return isRemove;
  }


  public void OnChangePassword()
  {
    string id = GetID();
    string password = GetPassword();

    // 4バイト文を入力から除去
    if (ValidateChars(ref password))
    {
      inputPass.value = password;
    }

    // Length counts UTF-16 chars after filtering: "abc1234" (7) keeps OK disabled, "abc12345" (8)
    // enables it.
    if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(password) && password.Length >= MIN_PASSWORD_LENGTH) {
      btnOk.SetEnable(true, false);
    }
    else {
      btnOk.SetEnable(false, false);
    }
  }

  public void OnChangeID()
  {
    string id = GetID(); 
    string password = GetPassword();

    // ANKのみ許可に変更
    if (TutorialProxy.instance.ValidateCharsANK(ref id))
    {
      inputID.value = id;
    }

    if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(password) && password.Length >= MIN_PASSWORD_LENGTH) {
      btnOk.SetEnable(true, false);
    }
    else {
      btnOk.SetEnable(false, false);
    }
  }

  public bool isOkButtonEnabled {
    set{
      btnOk.SetEnable(value, false);
    }
  }


  protected override void ExtendClose()
  {
    // Pairs with MenuCollisionMask.On in Init.
    MenuCollisionMask.instance.Off();
  }
}
