/*
 * Shows the invite-code and serial-code screen, whose contents follow the same two server switches
 * as the menu entry that leads here. InitScene picks the title, adds an invitation widget when
 * invites are on, and adds one serial-code widget per event when serial codes are on. It then
 * registers SocialProxyCallback, which FinishScene clears before changing scene. A server reply
 * for an accepted invite or a claimed serial code opens an OK dialog, and closing the invite
 * dialog also leaves the scene.
 */
using UnityEngine;
using Menu;
using Torravan;
using System.Collections.Generic;
using FOX3api;

public class SceneHomeSerialCode : SceneTop<SceneHomeSerialCode> {
	enum Step {
		Init,
		Wait,
		End,
	}
	private Step step = Step.Init;
	private DialogBase dialog;
	protected override void InitScene ()
	{
		GameObject ui = SceneManager.instance.GetNowSceneUI();
		MenuBG.instance.ShowBackground(SceneHome.GetBgFilename(RendaLor.Page.Home));

		Header.MenuHeader.ShowInGameObject(SceneManager.instance.GetNowSceneUI(), false);
		
		ServerMasterDatabase serverMasterDatabase = ServerMasterData.GetDatabase ();
		bool bFriendInvite = !serverMasterDatabase.ConfigGame.configClientParams.disableFriendInvite;
		bool bSerialCode = !serverMasterDatabase.ConfigGame.configClientParams.disableSerialCode;
		string titleText = string.Empty;
		// Same label rules as the menu: both on, invite only, or serial code only; with both off
		// the title stays empty.
		if(bFriendInvite)
		{
			if(!bSerialCode){
				titleText = LocalizationProxy.instance.GetKey("Home.OtherMenu.InviteCode");
			}
			else
			{
				titleText = LocalizationProxy.instance.GetKey("Home.OtherMenu.InviteSerialCode");
			}
		}
		else
		{
			if(bSerialCode)
			{
				titleText = LocalizationProxy.instance.GetKey("Home.OtherMenu.SerialCode");
			}
		}
			
		// title
		WidgetCommonTitleBar.Create(ui,"Icons_Other",titleText);
		
		// footer
		WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options();
		footerOption.backButtonPressed = this.OnBackButtonCallBack;
		footerOption.backButtonLabel =  LocalizationProxy.instance.GetKey("Home.OtherMenu.Back");
		WidgetCommonFooter.Create(ui, footerOption);
		
		GameObject goScrollView = ui.transform.FindChild("ScrollFrame/ScrollView").gameObject;
		GameObject goTable = ui.transform.FindChild("ScrollFrame/ScrollView/Table").gameObject;
		UITable table = goTable.GetComponent<UITable>();
		
		// OnButtonSubmit receives the friend ID from the widget and passes it to SocialProxy; the
		// reply arrives in SocialProxyCallback.
		if(bFriendInvite)
		{
			WidgetInvitationCode.InitParam param = WidgetInvitationCode.InitParam.Create(LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.Title"),
				LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.InviteesID"),
				OnButtonSubmit);
			WidgetInvitationCode.Create(goTable, param);
		}
		
		if(bSerialCode)
		{
			List<ClientSerialCodeEvent> list = EventProxy.instance.GetSerialCodeEvents();
			// A null event list adds no serial-code widgets.
			if(list != null)
			{
				foreach (ClientSerialCodeEvent serialEvent in list) {
					WidgetSerialCode.Setup(goTable, serialEvent.titleText, serialEvent.id);
				}
			}
		}
		
		table.Reposition();
		// Runs after Reposition so the scroll view resets against the final layout of the added
		// widgets.
		goScrollView.GetComponent<UIScrollView>().ResetPosition();
		SocialProxy.instance.SetEventCallback(this.SocialProxyCallback);
	}
	protected override bool UpdateScene ()
	{
		return this.isFinish;
	}
	private void OnButtonSubmit(string id)
	{
		SocialProxy.instance.AcceptUserInvite(id);
	}
	protected override void FinishScene ()
	{
		MenuBG.instance.Hide(true);
		SocialProxy.instance.SetEventCallback(null);
		SceneManager.instance.ChangeScene(this.nextSceneName);
	}
	private void OnBackButtonCallBack(object param)
	{
		// Returns to whatever scene was shown before, not a fixed one.
		this.nextSceneName = SceneManager.instance.GetPrevSceneName();
		this.isFinish = true;
	}
	public void DialogCloseCallback(object param)
	{
		OnBackButtonCallBack(param);
	}
	public void OnClickDialogOkAndExit(object param)
	{
		dialog.Close(DialogCloseCallback);
	}
	public void OnClickDialogOk(object param)
	{
		dialog.Close();
	}
	private void SocialProxyCallback(HttpCommand command, BaseDto baseDto)
	{
		DebugUtils.Log ("SocialProxyCallback:" + command);
		// Commands other than the two handled cases are logged and otherwise ignored. The dialog
		// field holds the last OK dialog so its button handler can close it.
		switch (command) {
		case HttpCommand.accept_user_invite:
			DialogOk.InitParam param = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, 
			                                                     LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.Dialog.Accepted.Title"), 
			                                                     LocalizationProxy.instance.GetKey("Home.OtherMenu.InvitationCode.Dialog.Accepted.Message").Replace("\\n","\n"),
			                                                     OnClickDialogOkAndExit); // Your invitation is accepted!
			// OnClickDialogOkAndExit closes this dialog and then leaves the scene through
			// DialogCloseCallback.
			dialog = DialogOk.Create(this.gameObject, param);
			break;
		case HttpCommand.serial_code_claim:
			param = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, 
			                                  LocalizationProxy.instance.GetKey("Home.OtherMenu.SerialCode.Dialog.Accepted.Title"), 
			                                  LocalizationProxy.instance.GetKey("Home.OtherMenu.SerialCode.Dialog.Accepted.Message").Replace("\\n","\n"),
			                                  OnClickDialogOk);
			dialog = DialogOk.Create(this.gameObject, param);
			break;
		}
		
	}
}
