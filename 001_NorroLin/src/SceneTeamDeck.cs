/*
 * Editable team deck screen. InitScene spawns the widget from the editing decks and wires its
 * buttons. Saving sends each changed deck to the server one at a time through DeckProxy, and it
 * leaves the screen only after every change succeeds. When the team rating of the current deck
 * differs from its pre-edit value, a rating animation plays before the scene exits. During the
 * tutorial, drag events and tutorial steps are routed here to advance the guided steps.
 */
using UnityEngine;
using Torravan;
using FOX3api;
using System;
using System.Collections.Generic;

public class SceneTeamDeck : SceneTop<SceneTeamDeck>
{
	private WidgetTeamDeck widgetTeamDeck;
	/// <summary>
	/// Pending deck changes from the next button, plus how many the server has confirmed; together
	/// they drive the sequential upload in OnHttpSuccess.
	/// </summary>
	private List<DeckChangeInDto> deckChangeInDtos;
	private int numDecksUpdated = 0;
	
	// protected methods ------------------------------------------------------
	protected override void InitScene()
	{
		GameObject ui = SceneManager.instance.GetNowSceneUI();
		
		WidgetTeamDeck.Options options = new WidgetTeamDeck.Options();
		// Takes the editing decks, which the auto-preview scene may have replaced, and resets them
		// at the same time.
		options.decks = DeckProxy.instance.GetEditingDecksAndReset();
		options.playersByInventoryId = DeckProxy.instance.GetLocalPlayersByInvId();
		options.autoButtonPressed = OnAutoButtonPressed;
		options.backButtonPressed = OnBackButtonPressed;
		options.middleButtonPressed = OnMiddleButtonPressed;
		options.middleButtonLabel = LocalizationProxy.instance.GetKey("TeamDeck.ReservePlayers");
		options.nextButtonPressed = OnNextButtonPressed;
		options.trainingButtonPressed = OnTrainingButtonPressed;
		options.isEditable = true;
		options.isDeckSelectable = true;
		options.startDeckId = MatchProxy.instance.ChosenDeckId;
		options.backgroundType = PlayerItemEnums.BackgroundTypes.DEFAULT;
		options.clubName = UserProxy.instance.GetLocalClubName();
		
		// The drag delegate is hooked up only while the tutorial is unfinished, which the
		// assertion in DragEventDelegate relies on.
		if (false == TutorialProxy.instance.IsTutorialFinished)
		{
			options.DragEventDelegate = DragEventDelegate;
		}
		
		widgetTeamDeck = WidgetTeamDeck.Spawn(ui.gameObject.transform, options);
		
		DeckProxy.instance.SetCompleteCallback(OnHttpSuccess);
		
		TutorialHelper.instance.ProgressTutorialIfTutorialMode(widgetTeamDeck.widgetCommonFooter.GetMiddleButtonWidget(), TutorialDelegate, widgetTeamDeck.widgetDeckHeader.GetTutorialBoxArea());
		
		TransitionManager.instance.PlayLoadingAnimation();
	}

	protected override bool IsFinishInitScene()
	{
		return widgetTeamDeck.IsWidgetLoaded;
	}

	/// <summary>
	/// Moves the tutorial forward, then, for certain steps, points the next tutorial step at the
	/// dragged item or the drop target, or submits the deck.
	/// </summary>
	private void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep)
	{
		TutorialProxy.instance.ProgressTutorial();
		
		switch (currentStep)
		{
		case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_4:
			TutorialHelper.instance.ProgressTutorialIfTutorialMode(TutorialHelper.instance.TutorialDragPlayerItem.PlayerPartsWidget, null, null);
			break;
		
		case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_7:
			TutorialHelper.instance.ProgressTutorialIfTutorialMode(TutorialHelper.instance.TutorialDropPlayerItem.PlayerPartsWidget, null, null);
			break;
		
		case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_11:
			widgetTeamDeck.OnClickSubmit(null);
			break;
		}
	}
	
	private void DragEventDelegate(PlayerItemDragDrop.DragData dragData)
	{
		DebugUtils.Assert( ! TutorialProxy.instance.IsTutorialFinished , "don't use this delegate unless in tutorial");
		
		switch (dragData.draggingAction)
		{
		case PlayerItemDragDrop.DragOperation.DRAG_BEGIN:
			TutorialHelper.instance.AttachFingerToPlayerItem(dragData.currentGameObject);
			break;
			
		case PlayerItemDragDrop.DragOperation.DRAG_END:
			// A failed drop discards the dragged copy, reopens the reserve list and restarts the
			// drag-drop part of the tutorial, so the player can try again.
			if (widgetTeamDeck.isDragFromListSuccess == true)
			{
				TutorialHelper.instance.ProgressTutorial(null, null, null);
			}
			else 
			{
				GameObject.Destroy(dragData.currentGameObject);
				if (TutorialProxy.instance.IsTutorialFinished == false)
				{
					OnMiddleButtonPressed(null);
					TutorialHelper.instance.ResetDragDropTutorial();
				}
			}
			break;
		}
	}
	
	private void OnAutoButtonPressed(System.Object param)
	{
		// Saves the current widget decks as the editing decks so that unsaved edits come back when
		// the auto preview returns here.
		DeckProxy.instance.SetEditingDecks(widgetTeamDeck.Decks);
		
		MatchProxy.instance.ChosenDeckId = DeckProxy.instance.EditingDeckId;
		isFinish = true;
		nextSceneName = SceneManager.SceneName.TeamAutoPreview;
	}
	
	private void OnTrainingButtonPressed(FOX3api.Player player)
	{
		PlayerListWindow.lastTouchedItem = player;
		TrainingProxy.instance.SetTrainingPlayerAndShowImmediately(player.inventoryId);
		
		isFinish = true;
		nextSceneName = SceneManager.SceneName.PlayerTraining;
	}
	
	private void OnBackButtonPressed(System.Object param)
	{
		CheckTeamRatingChange(()=>
		{
			BackToPreviousScreen();
		});
	}
	
	/**
	 * @param callback when finished animation
	 */
	private void CheckTeamRatingChange(Action callback)
	{
		widgetTeamDeck.DisableAllButtons();
		
		int deckId = widgetTeamDeck.GetCurrentDeckId();
		Deck beforeDeck = DeckProxy.instance.GetLocalDeckBeforeEdit(deckId);
		Deck afterDeck = DeckProxy.instance.GetLocalDeck(deckId);
		int beforeRating = DeckProxy.instance.GetDeckPotentialRating(beforeDeck);
		int afterRating = DeckProxy.instance.GetDeckPotentialRating(afterDeck);
		
		if (beforeRating != afterRating)
		{
			widgetTeamDeck.PlayTeamRatingChangeAnimation(beforeRating, afterRating, callback);
		}
		else
		{
			if (callback != null)
			{
				callback();
			}
		}
	}
	
	private void BackToPreviousScreen()
	{
		Menu.MenuCollisionMask.instance.Off();
		
		isFinish = true;
		nextSceneName = SceneManager.instance.PeekLastScene();
	}
	
	private void OnMiddleButtonPressed(System.Object param)
	{
        widgetTeamDeck.OnReserveButtonPressed(param);
	}

	private void OnNextButtonPressed(System.Object param) 
	{
        CommMarkPanel.instance.SetDisp(true);
		widgetTeamDeck.DisableAllButtons();
		
		// Expects the parameter to be the list of changed decks; an empty list means nothing
		// changed, so it follows the back-button path.
		deckChangeInDtos = param as List<DeckChangeInDto>;
		numDecksUpdated = 0;
		
		MatchProxy.instance.ChosenDeckId = DeckProxy.instance.EditingDeckId;
		
		if (0 == deckChangeInDtos.Count)
		{
			//Deck Not Changed, just back to the previous scene.
			CommMarkPanel.instance.SetDisp(false);
			OnBackButtonPressed(null);
		}
		else
		{
			// Sends only the first change here; each later one is sent from OnHttpSuccess after
			// the previous change succeeds.
			DeckProxy.instance.ChangeDeck(deckChangeInDtos[0]);
		}
	}
	
	private void OnHttpSuccess(HttpCommand command, BaseDto result)
	{
        // The communication mark is hidden on every success reply, including the preview reply.
        CommMarkPanel.instance.SetDisp(false);
        switch (command)
		{
			case HttpCommand.change_formation:
				
				// With three changes, replies 1 and 2 send entries 1 and 2, and the third reply
				// matches the count and starts the rating check before leaving.
				++numDecksUpdated;
				DebugUtils.Log(numDecksUpdated + " / " + deckChangeInDtos.Count +" update complete!");
				if (numDecksUpdated == deckChangeInDtos.Count)
				{
					CheckTeamRatingChange(()=>
					{
						BackToPreviousScreen();
					});
				}
				else
				{
					DeckProxy.instance.ChangeDeck(deckChangeInDtos[numDecksUpdated]);
				}
				break;
			
			case HttpCommand.change_formation_preview:
				widgetTeamDeck.DeckPreviewFinished();
				break;
		}
	}
	
	// override abstract methods ----------------------------------------------
	protected override bool UpdateScene()
	{
		return isFinish;
	}
	
	protected override void FinishScene()
	{
		SpawnPoolUtility.SafeDespawn<WidgetTeamDeck>(widgetTeamDeck);
		
		SceneManager.instance.ChangeScene(nextSceneName, true);
	}
}
