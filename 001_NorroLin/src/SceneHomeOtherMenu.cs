/*
 * Builds the home screen's secondary menu: a scrollable table with one button per MenuItem value,
 * and each button is routed through OnClickItem by its enum name. Some buttons finish the scene by
 * setting nextSceneName and isFinish, which UpdateScene reports and FinishScene acts on after
 * hiding the background. Other buttons open web view dialogs that share the infoWebViewDialog
 * field, or open the point-event ID/password dialog. Submitting that dialog sends a reward
 * request, and the result is shown in an OK dialog. Server config decides whether the
 * invite/serial-code entry appears and under which label.
 */
using UnityEngine;
using Torravan;
using System;
using System.Collections.Generic;
using FOX3api;
using Menu;
public class SceneHomeOtherMenu : SceneTop<SceneHomeOtherMenu> {
	private const string PREFAB_PATH ="Prefabs/SceneUI/SceneHomeOtherMenu/ButtonMenu.prefab";
	/// <summary>
	/// Declaration order sets the order of the buttons in the table and the index used in each
	/// button's object name.
	/// </summary>
	private enum MenuItem{
		News,
		Achievement,
		Items,
		InviteSerialCode,
		Community,
		Contact,
		PointEvent,
		Option,
		Help,
	}
	private enum Step {
		Init,
		Wait,
		End,
	}
	private InfoWebViewDialog infoWebViewDialog = null;
	private Step step = Step.Init;

	private DialogIdPassword dialogIdPassword = null;
	/// <summary>
	/// Sets up the background, header, footer and title first, then fills the table from the enum;
	/// the table is repositioned only after every button has been added.
	/// </summary>
	protected override void InitScene ()
	{
		GameObject ui = SceneManager.instance.GetNowSceneUI();
		MenuBG.instance.ShowBackground(SceneHome.GetBgFilename(RendaLor.Page.Home));

		Header.MenuHeader.ShowInGameObject(SceneManager.instance.GetNowSceneUI(), false);

		// footer
		WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options();
		footerOption.backButtonPressed = this.OnBackButtonCallBack;
		footerOption.backButtonLabel =  LocalizationProxy.instance.GetKey("Home.OtherMenu.Back");
		WidgetCommonFooter.Create(ui, footerOption);
		
		// title
		WidgetCommonTitleBar.Create(ui, "Icons_Menu", LocalizationProxy.instance.GetKey("OtherMenu.Title"));
		ServerMasterDatabase serverMasterDatabase = ServerMasterData.GetDatabase ();
		
		// Each flag is the inverse of a server-side disable switch; together they pick the label
		// of the invite/serial-code entry below.
		bool bFriendInvite = !serverMasterDatabase.ConfigGame.configClientParams.disableFriendInvite;
		bool bSerialCode = !serverMasterDatabase.ConfigGame.configClientParams.disableSerialCode;
		GameObject goScrollView = SceneManager.instance.GetNowSceneUI().transform.FindChild("ScrollFrame/ScrollView").gameObject;
		UIScrollView scrollView = goScrollView.GetComponent<UIScrollView>();
		GameObject goTable = SceneManager.instance.GetNowSceneUI().transform.FindChild("ScrollFrame/ScrollView/Table").gameObject;
		UITable table = goTable.GetComponent<UITable>();
		GameObject goButtonMenu = BundleResource.Load<GameObject>(PREFAB_PATH);

		var values = Enum.GetValues(typeof(MenuItem));
		for (int i = 0; i < values.Length; i++ )
		{
			var label = (MenuItem)values.GetValue(i);
			string itemName = label.ToString();
			string localizeKey = itemName;
			// Label choice for the combined entry: with both features on it keeps
			// 'InviteSerialCode', with invite only it becomes 'InviteCode', and with serial code
			// only it becomes 'SerialCode'. With neither on, the button is skipped entirely. The
			// callback argument stays 'InviteSerialCode' in every case, so OnClickItem still
			// routes it.
			if(label == MenuItem.InviteSerialCode)
			{
				if(bFriendInvite)
				{
					if(!bSerialCode){
						localizeKey = "InviteCode";
						}
				}
				else
				{
					if(bSerialCode)
					{
						localizeKey = "SerialCode";
					}
					else
					{
						continue;
					}
				}
			}
			
			GameObject goFrame = NGUITools.AddChild(goTable, goButtonMenu);
			// The suffix is the enum index, not the count of buttons added so far: when
			// InviteSerialCode at index 3 is skipped, the names jump from _02 to _04.
			goFrame.name = goButtonMenu.name + string.Format("_{0:D2}",i);
			// itemName is handed back to OnClickItem as its argument, where Enum.Parse turns it
			// into a MenuItem again.
			SimpleSpriteButton button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goFrame, OnClickItem, itemName);
			
			button.SetLabel(LocalizationProxy.instance.GetKey("Home.OtherMenu." + localizeKey));
			
			// Lets a drag that starts on a button scroll the list instead of being taken by the
			// button.
			UIDragScrollView uiDragScrollView = goFrame.transform.FindChild("Button").gameObject.AddComponent<UIDragScrollView>();
			uiDragScrollView.scrollView = scrollView;
			
			// Only Achievement gets a badge, showing the count from AchievementProxy.
			switch(label)
			{
			case MenuItem.Achievement:
				SetBadge(goFrame.transform, AchievementProxy.instance.GetLocalAchievementSize());
				break;
			}
		}
		table.Reposition();
		// The panel moves down 48 units and its clip offset moves up 48, so the clip area stays
		// where it was on screen while the contents start 48 units lower.
		goScrollView.transform.localPosition = new Vector3(0f, -48f, 0f);	
		goScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 48f);
	}

	/// <summary>
	/// Reports the flag that the button handlers set; each handler that sets it also sets
	/// nextSceneName, which FinishScene passes to ChangeScene.
	/// </summary>
	protected override bool UpdateScene ()
	{
		return this.isFinish;
	}

	protected override void FinishScene ()
	{
		MenuBG.instance.Hide(true);

		SceneManager.instance.ChangeScene(this.nextSceneName);
	}	
	/// <summary>
	/// Shows the badge with the count only when the count is positive; for zero or negative values
	/// the badge is left as the prefab has it.
	/// </summary>
	private void SetBadge(Transform trans, int value)
	{
		if(value > 0)
		{
			trans.FindChild("Badge/Label").GetComponent<UILabel>().text = value.ToString();
			trans.FindChild("Badge").gameObject.SetActive(true);
		}
	}
	private void OnBackButtonCallBack(object param)
	{
		this.nextSceneName = SceneManager.SceneName.Home;
		this.isFinish = true;
	}
	public void OnClickItem(object param)
	{
		// param is the enum name bound when the button was created. Every current MenuItem has its
		// own case below, so the default branch only fires for a member added without a case.
		MenuItem buttonType = (MenuItem)Enum.Parse(typeof(MenuItem), (string) param);
		switch (buttonType) {
		case MenuItem.Items :
			this.nextSceneName = SceneManager.SceneName.Inventory;
			this.isFinish = true;	
			break;
		case MenuItem.InviteSerialCode:
			this.nextSceneName = SceneManager.SceneName.HomeSerialCode;
			this.isFinish = true;
			break;
		case MenuItem.Option:
			this.nextSceneName = SceneManager.SceneName.HomeOption;
			this.isFinish = true;
			break;
		case MenuItem.Achievement:
			this.nextSceneName = SceneManager.SceneName.Achievement;
			this.isFinish = true;
			break;
		case MenuItem.News:
			// News opens a web view of the newsUrl from the login data; its Close button goes to
			// OnInfoWebViewButton.
			InfoWebViewDialog.InitParam param1 = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
			                                                                        LocalizationProxy.instance.GetKey("Home.OtherMenu.News"),
                                               										LocalizationProxy.instance.GetKey("Common.Close"),
			                                                                        this.OnInfoWebViewButton,
			                                                                        HomeProxy.instance.LoginOutDto.newsUrl,
			                                                                        true);


			infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(),
			                                             param1);
			break;
		case MenuItem.Help:
			InfoWebViewDialog.InitParam helpParam = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
			                                                                        LocalizationProxy.instance.GetKey("Home.OtherMenu.Help"),
			                                                                        LocalizationProxy.instance.GetKey("Common.Close"),
			                                                                        this.OnInfoWebViewButton,
			                                                                        TutorialProxy.instance.GetLinkUrl("help"),
			                                                                        true);
			helpParam.version = LocalizationProxy.instance.GetKey("Home.OtherMenu.Help.Version","1.1.2");
			infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(),
				helpParam);
			break;
		case MenuItem.Community:
			this.OnCommunityButtonPressed();
			break;
		case MenuItem.Contact:
			this.OnContactButtonPressed();
			break;
		case MenuItem.PointEvent:
			this.ShowPointEventDialog();
			break;
		default :
			DialogOk.InitParam coming_param = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize,
			                                                            "Menu",
			                                                            LocalizationProxy.instance.GetKey("Home.OtherMenu." + buttonType.ToString()) + " is not implemented yet",
			                                                            this.OnClickDialogOk);
			DialogOk.Create(this.gameObject, coming_param);

			break;
		}
	}
	/// <summary>
	/// Opens the ID/password dialog for claiming a point-event reward; the ID starts empty and
	/// editable, so the player types both values.
	/// </summary>
	private void ShowPointEventDialog()
	{
		ClientPointTransfer pointTransferConfig =  PointTransferProxy.instance.GetClientPointTransfer();
		DialogIdPassword.InitParam param = DialogIdPassword.InitParam.Create(DialogIdPassword.InitParam.defaultSize,
		                                                                     LocalizationProxy.instance.GetKey("PointEvent.ClaimReward"),
		                                                                     LocalizationProxy.instance.GetKey("PointEvent.ClaimRewardMessage"),
		                                                                     OnClickDialogIdPassword);
		// The info button is offered only when a transfer config exists and names a non-empty web
		// view URL; OnInfoButtonPressed depends on this, since it reads that URL without checking.
		if(pointTransferConfig != null && !string.IsNullOrEmpty(pointTransferConfig.eventMeta.webview))
		{
			param.showInfoButton = true;
			param.infoCallback = OnInfoButtonPressed;
		}
		param.buttonLeft = LocalizationProxy.instance.GetKey("Common.Back");
		param.buttonRight = LocalizationProxy.instance.GetKey("Common.Ok");
		param.id = string.Empty;	//id的にはMobileIDを入れとけば良いと思われるのだが、ここではProxyを経由できないので。
		param.id_editable = true;
		// Kept in a field because OnClickDialogIdPassword and both reward callbacks read its
		// values and close it.
		dialogIdPassword = DialogIdPassword.Create(this.gameObject, param);
	}
	private void OnInfoButtonPressed(object param)
	{
		ClientPointTransfer pointTransferConfig =  PointTransferProxy.instance.GetClientPointTransfer();
		InfoWebViewDialog.InitParam param1 = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
		                                                                        LocalizationProxy.instance.GetKey("PointEvent.ClaimReward"),
		                                                                        LocalizationProxy.instance.GetKey("Common.Close"),
		                                                                        this.OnInfoWebViewButton,
																				pointTransferConfig.eventMeta.webview,
		                                                                        true);
		
		
		infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(),
		                                             param1);
	}
	/// <summary>
	/// Builds the query string appended to the community and support URLs. EscapeURL encodes spaces
	/// as '+', so the club name has them turned into %20: 'Red Fox' becomes 'Red%20Fox', giving
	/// '?name=Red%20Fox&amp;uid=...&amp;cstoken=...'. Only the name gets this replacement. The
	/// result starts with '?', so the base URL is assumed to carry no query of its own.
	/// </summary>
	protected string getQuery()
	{
		string character_name = UserProxy.instance.GetLocalClubName();
		string menuuser_id = UserProxy.instance.GetLocalClientId();
		string cstoken = UserProxy.instance.GetCSToken();
		string query = "?name=" + WWW.EscapeURL(character_name).Replace("+","%20") +
						"&uid=" + WWW.EscapeURL(menuuser_id) +
						"&cstoken=" + WWW.EscapeURL(cstoken);
		return query;
	}
	/// <summary>
	/// Opens the community site in a web view dialog
	/// </summary>
	private void OnCommunityButtonPressed()
	{
		string url = TutorialProxy.instance.GetLinkUrl("cs-website");

		string access = url + getQuery();
		// Logs only the base URL, not the full address with the query.
		DebugUtils.LogInfo("Access Community site by ---> " + url); 
		InfoWebViewDialog.InitParam param1 = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
		                                                                        LocalizationProxy.instance.GetKey("Home.OtherMenu.Community"),
		                                                                        LocalizationProxy.instance.GetKey("Common.Close"),
		                                                                        this.OnInfoWebViewButton,
		                                                                        access,
		                                                                        true);
		infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject (),
		                                                 param1);
	}
	/// <summary>
	/// Opens the user support site in a web view dialog
	/// </summary>
	private void OnContactButtonPressed()
	{
		string url = TutorialProxy.instance.GetLinkUrl("user-support");
		string access = url + getQuery();
		DebugUtils.LogInfo("Access User Support site by ---> " + url); 
		InfoWebViewDialog.InitParam param1 = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
		                                                                        LocalizationProxy.instance.GetKey("Home.OtherMenu.Contact"),
		                                                                        LocalizationProxy.instance.GetKey("Common.Close"),
		                                                                        this.OnInfoWebViewButton,
		                                                                        access,
		                                                                        true);
		infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject (),
		                                                 param1);
	}
	/// <summary>
	/// param is the button position, and the ID and password are read before the switch for either
	/// button. Right registers the success and failure callbacks before sending the request, so
	/// they are in place when the reply arrives. Any other button just closes the dialog.
	/// </summary>
	private void OnClickDialogIdPassword(object param)
	{
		DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)param;
		string id = dialogIdPassword.GetID();
		string password = dialogIdPassword.GetPassword();
		switch (position) {
		case DialogBase.ButtonPosition.Right:
			PointTransferProxy.instance.SetRequestCallback(this.OnRewardClaimed);
			PointTransferProxy.instance.SetRequestFailedCallback(this.OnRewardFailed);
			PointTransferProxy.instance.GetPlayerTransferReward(id, password);
			break;
		default:
			dialogIdPassword.Close();
			break;
		}

	}
	/// <summary>
	/// A claim counts as successful only when the rewards map is non-empty; otherwise the message
	/// stays empty and the OK dialog shows the title alone. The ID/password dialog is closed in
	/// both cases.
	/// </summary>
	private void OnRewardClaimed(HttpCommand command, BaseDto dto)
	{
		TransferPointsOutDto outDto = (TransferPointsOutDto)dto;
		bool success = outDto.rewards.Count > 0;
		dialogIdPassword.Close();
		string message = string.Empty;
		if(success)
		{
			//rewardsは１種類しか入ってこない。
			int id = 0;
			// Takes the first key as the event ID and stops; that ID looks up the point-transfer
			// event, whose title text is put into the message.
			foreach (KeyValuePair<int, PlayersAndItemsReward> reward in outDto.rewards)
			{
				id = reward.Key;
				break;
			}
			ClientPointTransfer clientEvent = EventProxy.instance.GetClientPointTransferEventById(id);
			string letter = clientEvent.titleText;
			message = LocalizationProxy.instance.GetKey("PointEvent.RewardMessage",letter);
		}
		ShowRewardDialog(LocalizationProxy.instance.GetKey("PointEvent.RewardTitle"),
			message);
	}
	/// <summary>
	/// On failure, closes the ID/password dialog and shows a fixed failure title and message.
	/// </summary>
	private void OnRewardFailed(HttpCommand command, BaseDto dto)
	{
		dialogIdPassword.Close();
		ShowRewardDialog(LocalizationProxy.instance.GetKey("PointEvent.RewardFailedTitle"),
			LocalizationProxy.instance.GetKey("PointEvent.RewardFailed"));
	}
	/// <summary>
	/// Every reward outcome ends in this OK dialog, whose button goes to OnClickDialogOk.
	/// </summary>
	private void ShowRewardDialog(string title,string message)
	{
		DialogOk.InitParam param = new DialogOk.InitParam();
		param.message = message;
		param.title = title;
		param.callback = this.OnClickDialogOk;
		DialogOk.Create(SceneManager.instance.GetNowSceneUI(), param);
	}
	/// <summary>
	/// Raises the info web view button event.
	/// </summary>
	/// <param name="param">Parameter.</param>
	private void OnInfoWebViewButton(object param)
	{
		// Closes the dialog held in infoWebViewDialog; every web view opened in this scene
		// overwrites that field, so this is the most recent one.
		this.infoWebViewDialog.Close();
	}
	/// <summary>
	/// Closes whichever dialog is current through DialogBase; the not-implemented and reward
	/// dialogs use this handler.
	/// </summary>
	public void OnClickDialogOk(object param)
	{
		DialogBase.CurrentClose();
	}
}
