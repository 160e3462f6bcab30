/*
 * A row widget for the invitation screen. It shows the player's own ID with a copy button, an
 * input for a friend's ID with a submit button, and optional social-share buttons. Create
 * instantiates the prefab under a table and calls Init, which fills the labels, wires the buttons
 * and removes whichever SNS panel is unused. Submitting hands the friend ID to the callback from
 * InitParam unless it matches the player's own ID. The share buttons remember the chosen service
 * and ask for confirmation before calling SocialProxy.
 */
using UnityEngine;
using Torravan;
using FOX3api;
public class WidgetInvitationCode : MonoBehaviour {
	
	public delegate void OnSubmitCallback(string id);

	private const string PREFAB_PATH ="Prefabs/SceneUI/SceneHomeSerialCode/WidgetInvitationCode.prefab";
	
	private OnSubmitCallback callback = null;
	private DialogBase dialog = null;
	private string titleText;
	private UIInput inputFriendID;
	private SimpleSpriteButton btnSubmit;
    public const string AGE_KEY = "age";
	/// <summary>
	/// The chosen share service, kept between OnClickShare and the confirm dialog's close callback.
	/// </summary>
	private SocialProxy.ShareService service;
	/// <summary>
	/// Cleared by Init and set by the first Update, which disables the submit button once.
	/// </summary>
	private bool initialized;
	private UIInput input;
	public class InitParam
	{
		public string title;
		public string message;
		public OnSubmitCallback callback;
        public bool isEnableSNS;

        public InitParam()
		{
		}
        /// <summary>
        /// isEnableSNS defaults to true; Init may still turn it off based on the stored age.
        /// </summary>
        public static InitParam Create(string title, string message, OnSubmitCallback callback, bool isEnableSNS=true)
		{
            return new InitParam{title = title, message = message, callback = callback, isEnableSNS = isEnableSNS};
		}
	}
	/// <summary>
	/// Assumes the prefab root carries a WidgetInvitationCode component.
	/// </summary>
	public static WidgetInvitationCode Create(GameObject goTable, InitParam initParam)
	{
		GameObject goSrc = BundleResource.Load<GameObject>(PREFAB_PATH);
		
		GameObject go = NGUITools.AddChild(goTable, goSrc);
		
		WidgetInvitationCode widget = go.GetComponent<WidgetInvitationCode>();
		
		widget.Init(initParam);
		
		return widget;
	}
	public void Init(InitParam initParam)
	{
		this.callback = initParam.callback;
		this.initialized = false;
		GameObject goTitle = base.gameObject.transform.FindChild("base/textLayer").gameObject;
		goTitle.GetComponent<UILabel>().text = this.titleText = initParam.title;
		

		
		GameObject goFriendIDText = base.gameObject.transform.FindChild("frame/friendID/textLayer").gameObject;
		goFriendIDText.GetComponent<UILabel>().text = initParam.message;
		
		GameObject goMyIDInputBox = base.gameObject.transform.FindChild("frame/myID/InputBox/Label").gameObject;
		goMyIDInputBox.GetComponent<UILabel>().text = GameWork.instance.FoxUser.clientId;
		
		
		
		GameObject goFriendIDInputBox = base.gameObject.transform.FindChild("frame/friendID/InputBox").gameObject;
		inputFriendID = goFriendIDInputBox.GetComponent<UIInput>();
		inputFriendID.defaultText = LocalizationProxy.instance.GetKey("Home.OtherMenu.SerialCode.TapToInput");
		// Every edit of the friend ID runs OnChangeText, which filters characters and toggles the
		// submit button.
		EventDelegate.Add(inputFriendID.onChange,OnChangeText);
		
		GameObject goSubmit = base.gameObject.transform.FindChild("frame/friendID/BtnSubmit").gameObject;
		btnSubmit = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goSubmit, OnClickSubmit);
		
		GameObject goCopy   = base.gameObject.transform.FindChild("frame/myID/BtnCopy").gameObject;
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goCopy, OnClickCopy);

        // An age of 0, which is also the default when nothing is saved, leaves SNS as requested,
        // while 1 to 12 turns it off. For example, an age of 12 hides the share buttons, while 13
        // or an unset age keeps them.
        int age = PlayerPrefs.GetInt(AGE_KEY, 0);
        if (age != 0 && age < 13)
        {
            initParam.isEnableSNS = false;
        }

        GameObject goShareFacebook;
        GameObject goShareTwitter;
        GameObject goShareLINE;
        // With SNS on, the small panel is removed and three share buttons are bound to Facebook,
        // Twitter and LINE. With SNS off, the large panel and the SNS section are destroyed at
        // once instead.
        if (initParam.isEnableSNS)
        {
            Destroy(panelBigS);

            goShareFacebook = base.gameObject.transform.FindChild("frame/new_friend_sns/text_base/BtnSNS01").gameObject;
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goShareFacebook, OnClickShare, SocialProxy.ShareService.Facebook);
            
            goShareTwitter = base.gameObject.transform.FindChild("frame/new_friend_sns/text_base/BtnSNS02").gameObject;
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goShareTwitter, OnClickShare, SocialProxy.ShareService.Twitter);
            
            goShareLINE = base.gameObject.transform.FindChild("frame/new_friend_sns/text_base/BtnSNS03").gameObject;
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goShareLINE, OnClickShare, SocialProxy.ShareService.LINE);
        }
        else
        {
            DestroyImmediate(panelBigL);
            DestroyImmediate(newFriendSNS);
        }
	}

	/// <summary>
	/// Compares what the two labels show; a match opens a warning dialog instead of calling the
	/// callback. With no callback set, nothing happens.
	/// </summary>
	public void OnClickSubmit(object param)
	{
		string myID, friendID;
		
		GameObject goMyIDInputBox = base.gameObject.transform.FindChild("frame/myID/InputBox/Label").gameObject;
		myID = goMyIDInputBox.GetComponent<UILabel>().text;
		GameObject goFriendIDInputBox = base.gameObject.transform.FindChild("frame/friendID/InputBox/Label").gameObject;
		friendID = goFriendIDInputBox.GetComponent<UILabel>().text;
		
		if(myID == friendID)
		{
			DialogOk.InitParam param1 = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, titleText, LocalizationProxy.instance.GetKey("FriendSearchDialog.MessageYourID"),OnClickDialogOk);
			dialog = DialogOk.Create(this.gameObject, param1);
		}
		else
		{
			if(callback != null)
			{
				callback(friendID);
			}
		}
	}
	/// <summary>
	/// ValidateCharsANK may rewrite the string through ref, but the input is updated only when it
	/// returns true. Submit is enabled exactly when the resulting string is non-empty.
	/// </summary>
	public void OnChangeText()
	{
		string theString = inputFriendID.value;
		if(TutorialProxy.instance.ValidateCharsANK(ref theString))
		{
			inputFriendID.value = theString;
		
		}
		btnSubmit.SetEnable(!string.IsNullOrEmpty(theString),false);
	}
	public void OnClickCopy(object param)
	{
		// Hands the player's own client ID to PasteBoard, then confirms with an OK dialog.
		PasteBoard.Paste(GameWork.instance.foxUser.clientId);
		DialogOk.InitParam param1 = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, 
		                                                      LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.Dialog.Copy.Title"), 
		                                                      LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.Dialog.Copy.Message"), 
		                                                      OnClickDialogOk); // Your MyPlayerID was copied.\nPlease tell it to your friend!
		dialog = DialogOk.Create(this.gameObject, param1);
	}
	public void OnClickShare(object param)
	{
		this.service = (SocialProxy.ShareService)param;
		DialogYesNo.InitParam param1 = DialogYesNo.InitParam.Create(DialogYesNo.InitParam.defaultSize,
			LocalizationProxy.instance.GetKey("Home.SNSConfirm.Title"),
			string.Format(LocalizationProxy.instance.GetKey("Home.SNSConfirm.Text"),
			              NimbleBridge_ApplicationEnvironment.GetComponent().GetApplicationName(),
			              service.ToString()),
			OnClickConfirmDialog);
		param1.buttonLeft = LocalizationProxy.instance.GetKey("Common.Cancel");
		param1.buttonRight = LocalizationProxy.instance.GetKey("Common.Open");
		DialogYesNo.Create(this.gameObject, param1);
	}
	/// <summary>
	/// Right closes the current dialog and shares only in its close callback; Left takes no action
	/// here.
	/// </summary>
	public void OnClickConfirmDialog(object param)
	{
		DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)param;
		switch(position){
		case DialogBase.ButtonPosition.Left:
			//NOP
			break;
		case DialogBase.ButtonPosition.Right:
			DialogBase.currentDialog.Close(OnDialogCloseYes);
			break;
		}

	}
	public void OnDialogCloseYes(object param)
	{
		SocialProxy.instance.ShareTo(this.service);
	}
	public void OnClickDialogOk(object param)
	{
		dialog.Close();
	}

	/// <summary>
	/// Runs once after each Init, disabling submit until OnChangeText sees text.
	/// </summary>
	private void Update()
	{
		if(initialized == false)
		{
			initialized = true;
			btnSubmit.SetEnable(false,false);
		}
	}


    #region sns_new
    #region variable
    /// <summary>
    /// These fields are public, so Unity serializes them and they are set on the prefab; Init
    /// destroys the panels that the SNS setting does not use.
    /// </summary>
    public GameObject panelBigL;
    public GameObject panelBigS;
    public GameObject newFriendSNS;
    #endregion
    #endregion
}
