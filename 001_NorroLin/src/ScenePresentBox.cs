/*
 * Runs the present-box scene as a small step machine that UpdateScene polls each frame. The step
 * setter raises isNeedInitialize only when the step actually changes, so each step's setup runs
 * once on entry. Init requests the presents; InitList sorts them and picks DisplayExpired,
 * NoPresents or Main. Footer buttons go through SetNextStep. OnRequestComplete handles replies for
 * the fetch and for single and bulk claims, usually by returning to Init to reload. OK dialogs are
 * queued in initParams so that only one shows at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using FOX3api;
using Torravan;
using Menu;

public class ScenePresentBox : SceneTop<ScenePresentBox> 
{
	/// <summary>
	/// currentPresents is whichever list the scroll currently shows; OnLoadItemAll indexes into it.
	/// </summary>
	List<Present> notExpiredPresents;
	List<Present> expiredPresents;
	List<Present> currentPresents;
	
	GameObject ui;
	
	/// <summary>
	/// These carry a bulk claim's result across the reload, so the next step's setup can show the
	/// summary dialog.
	/// </summary>
	bool isClaimedAll;
	int lastClaimedAllNum;
	
	DialogBase dialog;
	/// <summary>
	/// Index of the last claimed present, used to scroll the rebuilt list back near it.
	/// </summary>
	int preScrollIndex;
	
	bool isNeedInitialize;
	Step _step;
	
	WidgetCommonFooter footer;
	
	/// <summary>
	/// Setting the same step again does not re-run its setup. For example, setting Main while
	/// already in Main does nothing.
	/// </summary>
	private Step step
	{
		set
		{
			if( _step != value )
			{
				DebugUtils.Log("Step:"+_step+"->"+value);
				isNeedInitialize = true;
			}
			
			_step = value;
		}
		get
		{
			return _step;
		}
	}

	/// <summary>
	/// initParams must exist before any ShowDialogOK call. Both footer buttons stay hidden until a
	/// step enables them. _step starts at None, so setting Init marks it for setup, and the first
	/// UpdateScene sends the request.
	/// </summary>
	protected override void InitScene ()
	{
		ui = SceneManager.instance.GetNowSceneUI();

		initParams = new List<DialogOk.InitParam>();
		
		// 上部ヘッダ
		Header.MenuHeader.ShowInGameObject(ui , false);
		
		// 下部フッタ
		var footerOptions = new WidgetCommonFooter.Options();
		footerOptions.backButtonPressed = OnBackButtonPressed;
		footerOptions.nextButtonLabel = LocalizationProxy.instance.GetKey ( "Present.CollectAllButton" );
		footerOptions.nextButtonPressed = OnNextButtonPressed;
		footer = WidgetCommonFooter.Create(ui, footerOptions);
		footer.SetBackButtonActive(false);
		footer.SetNextButtonActive(false);
		
		// TitleBar
		WidgetCommonTitleBar.Create( ui, "Icons_Present", LocalizationProxy.instance.GetKey ( "Present.Title" ) );

		// Background画像を表示
		MenuBG.instance.ShowBackground( "Init/SingleFiles/BG/BG_Common03.png", false );
		
		preScrollIndex = 0;
		
		
		step = Step.Init;
		isClaimedAll = false;
	}

	/// <summary>
	/// Each step's setup runs behind isNeedInitialize, so it happens on the first frame after
	/// entry. End sets isFinish and Home as the next scene.
	/// </summary>
	protected override bool UpdateScene ()
	{

		switch( step )
		{
		case Step.Init:
			if( isNeedInitialize )
			{
				isNeedInitialize = false;
				PresentProxy.instance.GetLocalPresents(OnRequestComplete);
			}
			break;
		case Step.DisplayExpired:
			if( isNeedInitialize )
			{
				isNeedInitialize = false;
				DisplayExpiredInit();
			}
			break;

		case Step.NoPresents:
			if( isNeedInitialize )
			{
				isNeedInitialize = false;
				NoPresentsInit();
			}
			break;
			
		case Step.Main:
			if( isNeedInitialize )
			{
				isNeedInitialize = false;
				MainInit();
			}
			break;
			
		case Step.End:
			isFinish = true;
			nextSceneName = SceneManager.SceneName.Home;
			break;
			
		}
		
		return isFinish;
	}

	protected override void FinishScene ()
	{
		SceneManager.instance.ChangeScene( nextSceneName, true );
	}
	
	private bool IsEmpty(System.Collections.IList list)
	{
		return list == null || list.Count == 0;
	}
	
	/// <summary>
	/// In Init, the action is ignored and the lists decide: any expired presents send it to
	/// DisplayExpired first, an empty active list sends it to NoPresents, and anything else goes to
	/// Main. An action with no case under the current step changes nothing.
	/// </summary>
	private void SetNextStep( Action action = Action.None )
	{
		switch(step)
		{
		case Step.Init:
			if( !IsEmpty( expiredPresents ) )
			{
				step = Step.DisplayExpired;
			}
			else if( IsEmpty( notExpiredPresents ) )
			{
				step = Step.NoPresents;
			}
			else
			{
				step = Step.Main;
			}
			break;
		case Step.DisplayExpired:
			switch(action)
			{
			case Action.NextButtonClicked:
				if( IsEmpty( notExpiredPresents ) )
				{
					step = Step.NoPresents;
				}
				else
				{
					step = Step.Main;
				}
				break;
			}
			break;
		case Step.NoPresents:
			switch(action)
			{
			case Action.BackButtonClicked:
				step = Step.End;
				break;
			}
			break;
		case Step.Main:
			switch(action)
			{
			case Action.BackButtonClicked:
				step = Step.End;
				break;
			case Action.NextButtonClicked:
				// The step does not change here; the bulk-claim reply in OnRequestComplete moves
				// the scene back to Init.
				PresentProxy.instance.ClaimAllPresents();
				break;
			}
			break;
		case Step.End:
			break;
		}
	}

	private void OnBackButtonPressed(System.Object param)
	{
		SetNextStep( Action.BackButtonClicked );
	}

 	
	void OnNextButtonPressed(System.Object param)
	{
		SetNextStep( Action.NextButtonClicked );
	}

	void InitList( PresentsOutDto presentsOutDto )
	{
		// Sorts in place by timestamp, highest first, so 100, 300, 200 becomes 300, 200, 100.
		notExpiredPresents = presentsOutDto.presents;
		// Sorts newest first.
		notExpiredPresents.Sort((Present a, Present b) => ( b.timestamp.CompareTo(a.timestamp) ));
		expiredPresents = presentsOutDto.expiredPresents;
		expiredPresents.Sort((Present a, Present b) => ( b.timestamp.CompareTo(a.timestamp) ));
		
		SetNextStep();
	}
	
	/// <summary>
	/// itemNum only sets the title count and may differ from the list length; DisplayExpired passes
	/// the total of both lists.
	/// </summary>
	void InitPresentList(List<Present> presents, int itemNum, bool setScrollIndex = false)
	{
		currentPresents = presents;

		UILabel labelNum = ui.transform.FindChild("Title/TEXT01").gameObject.GetComponent<UILabel>();
		labelNum.text = string.Format( LocalizationProxy.instance.GetKey ( "Present.Title.KeepNum" ) , itemNum ); 

		GameObject goPanel = ui.transform.FindChild("List/Panel").gameObject;
		// Old rows are destroyed before the list is rebuilt, which also happens when the new list
		// is empty.
		foreach (Transform t in goPanel.transform) {
			GameObject.Destroy (t.gameObject);
		}
		
		bool isNone = currentPresents == null || currentPresents.Count == 0;
		ui.transform.FindChild("List/None").gameObject.SetActive (isNone);
		
		// When the list is empty, only the None label shows and no scroll view is created.
		if( currentPresents == null || currentPresents.Count == 0 )
		{
			return;
		}
		
		WidgetCommonScrollView.Options option = new WidgetCommonScrollView.Options();
		option.WidgetPrefabPath = "Prefabs/SceneUI/ScenePresentBox/WidgetPresent.prefab";
		option.OnLoadItem = OnLoadItemAll;
		option.NumItems = currentPresents == null ? 0 : currentPresents.Count;
		// Clamps the saved index to 0 through NumItems-1. For example, index 4 with 4 items
		// becomes 3.
		if(setScrollIndex)
		{
			if( preScrollIndex >= option.NumItems )
			{
				preScrollIndex = option.NumItems - 1;
			}
			if( preScrollIndex < 0 )
			{
				preScrollIndex = 0;
			}
			option.inStartIndex = preScrollIndex;
		}
		WidgetCommonScrollView.Create( goPanel.GetComponent<WidgetCommonScrollViewHelper>(), option );
	}
	
	/// <summary>
	/// The index is saved before claiming so that the reload can scroll back to the same spot.
	/// </summary>
	void OnClaimItem(Present present , int index)
	{
		preScrollIndex = index;
		PresentProxy.instance.ClaimPresent(present);
	}
	
	void OnLoadItemAny(GameObject go, Present present, int index)
	{
		WidgetPresentBox.Options option = new WidgetPresentBox.Options();
		option.present = present;
		option.itemId = present.itemId;
		option.expirationTime = present.expirationTime;
		option.title = present.title;
		option.text = present.text;
		option.index = index;
		// boostedPlayer is true when statsBoost is present. amount is set only when item info is
		// found.
		option.boostedPlayer = present.statsBoost != null;
		var itemInfo = ItemProxy.instance.GetInformationById (present.itemId);
		if (itemInfo != null)
		{
			 option.amount = itemInfo.configItem.amount;
		}
		option.onClaim = OnClaimItem;
		
		WidgetPresentBox widget = go.GetComponent<WidgetPresentBox>();
		widget.Init(option);
	}
	
	private void OnLoadItemAll(GameObject go, int itemNumber)
	{
		OnLoadItemAny(go, currentPresents[itemNumber], itemNumber);
	}
	
	
	private void OnRequestComplete(HttpCommand command, BaseDto result)
	{
		// Every error returns before the command switch. Only PRESENT_EXPIRED reacts: with IGNORE
		// handling it opens a dialog whose OK reloads, and with any other handling it goes to Init
		// directly. Other error types change nothing.
		var error = result as HttpResponseError;
		if (error != null) 
		{
			if (error.type == "PRESENT_EXPIRED")
			{
				if (error.handling == HttpResponseError.Handling.IGNORE) 
				{
					DialogOk.InitParam Param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize
					                                                     , LocalizationProxy.instance.GetKey ( "Present.Claim.Expired.Title" )
					                                                     , LocalizationProxy.instance.GetKey ( "Present.Claim.Expired.Body" )
					                                                     , OnClickSingleClaimCompleteDialog
					                                                     , null
					                                                     , "Normal");
					Param.messagePivot = UIWidget.Pivot.Center;
					DialogOk.Create( this.gameObject , Param ); 
				}
				else
				{	//他のエラーならInitから仕切り直し
					step = Step.Init;
				}
			}
			return;
		}
		
		
		switch ( command )
		{
		case HttpCommand.get_all_presents:
			InitList( result as PresentsOutDto );
			break;
		case HttpCommand.claim_present:
			ShowSingleClaimCompleteDialog(result as ClaimPresentOutDto);
			break;
		case HttpCommand.claim_all_presents:
			ClaimAllPresentsOutDto allResult = result as ClaimAllPresentsOutDto;
			// Records how many presents were claimed, then reloads; the next step's setup reports
			// the result.
			lastClaimedAllNum = allResult.presents.Count;
			isClaimedAll = true;
			step = Step.Init;
			break;
		}
	}
	
	private void ShowSingleClaimCompleteDialog(ClaimPresentOutDto claimPresentOutDto)
	{
		DialogOk.InitParam Param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize
		                                                     , LocalizationProxy.instance.GetKey ( "Present.SingleCompleteTitle" )
		                                                     , LocalizationProxy.instance.GetKey ( "Present.SingleCompleteBody" ,claimPresentOutDto.present.title)
		                                                     , OnClickSingleClaimCompleteDialog
		                                                     , null
		                                                     , "Normal");
		Param.messagePivot = UIWidget.Pivot.Center;
		DialogOk.Create( this.gameObject , Param ); 
	}
	
	/// <summary>
	/// Closes the current dialog and returns to Init, which refetches the list.
	/// </summary>
	private void OnClickSingleClaimCompleteDialog(System.Object param)
	{
		DialogBase.CurrentClose();
		step = Step.Init;
	}
	
	#region メインロジック

	
	
	/// <summary>
	/// Passing null clears the rows. After a bulk claim, the summary is shown only when at least
	/// one present was claimed, and the flag is then reset.
	/// </summary>
	private void NoPresentsInit()
	{
		footer.SetBackButtonActive(true);
		footer.SetNextButtonActive(false);

		InitPresentList(null, 0);
		ui.transform.FindChild("List/None").gameObject.SetActive (true);
		
		if(isClaimedAll)
		{
			if( lastClaimedAllNum > 0 )
			{
				ShowDialogOK( LocalizationProxy.instance.GetKey ( "Present.AllCompleteTitle" )
				             ,LocalizationProxy.instance.GetKey ( "Present.AllCompleteBody" ,Convert.ToString( lastClaimedAllNum))
				            );
			}
			isClaimedAll = false;
		}
	}
	
	
	/// <summary>
	/// Shows the expired list with a title count that covers both lists. isClaimedAll is not reset
	/// here, so it carries into Main or NoPresents after the player presses OK.
	/// </summary>
	private void DisplayExpiredInit()
	{
		footer.SetBackButtonActive(false);
		footer.SetNextButtonText( LocalizationProxy.instance.GetKey ( "Common.Ok" ) );
		footer.SetNextButtonActive(true);
		
		InitPresentList(expiredPresents, expiredPresents.Count + notExpiredPresents.Count);

		if(isClaimedAll)
		{
			ShowDialogOK(LocalizationProxy.instance.GetKey ( "Present.CantClaimTitle" )
			             ,LocalizationProxy.instance.GetKey ( "Present.AllExpiredBody" )
			            );
		}
		else
		{
			ShowDialogOK(LocalizationProxy.instance.GetKey ( "Present.Title" ),LocalizationProxy.instance.GetKey ( "Present.Expired" ));
		}
	}
	

	/// <summary>
	/// After a bulk claim that still leaves presents, the summary dialog (if any present was
	/// claimed) and the no-space dialog are queued one after the other.
	/// </summary>
	private void MainInit()
	{
		ui.transform.FindChild("Title").gameObject.SetActive( true );

		footer.SetBackButtonActive(true);
		footer.SetNextButtonText( LocalizationProxy.instance.GetKey ( "Present.CollectAllButton" ) );
		footer.SetNextButtonActive(true);
		
		InitPresentList(notExpiredPresents, notExpiredPresents.Count, true);
		
		if(isClaimedAll)
		{
			if( lastClaimedAllNum > 0 )
			{
				ShowDialogOK( LocalizationProxy.instance.GetKey ( "Present.AllCompleteTitle" )
				             ,LocalizationProxy.instance.GetKey ( "Present.AllCompleteBody" ,Convert.ToString( lastClaimedAllNum))
				            );
			}
			ShowDialogOK( LocalizationProxy.instance.GetKey ( "Present.CantClaimTitle" )
				             ,LocalizationProxy.instance.GetKey ( "Present.AllNoSpaceBody" )
				            );
			isClaimedAll = false;
		}
	}
	
	
	
	#endregion
	
	
	
	/// <summary>
	/// Only the first queued dialog opens right away. For example, two calls show the first dialog,
	/// and the second appears once the first is closed.
	/// </summary>
	private void ShowDialogOK(string title, string text)
	{
		DialogOk.InitParam Param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize
		                                                     , title
		                                                     , text
		                                                     , OnClickDialogOk
		                                                     , null
		                                                     , "Normal");
		Param.messagePivot = UIWidget.Pivot.Center;
		
		if( initParams.Count == 0 )
		{
			dialog = DialogOk.Create(this.gameObject , Param); 
		}
		
		initParams.Add( Param );
	}
	
	List<DialogOk.InitParam>  initParams;
	
	public void OnClickDialogOk(object param)
	{
		dialog.Close( OnDialogClosed );
	}
	
	/// <summary>
	/// Reports DialogOkClicked, removes the closed dialog from the front of the queue, and opens
	/// the next one if any remain.
	/// </summary>
	public void OnDialogClosed( object param )
	{
		SetNextStep( Action.DialogOkClicked );
		initParams.RemoveAt(0);
		
		if( initParams.Count > 0 )
		{
			dialog = DialogOk.Create(this.gameObject , initParams[0]); 
		}
	}
	
	/// <summary>
	/// None is the starting value of _step, which makes the first assignment of Init count as a
	/// change.
	/// </summary>
	private enum Step
	{
		None,
		Init,
		DisplayExpired,
		NoPresents,
		Main,
		End,
	}
	
	private enum Action
	{
		None,
		DialogOkClicked,
		BackButtonClicked,
		NextButtonClicked,
		
	}
	
	
}
