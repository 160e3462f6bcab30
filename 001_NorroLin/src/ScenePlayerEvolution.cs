/*
 * Runs the player evolution screen. The user picks a max-level player that can still gain stars,
 * then chooses partner players with the same star count, confirms, and the request goes through
 * EvolutionProxy. The scene moves between three views: the starting list, the confirmation widget
 * and the partner list. Which view shows depends on isChoosingPartner and on whether
 * widgetPlayerEvolution is active, and CheckOkButtonAndTitle runs after each change so the footer
 * and title match. Footer buttons go to WidgetButtonPressed, list taps to PlayerTapAction and the
 * widget's partner slot to PlayerItemCallback. A successful response plays the evolution
 * animation, and the finish button then reloads this same scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Torravan;
using Header;
using Menu;
using FOX3api;


public class ScenePlayerEvolution : SceneTop<ScenePlayerEvolution>
{
#pragma warning disable 0414

	private WidgetCommonTitleBar widgetCommonTitleBar;
	private WidgetPlayerEvolution widgetPlayerEvolution;
	private PlayerListWindow      playerListScript;
	/// <summary>
	/// Next-button label while the widget is shown; it is set at the end of InitScene, before any
	/// view switch reads it.
	/// </summary>
	private string                doEvolutionText = string.Empty;
	private GameObject            ui;
	private WidgetCommonFooter    footer;
	private UIButton              okButton;
	/// <summary>
	/// True from the first player tap until OK commits the partners or Back resets to the starting
	/// list; it decides what OK and Back do and which title shows.
	/// </summary>
	private bool                  isChoosingPartner;
	private GameObject            titleLabel;
	/// <summary>
	/// Blocks footer input and repeat requests until the server reports a failure or the warning
	/// dialog is cancelled; on success it stays set while the animation runs.
	/// </summary>
	private bool                  isEvolutionExecuting;
	private FOX3api.Player        playerBefore;
	private GameObject            evolutionPrefab;
	private Transform             finishBtn;
	private bool                  isPlayingAnimation;
	private EvolveAnimation       evolveComponent;
	/// <summary>
	/// Copy of the partners last committed with OK, used to restore the checks when Back leaves the
	/// partner list without committing.
	/// </summary>
	private List<FOX3api.Player>  localCheckedPlayers = new List<FOX3api.Player>();
	/// <summary>
	/// Info panel items shown above the list; only the cost entry.
	/// </summary>
	private List<PlayerListWindow.InfoPanelItems> panelItems = new List<PlayerListWindow.InfoPanelItems>() {
		PlayerListWindow.InfoPanelItems.cost
	};
#pragma warning restore 0414


	protected override void InitScene()
	{
		ui = SceneManager.instance.GetNowSceneUI ();

		MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", true);

		// Init widget
		var options = new WidgetCommonFooter.Options();
		// Back and Next share one handler, which tells them apart by the name of the pressed
		// GameObject.
		options.backButtonPressed   = WidgetButtonPressed;
		options.nextButtonPressed   = WidgetButtonPressed;
		options.middleButtonPressed = UnckeckButtonPressed;
		options.middleButtonLabel   = SingletonMono<LocalizationProxy>.instance.GetKey( "Playerlist.Uncheck" );
		options.backType       = WidgetCommonFooter.BackType.Middle;
		options.OffSendDisableOnClickAtNext = true;
		footer = WidgetCommonFooter.Create( ui, options );
		// The uncheck button starts hidden; SetListOrWidgetActive shows it only on the partner
		// list.
		footer.MiddleButton.SetActive (false);
		// First UIButton under the Next button; CheckOkButtonAndTitle toggles its isEnabled.
		okButton = footer.NextButton.GetComponentsInChildren<UIButton>()[0];

		var mh = Header.MenuHeader.ShowInGameObject( ui, false );
		mh.SetPointMode(Header.MenuHeader.PointMode.Training);

		// The finish button is the skip button during the animation and the exit button after it;
		// GoToNextScreen handles both.
		finishBtn = ui.transform.FindChild ("finishBtn");
		UIEventTrigger evtTrigger = ui.transform.FindChild ("finishBtn/BtnBg14").GetComponent<UIEventTrigger>();
		UILabel labelTrigger = ui.transform.FindChild ("finishBtn/textLayer").GetComponent<UILabel>();
		labelTrigger.text = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Skip");
		evtTrigger.onRelease.Add (new EventDelegate (GoToNextScreen));

		// configure proxies
		SingletonMono<EvolutionProxy>.instance.AddCallback(EvolutionResponseCallback);

		// Order matters: CheckOkButtonAndTitle reads the footer and widgetPlayerEvolution, so both
		// must exist before it runs.
		SetEvolvePlayersOnList ();
		InitEvolutionWidget ();
		CheckOkButtonAndTitle ();

		// Init main title widget
		widgetCommonTitleBar = WidgetCommonTitleBar.Create( 
			ui, 
			"Icons_Evolution",
			SingletonMono<LocalizationProxy>.instance.GetKey("Evolution.BestPlayers"));
		doEvolutionText = SingletonMono<LocalizationProxy>.instance.GetKey( "Training.Evolution" );
	}


	//--------------------------------------------------------------------------
	private void UnckeckButtonPressed( object param )
	{
		playerListScript.UncheckAllPlayers();
		// After unchecking, the trained player is disabled again so it cannot be checked as its
		// own partner. The proxy and the widget's partner icons then get the resulting checked
		// set.
		playerListScript.DisablePlayers (new List<FOX3api.Player> () { SingletonMono<EvolutionProxy>.instance.trainedPlayer });
		SingletonMono<EvolutionProxy>.instance.SetEvolutionPartners (PlayerListWindow.playersChecked);
		widgetPlayerEvolution.SetTrainingPartnerIcons(PlayerListWindow.playersChecked);
	}


	private void SetCustomHeaderTitle(string title)
	{
		widgetCommonTitleBar.SetText(title);
	}


	/// <summary>
	/// Only player_evolve responses are handled. On success the animation starts with the player
	/// captured in ExecuteEvolution as the before state and the proxy's trainedPlayer as the after
	/// state. On failure only the execution flag is cleared, so the user can try again.
	/// </summary>
	private void EvolutionResponseCallback(HttpCommand command, FOX3api.BaseDto dto)
	{
		switch (command)
		{
		case HttpCommand.player_evolve:
			if (SingletonMono<EvolutionProxy>.instance.EvolutionSuccess)
			{
				SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Revolution);
				StartAnimation( playerBefore, SingletonMono<EvolutionProxy>.instance.trainedPlayer );
			}
			else
			{
				isEvolutionExecuting = false;
			}
			break;
		}
	}


	/// <summary>
	/// Polled by the base scene; returns true once GoToPreviousScreen or GoToNextScreen has set
	/// isFinish.
	/// </summary>
	protected override bool UpdateScene()
	{
		return isFinish;
	}


	protected override void FinishScene()
	{
		SceneManager.instance.ChangeScene (nextSceneName);
	}


	protected override bool IsFinishInitScene()
	{
		// Initialisation counts as done only when the list exists and has loaded its player items.
		return playerListScript != null && playerListScript.isPlayerItemsLoaded;
	}


	/// <summary>
	/// Builds the starting list from GetMaxLevelPlayers. If that is empty, the list shows as a
	/// popup with a message, the filter is hidden and no tap callback is set, so nothing can be
	/// picked. Otherwise single taps go to PlayerTapAction. Both paths reset the shown TP value to
	/// zero.
	/// </summary>
	private void SetEvolvePlayersOnList()
	{
		playerListScript = SingletonMono<PlayerListWindow>.instance;
		FOX3api.Player[] playersEvolve = GetMaxLevelPlayers ();

		if (playersEvolve.Length <= 0) {
			ui.transform.Find ("PlayerListWindow").gameObject.SetActive (true);
			playerListScript.showAsPopPup = true;
			playerListScript.InitVisuals (SceneManager.instance.GetNowSceneName ());
			playerListScript.ShowListMessage (SingletonMono<LocalizationProxy>.instance.GetKey ("Evolution.NoPLayersToEvolve"));
			playerListScript.GetWidgetCommonFilter ().gameObject.SetActive (false);
		} else {
			ui.transform.Find ("PlayerListWindow").gameObject.SetActive (true);
			playerListScript.showAsPopPup = true;
			playerListScript.InitVisuals (SceneManager.instance.GetNowSceneName ());
			playerListScript.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;
			playerListScript.tapActionCallback = PlayerTapAction;
			playerListScript.IconSetup = new PlayerItemSpecialIconSetup {
				isNew            = true,
				isStatusEvolve   = true,
				isStatusInTeam   = true,
				isStatusChallenge= true,
				hasKadai         = true,
				boostStatus      = PlayerItemEnums.BoostStatus.ENABLED
			};
		}
		titleLabel = ui.transform.Find ("title_bar/textLayer").gameObject;
		playerListScript.SetTPValue (0, true);
		playerListScript.ShowInfoLabels (panelItems);
	}


	private void SetupSceneTitle(string title)
	{
		// The title bar is still null during InitScene's first CheckOkButtonAndTitle call, hence
		// the null check.
		titleLabel.GetComponent<UILabel>().text = title;
		if ( widgetCommonTitleBar != null )
		{
			widgetCommonTitleBar.SetText(title);
		}
	}


	private void ShowDialogMessage( string title, string buttonText, string message, SimpleButtonBase.buttonCallBack callback )
	{
		var initParam = new NormalDialog.InitParam {
			title        = title,
			buttonCenter = buttonText,
			message      = message,
			callback     = callback,
			buttonType   = DialogBase.ButtonType.One
		};
		NormalDialog.Create( ui, initParam );
	}


	private void InitEvolutionWidget ()
	{
		widgetPlayerEvolution = ui.transform.Find ("WidgetPlayerEvolution").GetComponent<WidgetPlayerEvolution> ();
		widgetPlayerEvolution.AddPlayerItemCallback (PlayerItemCallback);
		widgetPlayerEvolution.gameObject.SetActive (false);
	}


	private void GoToPreviousScreen( object param )
	{
		nextSceneName = SceneManager.SceneName.Home;
		isFinish      = true;
	}


	/// <summary>
	/// Handles list taps according to the list's current mode. The players that can never be
	/// partners are gathered first: the tapped player, every player in a deck, and the current
	/// challenge player if there is one.
	/// </summary>
	private void PlayerTapAction (PlayerListWindow.TapMode mode)
	{
		// Players that can not be chosen as partners
		List<FOX3api.Player> playersToDisable = new List<FOX3api.Player> ();

		playersToDisable.Add (PlayerListWindow.lastTouchedItem);
		playersToDisable.AddRange (SingletonMono<PlayerProxy>.instance.GetLocalPlayersInDecks ());

		FOX3api.Player challengePlayer = ChallengeProxy.instance.GetCurrentChallengePlayer ();
		if (challengePlayer != null) {
			playersToDisable.Add (challengePlayer);
		}
		PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup {
			isNew            = true,
			isStatusEvolve   = true,
			isStatusInTeam   = true,
			isStatusChallenge= true,
			hasKadai         = true,
			boostStatus      = PlayerItemEnums.BoostStatus.ENABLED
		};

		// Manages diferent modes of tapping
		switch (mode) {
		// A single tap selects the player to evolve, and the proxy and widget receive it and its
		// cost. The list is then rebuilt with max-level players of the same star count, and checks
		// are limited to the rarity's reqNumForEvolution; for example, a value of 2 allows two
		// partners. The widget shows and the list hides until the partner slot is tapped.
		case PlayerListWindow.TapMode.SINGLE_TAP:
			FOX3api.ConfigRarity configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (PlayerListWindow.lastTouchedItem.rarity);

			SingletonMono<EvolutionProxy>.instance.SetEvolutionPlayer (PlayerListWindow.lastTouchedItem);
			widgetPlayerEvolution.SetTrainedPlayer (PlayerListWindow.lastTouchedItem);
			widgetPlayerEvolution.SetTPCost (SingletonMono<EvolutionProxy>.instance.GetEvolutionCost ());
			widgetPlayerEvolution.GetPlayerItemBig ().AddTapCallback (OnBigPlayerItemTapped);

			var playersAvailable = PlayerProxy.instance.GetPlayersWithStars (configRarity.stars);
			playersAvailable = GetMaxLevelPlayers (playersAvailable);
			playerListScript.RecreatePlayerList (playersAvailable);
			playerListScript.DisablePlayers (playersToDisable);
			playerListScript.SetMaxCheckablePlayers (configRarity.reqNumForEvolution);

			playerListScript.tapMode = PlayerListWindow.TapMode.CHECKING;
			playerListScript.IconSetup = iconSetup;
			SetListOrWidgetActive (false, true, false);
			isChoosingPartner = true;
			break;
		case PlayerListWindow.TapMode.CHECKING:
			// Once the limit is reached, every unchecked player is disabled so no more can be
			// checked. Below the limit, the base disable list is applied in place of that full
			// lock.
			if (playerListScript.IsMaxSelectableReached ()) {
				DisableListPlayers ();
			} else {
				playerListScript.DisablePlayers (playersToDisable);
			}
			break;
		}
		CheckOkButtonAndTitle ();
	}


	private void CheckOkButtonAndTitle ()
	{
		// && binds tighter than ||, so Next shows either while choosing partners with at least one
		// check or whenever the widget is active. For example, on the partner list with nothing
		// checked it is hidden.
		footer.NextButton.SetActive (isChoosingPartner && PlayerListWindow.playersChecked.Count > 0 || widgetPlayerEvolution.gameObject.activeSelf);
		if (widgetPlayerEvolution.gameObject.activeSelf) {
			// On the widget, OK is enabled only when the proxy reports that the player can evolve;
			// in the other views it is always enabled.
			okButton.isEnabled = SingletonMono<EvolutionProxy>.instance.CanPlayerEvolve ();
		} else {
			okButton.isEnabled = true;
		}
		CheckTitleLabel ();
	}


	private void NotifyNoPartnerPlayers (int requiredPlayers)
	{
		// One-button dialog that states the required partner count; its button only closes it.
		ShowDialogMessage (
			SingletonMono<LocalizationProxy>.instance.GetKey ("Evolution.NoPartnerPlayers"),
			SingletonMono<LocalizationProxy>.instance.GetKey ("Common.Ok"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Evolution.YouNeedPlayersToRunEvolution", new string[] {requiredPlayers.ToString()}),
			param =>
			{
				DialogBase.CurrentClose();
			}
		);
	}


	private void DisableListPlayers()
	{
		// Builds the full lock for a reached limit: every listed player that is not checked, plus
		// all deck players, so only checked players remain enabled.
		List<FOX3api.Player> playersToDisable = new List<FOX3api.Player> ();
		FOX3api.Player[] insideList = PlayerListWindow.GetPlayersInsideList ();

		for (int i = 0; i < insideList.Length; i++) {
			if (!PlayerListWindow.playersChecked.Contains (insideList[i])) {
				playersToDisable.Add (insideList[i]);
			}
		}
		playersToDisable.AddRange (SingletonMono<PlayerProxy>.instance.GetLocalPlayersInDecks ());
		playerListScript.DisablePlayers (playersToDisable);
	}


	/// <summary>
	/// Called from the widget's partner slot. It switches to the partner list with the cost header
	/// and the uncheck button showing.
	/// </summary>
	private void PlayerItemCallback (string action)
	{
		SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Decide);
		isChoosingPartner = true;
		SetListOrWidgetActive (true, false, true);
		playerListScript.ShowInfoLabels (panelItems, true);
		CheckOkButtonAndTitle ();

		// Notify the user if there are not enough partner players
		FOX3api.ConfigRarity configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (PlayerListWindow.lastTouchedItem.rarity);
		FOX3api.Player[] playersAvailable = PlayerProxy.instance.GetPlayersWithStars (configRarity.stars);
		playersAvailable = GetMaxLevelPlayers (playersAvailable);
		// The warning appears when the available count is at most reqNumForEvolution, e.g. 2
		// available against 2 required. The GetMaxLevelPlayers call above also replaces the list's
		// stored players.
		if (playersAvailable.Length <= configRarity.reqNumForEvolution) {
			NotifyNoPartnerPlayers (configRarity.reqNumForEvolution);
		}
	}


	private void OnBigPlayerItemTapped()
	{
		SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Back);
		// Tapping the big player item acts like Back from the widget and returns to the starting
		// list.
		WidgetButtonPressed (footer.BackButton);
		CheckOkButtonAndTitle ();
	}


	private void WidgetButtonPressed( object param )
	{
		// All footer input is ignored while an evolution is executing.
		if (isEvolutionExecuting) {
			return;
		}
		switch ((param as GameObject).name)
		{
		case "ButtonBack":
			// Back steps out one level. From the widget it drops all checks and rebuilds the
			// starting list in single-tap mode. From the partner list it restores the last
			// committed partners and returns to the widget. From the starting list it leaves for
			// Home and clears the proxy.
			if (widgetPlayerEvolution.gameObject.activeSelf) {
				isChoosingPartner = false;
				PlayerListWindow.playersChecked.Clear ();
				playerListScript.DisablePlayers (new List<Player> ());
				playerListScript.RecreatePlayerList (GetMaxLevelPlayers ());
				playerListScript.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;
				playerListScript.IconSetup = new PlayerItemSpecialIconSetup {
					isNew            = true,
					isStatusInTeam   = true,
					isStatusChallenge= true,
					hasKadai         = true,
					boostStatus      = PlayerItemEnums.BoostStatus.ENABLED
				};
				SetListOrWidgetActive (true, false, false);
				playerListScript.ShowInfoLabels (panelItems, false);
			} else if (isChoosingPartner) {
				SetCachedCheckedPlayersOnList ();
				SetListOrWidgetActive (false, true, false);
			} else {
				GoToPreviousScreen( param );
				SingletonMono<EvolutionProxy>.instance.CleanProxy();
			}
			break;
		case "ButtonOk":
			// While isChoosingPartner is true, OK commits the checked partners to the proxy and
			// widget, caches a copy for Back, shows the new cost, returns to the widget and warns
			// if TP is short. This happens even when the widget is already showing; only otherwise
			// does an active widget start the evolution.
			if (isChoosingPartner) {
				isChoosingPartner = false;
				SingletonMono<EvolutionProxy>.instance.SetEvolutionPartners (PlayerListWindow.playersChecked);
				widgetPlayerEvolution.SetTrainingPartnerIcons (PlayerListWindow.playersChecked);
				localCheckedPlayers = new List<FOX3api.Player> (PlayerListWindow.playersChecked);
				playerListScript.SetTPValue (SingletonMono<EvolutionProxy>.instance.GetEvolutionCost (), true);
				SetListOrWidgetActive (false, true, false);

				if (!SingletonMono<EvolutionProxy>.instance.IsTPEnough ()) {
					ScenePlayerTraining.ShowNotEnoughTPDialog (SingletonMono<EvolutionProxy>.instance.GetEvolutionCost ().ToString ());
				}
			} else
			if ( widgetPlayerEvolution.gameObject.activeSelf )
			{
				ExecuteEvolution ();
			}
			break;
		}
		CheckOkButtonAndTitle ();
	}


	private void CheckTitleLabel()
	{
		// The title follows the view: the widget is checked first, then the partner list, and the
		// starting list is the fallback.
		if (widgetPlayerEvolution.gameObject.activeSelf) {
			SetupSceneTitle( SingletonMono<LocalizationProxy>.instance.GetKey("Evolution.Confirm.Title") );
		} else if ( isChoosingPartner ) {
			SetupSceneTitle( SingletonMono<LocalizationProxy>.instance.GetKey("Evolution.PartnerPlayers") );
		} else {
			SetupSceneTitle( SingletonMono<LocalizationProxy>.instance.GetKey("Evolution.BestPlayers") );
		}
	}


	/// <summary>
	/// Filters players to those at max level whose rarity stars are below MAX_STARS_LEVEL; with
	/// null it uses all local players. It also stores the result as the list's players through
	/// SetPlayersOnList, so each call replaces that set even when the caller needs only a count.
	/// </summary>
	private FOX3api.Player[] GetMaxLevelPlayers( FOX3api.Player[] players = null )
	{
		IEnumerator enumerator = ( players == null ? SingletonMono<PlayerProxy>.instance.GetLocalPlayers().GetEnumerator() : players.GetEnumerator() );
		List<FOX3api.Player> maxLevels = new List<FOX3api.Player>();
		while (enumerator.MoveNext ()) {
			FOX3api.Player player = enumerator.Current as FOX3api.Player;
			FOX3api.ConfigRarity cont = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId (player.rarity);
			if (SingletonMono<PlayerProxy>.instance.IsMaxLevelPlayer (player) && cont.stars < SingletonMono<PlayerProxy>.instance.MAX_STARS_LEVEL) {
				maxLevels.Add (enumerator.Current as FOX3api.Player);
			}
		}
		FOX3api.Player[] finalPlayers = maxLevels.ToArray ();
		PlayerListWindow.SetPlayersOnList (finalPlayers);
		return finalPlayers;
	}


	private void SetListOrWidgetActive( bool listActive, bool widgetActive, bool headerActive )
	{
		// headerActive shows the info labels with the current evolution cost. On the widget the
		// footer gets the evolution text and normal back type; elsewhere it gets the Go text and
		// the middle back type. Any open filter list is closed.
		playerListScript.ShowInfoLabels (panelItems, headerActive);
		if (headerActive) {
			playerListScript.SetTPValue (SingletonMono<EvolutionProxy>.instance.GetEvolutionCost (), true);
		}
		widgetPlayerEvolution.gameObject.SetActive (widgetActive);
		playerListScript.gameObject.SetActive (listActive);
		footer.MiddleButton.SetActive (isChoosingPartner && listActive);
		if (widgetActive) {
			footer.SetNextButtonText (doEvolutionText);
			footer.SetBackType (WidgetCommonFooter.BackType.Normal);
		} else {
			footer.SetNextButtonText (SingletonMono<LocalizationProxy>.instance.GetKey ("Footer.GoButton"));
			footer.SetBackType (WidgetCommonFooter.BackType.Middle);
		}
		playerListScript.GetWidgetCommonFilter ().CloseOpenedList ();
	}


	private void SetListOrWidgetActiveForAnimation( bool listActive )
	{		
		// Variant used by the animation: the widget handles its own change, and the list and
		// middle button are hidden.
		widgetPlayerEvolution.ChangeActiveForAnimation ();
		playerListScript.gameObject.SetActive (listActive);
		footer.MiddleButton.SetActive (isChoosingPartner && listActive);
	}


	private void SetCachedCheckedPlayersOnList()
	{
		// Copies the cache into a fresh array, so the list receives its own array rather than the
		// cached list.
		FOX3api.Player[] tmpChecked = new FOX3api.Player[localCheckedPlayers.Count];
		localCheckedPlayers.CopyTo (tmpChecked);
		PlayerListWindow.SetCheckedPlayers (tmpChecked);
	}


	private void ExecuteEvolution()
	{
		// The flag keeps repeat taps from sending a second request.
		if (isEvolutionExecuting) {
			return;
		}
		isEvolutionExecuting = true;
		// Captured before the request, because the response callback reads trainedPlayer again as
		// the after state.
		playerBefore = SingletonMono<EvolutionProxy>.instance.trainedPlayer;
		CheckRaritiesInPlayers ();
	}


	private void CheckRaritiesInPlayers()
	{
		GameObject ui = SceneManager.instance.GetNowSceneUI ();
		// When the widget's showKadaiWarning is set, a confirmation dialog must be answered first;
		// otherwise the request goes straight to the proxy.
		if (widgetPlayerEvolution.showKadaiWarning) {
			ScenePlayerTraining.ShowTrainingConfirmationDialog (ui, false, widgetPlayerEvolution.showKadaiWarning, OnDialogButtonPressed);
		} else {
			SingletonMono<EvolutionProxy>.instance.ExecuteEvolution();
		}
	}


	private void OnDialogButtonPressed( object param )
	{
		// Right confirms and sends the request. Left cancels and clears the flag so evolution can
		// be tried again.
		var buttonPosition = (DialogBase.ButtonPosition) param;
		
		switch( buttonPosition )
		{
		case DialogBase.ButtonPosition.Right:
			DialogBase.CurrentClose();
			SingletonMono<EvolutionProxy>.instance.ExecuteEvolution();
			break;
		case DialogBase.ButtonPosition.Left:
			DialogBase.CurrentClose();
			isEvolutionExecuting = false;
			break;
		}
	}


	private void StartAnimation( FOX3api.Player playerBefore, FOX3api.Player playerAfter )
	{
		// The prefab loads once and is cached for later runs.
		if (evolutionPrefab == null) {
			evolutionPrefab = Torravan.BundleResource.Load<GameObject> ("AnimationData/Evolution/Evolution_Main.prefab");
		}
		GameObject evolutionObject = NGUITools.AddChild (ui, evolutionPrefab);
		evolveComponent = evolutionObject.GetComponent<EvolveAnimation> ();
		// The widget's big player item is moved, not copied, under the animation's before slot. A
		// new big item for the evolved player is spawned in the after slot.
		widgetPlayerEvolution.GetPlayerItemBig ().transform.SetParent (evolveComponent.playerItemBefore.transform, false);
		PlayerItemBig.Spawn (evolveComponent.playerItemAfter, playerAfter, false, Vector2.one);

		List<PlayerItem> listItems = widgetPlayerEvolution.GetPlayerItems ();
		// Partner items lose tap and drag handling while they animate. After that, the list,
		// footer and title bar hide and the finish button appears as skip.
		foreach (PlayerItem item in listItems) {
			item.SetTapMode (PlayerListWindow.TapMode.NONE);
			item.GetComponent<UIDragScrollView> ().enabled = false;
		}
		Transform trainingPartners = widgetPlayerEvolution.GetTrainingPartnersTransform ();

		evolveComponent.StartAnimation (playerBefore.rarity, listItems, trainingPartners, OnAnimationEnd);
		SetListOrWidgetActiveForAnimation (false);
		footer.gameObject.SetActive (false);
		widgetCommonTitleBar.SetActive (false);
		finishBtn.gameObject.SetActive (true);
		isPlayingAnimation = true;
	}


	private void OnAnimationEnd()
	{
		// When the animation ends, the button label changes from the skip text to the tap prompt,
		// and the next tap leaves the scene.
		UILabel labelTrigger = finishBtn.FindChild ("textLayer").GetComponent<UILabel>();
		labelTrigger.text = SingletonMono<LocalizationProxy>.instance.GetKey("LoginBonus.Tap");
		isPlayingAnimation = false;
	}


	private void GoToNextScreen()
	{
		// A tap during the animation skips it and swaps the label. A tap after that reloads this
		// evolution scene, which starts again from the list.
		if (isPlayingAnimation) {
			evolveComponent.SkipAnimation();
			isPlayingAnimation = false;
			UILabel labelTrigger = finishBtn.FindChild ("textLayer").GetComponent<UILabel>();
			labelTrigger.text = SingletonMono<LocalizationProxy>.instance.GetKey("LoginBonus.Tap");
		} else {
			SingletonMono<SoundProxy>.instance.PlaySoundEffect( SoundLabel.SEEvent.Decide );
			nextSceneName = SceneManager.SceneName.PlayerEvolution;
			isFinish = true;
		}
	}
}
