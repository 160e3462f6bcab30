/*
 * Confirmation screen for an automatically built team. It asks the server for an auto deck for the
 * deck being edited, and only on the auto_formation success does it spawn a read-only team widget.
 * The widget compares the pre-edit deck with the new local deck and offers Yes and No. Both
 * answers lead back to the TeamDeck scene. Only Yes copies the auto deck into the editing deck
 * before leaving.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class SceneTeamAutoPreview : SceneTop<SceneTeamAutoPreview>
{
	private WidgetTeamDeck widgetTeamDeck;
	
	// constructors -----------------------------------------------------------
	public SceneTeamAutoPreview()
	{
	}

	// protected methods ------------------------------------------------------
	protected override void InitScene()
	{
		// The callback must be registered before the request so that the auto_formation reply
		// reaches OnHttpSuccess and builds the UI.
		DeckProxy.instance.SetCompleteCallback(OnHttpSuccess);
		DeckProxy.instance.AutoDeck(DeckProxy.instance.EditingDeckId);
	}

	private void InitDeck()
	{
		GameObject ui = SceneManager.instance.GetNowSceneUI();

		WidgetTeamDeck.Options options = new WidgetTeamDeck.Options();
		// The chosen deck is shown with isEditable false, and the header compares the pre-edit
		// deck with the local deck holding the auto result.
		options.decks = DeckProxy.instance.GetChosenLocalDeck(DeckProxy.instance.EditingDeckId);
		options.playersByInventoryId = DeckProxy.instance.GetLocalPlayersByInvId();
		options.backButtonPressed = OnBackButtonPressed;
		options.nextButtonPressed = OnNextButtonPressed;
		options.backButtonLabel = LocalizationProxy.instance.GetKey("Common.No");
		options.nextButtonLabel = LocalizationProxy.instance.GetKey("Common.Yes");
		options.noticeText = LocalizationProxy.instance.GetKey("TeamDeck.AutoDeckConfirm");
		options.isEditable = false;
		options.backgroundType = PlayerItemEnums.BackgroundTypes.DEFAULT;
		options.clubName = UserProxy.instance.GetLocalClubName();

		widgetTeamDeck = WidgetTeamDeck.Spawn(ui.gameObject.transform, options);
		widgetTeamDeck.widgetDeckHeader.CompareDecks(DeckProxy.instance.GetLocalDeckBeforeEdit(DeckProxy.instance.EditingDeckId),
			DeckProxy.instance.GetLocalDeck(DeckProxy.instance.EditingDeckId), null, false);

		TransitionManager.instance.PlayLoadingAnimation();
	}

	protected override bool IsFinishInitScene()
	{
		// widgetTeamDeck stays null until the auto_formation reply arrives, so scene
		// initialisation waits on the server response.
		if (widgetTeamDeck == null)
		{
			return false;
		}

		return widgetTeamDeck.IsWidgetLoaded;
	}

	private void OnBackButtonPressed(System.Object param)
	{
		// Disabling both buttons first stops a second press from running either handler again.
		widgetTeamDeck.widgetCommonFooter.DisableBackNextButtons();
		
		isFinish = true;
		nextSceneName = SceneManager.SceneName.TeamDeck;
	}
	
	private void OnNextButtonPressed(System.Object param)
	{
		widgetTeamDeck.widgetCommonFooter.DisableBackNextButtons();
		
		// Copies the auto-built deck into the editing deck, which the TeamDeck scene reads through
		// GetEditingDecksAndReset when it starts.
		DeckProxy.instance.SetEditingDeck(DeckProxy.instance.GetLocalDeck(DeckProxy.instance.EditingDeckId));

		isFinish = true;
		nextSceneName = SceneManager.SceneName.TeamDeck;
	}

	protected override bool UpdateScene()
	{
		return isFinish;
	}

	protected override void FinishScene()
	{
		if (widgetTeamDeck != null)
		{
			SpawnPoolUtility.SafeDespawn<WidgetTeamDeck>(widgetTeamDeck);
		}

		// The menu flow is set to HomeTop before changing scene, whichever button ended the
		// preview.
		MenuFlow.NextPageName = MenuFlow.PageName.HomeTop;
		SceneManager.instance.ChangeScene(nextSceneName, true);
	}

	// HTTP Response success handler ------------------------------------------
	public void OnHttpSuccess(HttpCommand command, BaseDto result)
	{
		switch (command)
		{
			case HttpCommand.auto_formation:
				InitDeck();
				break;
		}
	}
}
