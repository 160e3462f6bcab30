/*
 * Runs a two-mode training screen. One mode is a player list, first in single-tap mode to pick the
 * player to train and then in checking mode to pick up to ten partners. The other is a training
 * interface showing the chosen player, the partner slots, a stats pentagon, the level gain and the
 * cost. EnableListOrInterface switches between the two modes, and the footer's back, uncheck and
 * next buttons act on whichever mode and list tap mode are current. Choices go into the shared
 * TrainingProxy, which holds the trained player, partners and cost and reports server replies
 * through the callbacks set at init. A preview reply fills the pentagon with compared stats; a
 * real training reply sets isFinish so UpdateScene ends the scene and FinishScene moves to the
 * result scene.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using Menu;
using UnityEngine;
using Torravan;

public class ScenePlayerTraining : SceneTop<ScenePlayerTraining>
{
	/// <summary>
	/// Upper bound on checkable partners, passed to the list window; it matches the ten
	/// Partner1..Partner10 slots handled in SetEmptyPartnersVisible.
	/// </summary>
	private const int MAX_TRAINABLE = 10;
	/// <summary>
	/// Partner icons spawned into the interface slots, one per checked player in checked order;
	/// rebuilt from scratch by SetPartnersOnPosition.
	/// </summary>
	List<PlayerItem> trainingPartners = new List<PlayerItem>();
	/// <summary>
	/// Slot scripts from the interface, with null entries skipped; each keeps the index it had in
	/// trainingInterface.partnerPlayers.
	/// </summary>
	List<PartnerPlayerScript> partnerScripts = new List<PartnerPlayerScript>();
	private TrainingInterface trainingInterface;
	private bool isInitializing;
	/// <summary>
	/// Inventory id of the player being trained; -1 means none is chosen yet, which makes
	/// UpdateTitleLabels show "Lv. -".
	/// </summary>
	private int trainedPlayerInventoryId = -1;
	private PlayerItemBig currentTrainedPlayer;
	private PlayerListWindow playerList;
	private PartnerPlayerScript currentScript;
	/// <summary>
	/// Set once the real training succeeds; from then on CheckFooterTrainingButton stops changing
	/// the next button.
	/// </summary>
	private bool wasTrained;
	private WidgetCommonFooter footer;
	private WidgetCommonTitleBar widgetCommonTitleBar;
	private SkillsPentagon pentagon;
	private NormalDialog dialog;
	/// <summary>
	/// Mirrors the listVisible argument of the last EnableListOrInterface call; back and next
	/// branch on it.
	/// </summary>
	private bool isListMode;
	/// <summary>
	/// Snapshot of the checked players, taken when partner checking starts, so back can restore the
	/// selection that was there before editing.
	/// </summary>
	private List<Player> localCheckedPlayers = new List<Player>();
	/// <summary>
	/// Local copy of the proxy flag for the case where the scene opens straight on a trained
	/// player; back then leaves the scene instead of returning to selection.
	/// </summary>
	private bool showingTrainedPlayerImmediately;
	private List<PlayerListWindow.InfoPanelItems> panelItems = new List<PlayerListWindow.InfoPanelItems> { PlayerListWindow.InfoPanelItems.cost, PlayerListWindow.InfoPanelItems.levelUp, PlayerListWindow.InfoPanelItems.experience, };
	/// <summary>
	/// Reused buffer that is cleared and refilled each time players are greyed out in the list.
	/// </summary>
	private List<Player> playersToBeDisabled = new List<Player>();

	/// <summary>
	/// Keeps the next button's enabled state current: enabled when the proxy says training is
	/// affordable, or while the list is in checking mode, so partner choices can always be
	/// confirmed.
	/// </summary>
	private void CheckFooterTrainingButton()
	{
		if (footer == null || wasTrained)
		{
			return;
		}
		var hasTrainingPartners = SingletonMono<TrainingProxy>.instance.CanDoTraining() ||
		                          (isListMode && playerList.tapMode == PlayerListWindow.TapMode.CHECKING);
		footer.SetNextButtonState(hasTrainingPartners);
	}

	//-------------- Inits --------------

	protected override void InitScene()
	{
		// The scene's UI root is fetched once and used for the header and title bar created below.
		var uISceneForeground = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		Header.MenuHeader.ShowInGameObject(uISceneForeground, false);

		// While this is true, OnTrainingPlayerPressed skips its sound, because the scene calls it
		// itself during setup.
		isInitializing = true;

		MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");
		// The order matters: InitVisuals finds trainingInterface and creates the footer, which
		// InitPlayerList, InitPentagon and OnTrainingPlayerPressed all use.
		InitTrainingProxy();
		InitVisuals();
		InitPlayerList();
		widgetCommonTitleBar = WidgetCommonTitleBar.Create(uISceneForeground, "Icons_Training",
			SingletonMono<LocalizationProxy>.instance.GetKey("Training.TargetPlayer"));

		ShowDataPanel(false);
		InitPentagon();
		// Starts in trained-player selection, with the list in single-tap mode and base players
		// disabled.
		OnTrainingPlayerPressed();

		footer.SetNextButtonState(SingletonMono<TrainingProxy>.instance.CanDoTraining());
		// After returning from the result screen, the last trained player becomes the list's
		// touched item and the proxy flag is raised. The local showingTrainedPlayerImmediately
		// copy is only taken on the other branch.
		if (isSecondTraining())
		{
			PlayerListWindow.lastTouchedItem = SingletonMono<TrainingProxy>.instance.GetLastResult().trainedPlayer;
			SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately = true;
		}
		else
		{
			showingTrainedPlayerImmediately = SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately;
		}
		// This runs after the flag is settled, so the first visible mode is already decided by it.
		SetFirstVisualSetup();
		isInitializing = false;
	}

	private void SetFirstVisualSetup()
	{
		// Either case skips selection: the touched item becomes the trained player and the
		// interface is shown instead of the list.
		if (showingTrainedPlayerImmediately || isSecondTraining())
		{
			SetupTrainingInterface();
			EnableListOrInterface(false, true);
		}
		else
		{
			EnableListOrInterface(true, false);
		}
	}

	/// <summary>
	/// True only when the previous scene was TrainingResult and the proxy still holds that result.
	/// </summary>
	private bool isSecondTraining()
	{
		return SingletonMono<SceneManager>.instance.GetPrevSceneName() == SceneManager.SceneName.TrainingResult &&
		       SingletonMono<TrainingProxy>.instance.GetLastResult() != null;
	}

	private void InitPentagon()
	{
		pentagon = trainingInterface.pentagon;
		pentagon.Init();
	}

	private void InitTrainingProxy()
	{
		// Both replies from the proxy come back to this scene: completion goes to TrainingResult
		// and failure to TrainingFailed.
		SingletonMono<TrainingProxy>.instance.SetCompleteCallback(TrainingResult);
		SingletonMono<TrainingProxy>.instance.SetFailedCallback(TrainingFailed);
	}

	/// <summary>
	/// Looks up the config record by the player's id and builds the sprite name from the short name
	/// of its first position.
	/// </summary>
	private void UpdateTrainingText(Player player)
	{
		var configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
		var trainingPosition = SingletonMono<PlayerProxy>.instance.GetPositionShortName(configPlayer.position1);
		trainingInterface.playerPosition.spriteName = "PlayerPosition_" + trainingPosition;
	}

	private void InitPlayerList()
	{
		// The list is filled with all local players; the list window is a singleton reused as a
		// popup for this scene.
		PlayerListWindow.SetPlayersOnList(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true));
		playerList = SingletonMono<PlayerListWindow>.instance;
		playerList.showAsPopPup = true;
		playerList.InitVisuals(SingletonMono<SceneManager>.instance.GetNowSceneName());
		playerList.tapActionCallback = PlayerTapAction;
		// Counters start at zero TP and zero experience until partners are checked.
		playerList.SetMaxCheckablePlayers(MAX_TRAINABLE);
		playerList.SetTPValue(0);
		SetExperienceValue(0);

		playerList.tapMode = PlayerListWindow.TapMode.CHECKING;
		playerList.GetInfoHeader().gameObject.SetActive(true);
		playerList.ShowInfoLabels(panelItems, false);

		AddTapListenersInInterface();
		// Takes the initial snapshot of checked players for back to restore.
		localCheckedPlayers = new List<Player>(PlayerListWindow.playersChecked);
	}

	private void InitVisuals()
	{
		var uISceneForeground = SingletonMono<SceneManager>.instance.GetNowSceneUI();

		// Looks up the interface by child name under the scene UI; InitPentagon and most other
		// methods depend on this reference.
		trainingInterface = uISceneForeground.transform.Find("TrainingInterface").GetComponent<TrainingInterface>();

		WidgetCommonFooter.Options optionsFooter = new WidgetCommonFooter.Options();
		// Middle clears all checks, next either confirms partners or trains, and back depends on
		// the mode; all three are routed through the handlers below.
		optionsFooter.middleButtonPressed = OnMiddleButotonPressed;
		optionsFooter.middleButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Playerlist.Uncheck");
		optionsFooter.nextButtonPressed = OnExecuteButtonPressed;
		optionsFooter.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Training.Train");
		optionsFooter.backButtonPressed = OnBackButtonPressed;
		optionsFooter.backType = WidgetCommonFooter.BackType.Middle;
		optionsFooter.OffSendDisableOnClickAtNext = true;

		footer = WidgetCommonFooter.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(),
			optionsFooter);

		UpdateTitleLabels();
	}

	/// <summary>
	/// Refreshes the title, the level subtitle and the cost label. For a level 12 player whose
	/// rarity caps at 40 the subtitle reads "Lv. 12/40". A cost of 300 is shown negated as "-300".
	/// </summary>
	private void UpdateTitleLabels()
	{
		trainingInterface.title.text = SingletonMono<LocalizationProxy>.instance.GetKey("PlayerMenu.Training");
		var prevPlayer = SingletonMono<TrainingProxy>.instance.trainingPlayer;
		var prevLevelValue = trainedPlayerInventoryId < 0
			? "-"
			: prevPlayer
				  .level + "/" + SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(prevPlayer.rarity).maxLevel;
		trainingInterface.subtitle.text = "Lv. " + prevLevelValue;

		trainingInterface.requiredTP.text = (-SingletonMono<TrainingProxy>.instance.GetTrainingCost()).ToString();
	}

	private void SetCustomHeaderTextTo(string text)
	{
		widgetCommonTitleBar.SetText(text);
	}

	/// <summary>
	/// A real training marks the scene finished with TrainingResult as the next scene. A preview
	/// updates the pentagon and then the footer button.
	/// </summary>
	private void TrainingResult(HttpCommand command, BaseDto result)
	{
		switch (command)
		{
			case HttpCommand.player_training:
				wasTrained = true;
				nextSceneName = SceneManager.SceneName.TrainingResult;
				isFinish = true;
				break;
			case HttpCommand.player_training_preview:
				UpdatePentagonValuesForPreview((result as PlayerTrainingOutDto).trainedPlayer.parameters);
				CheckFooterTrainingButton();
				break;
		}
	}


	/// <summary>
	/// On failure the next button is only re-enabled if the proxy still reports that training is
	/// affordable.
	/// </summary>
	private void TrainingFailed(BaseDto dto)
	{
		footer.SetNextButtonState(SingletonMono<TrainingProxy>.instance.CanDoTraining());
	}

	/// <summary>
	/// Draws the current stats against the previewed ones in the bonus colour. If TP is short while
	/// partners are selected, the shortfall dialog opens right away.
	/// </summary>
	private void UpdatePentagonValuesForPreview(PlayerStats playerPreview)
	{
		pentagon.PentagonColor2 = pentagon.BonusColor;
		pentagon.SetParametersCompare(SingletonMono<TrainingProxy>.instance.trainingPlayer.parameters, playerPreview, true);

		if (!SingletonMono<TrainingProxy>.instance.CanDoTraining()
			&& SingletonMono<TrainingProxy>.instance.GetTrainingPartners().Count > 0)
		{
			ShowNotEnoughTPDialog(SingletonMono<TrainingProxy>.instance.GetTrainingCost().ToString());
		}
	}

	/// <summary>
	/// Called with false during init, so the data panel stays hidden until SetTrainedPlayer shows
	/// it.
	/// </summary>
	private void ShowDataPanel(bool show)
	{
		trainingInterface.dataPanel.SetActive(show);
		UpdateTitleLabels();
	}

	// ------------ Tap callbacks 
	private delegate void CallbackBtn();

	private delegate void CallbackPartner(int partnerIndex);

	/// <summary>
	/// Tapping the big player slot reopens trained-player selection; each partner slot gets its
	/// index and a callback that opens partner checking.
	/// </summary>
	private void AddTapListenersInInterface()
	{
		AddTapListenerTo(trainingInterface.transform.Find("TrainingPlayer").gameObject, OnTrainingPlayerPressed);
		for (int i = 0; i < trainingInterface.partnerPlayers.Count; i++)
		{
			var script = trainingInterface.partnerPlayers[i];
			if (script == null)
			{
				continue;
			}

			script.SetPlayerCallback(OnPartnerTapped);
			script.SetPlayerIndex(i);
			partnerScripts.Add(script);
		}
	}

	private void OnButtonListCallback()
	{
		SetListToChecking();
	}

	/// <summary>
	/// Opens the list in checking mode and remembers which slot was tapped. A later tap in checking
	/// mode clears that memory again.
	/// </summary>
	private void OnPartnerTapped(GameObject go, int partnerIndex)
	{
		SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Decide);
		SetListToChecking();
		EnableListOrInterface(true, false);
		currentScript = go.GetComponent<PartnerPlayerScript>();
	}

	/// <summary>
	/// Returns to choosing the trained player. The list goes to single-tap mode, is refreshed with
	/// all local players, and the players the proxy marks as base-ineligible are greyed out.
	/// </summary>
	private void OnTrainingPlayerPressed()
	{
		if (!isInitializing)
		{
			SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Back);
		}
		playerList.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;
		EnableListOrInterface(true, false);
		playersToBeDisabled.Clear();
		playersToBeDisabled.AddRange(SingletonMono<TrainingProxy>.instance.BasePlayersToBeDisabled());
		playerList.RefreshPlayerIconsWithPlayersList(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true));
		playerList.DisablePlayers(playersToBeDisabled);
		playerList.ShowInfoLabels(panelItems, false);
		// Selection mode hides the task icon; checking mode turns it and the same-name icon on.
		playerList.IconSetup = new PlayerItemSpecialIconSetup{ 
			isNew = true, 
			isStatusInTeam = true, 
			isStatusChallenge = true, 
			hasKadai = false, 
			isStatusTrain = true, 
			boostStatus = PlayerItemEnums.BoostStatus.ENABLED };
	}

	/// <summary>
	/// Snapshots the current checks first, then switches the list to checking, shows the info
	/// labels and greys out players that may not be picked.
	/// </summary>
	private void SetListToChecking()
	{
		localCheckedPlayers = new List<Player>(PlayerListWindow.playersChecked);
		SetListTappingMode(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true),
			PlayerListWindow.TapMode.CHECKING);
		playerList.ShowInfoLabels(panelItems, true);
		CheckCheckedAndDisabledPlayers();
		playerList.IconSetup = new PlayerItemSpecialIconSetup {
			isNew = true,
			isStatusInTeam = true,
			isStatusChallenge = true,
			hasKadai = true,
			isStatusTrain = true,
			isSameName = true,
			boostStatus = PlayerItemEnums.BoostStatus.ENABLED };
	}

	/// <summary>
	/// Copies the snapshot into an array and makes it the list's checked set again; back in
	/// checking mode uses this to undo edits.
	/// </summary>
	private void SetCachedCheckedPlayersOnList()
	{
		var tmp = new Player[localCheckedPlayers.Count];
		localCheckedPlayers.CopyTo(tmp);
		PlayerListWindow.SetCheckedPlayers(tmp);
	}

	private void SetListTappingMode(Player[] players, PlayerListWindow.TapMode mode)
	{
		playerList.tapMode = mode;
		playerList.RefreshPlayerIconsWithPlayersList(players);
	}

	/// <summary>
	/// Attaches the callback to the object's UIEventTrigger release event; the object must already
	/// carry that component.
	/// </summary>
	private void AddTapListenerTo(GameObject go, EventDelegate.Callback callback)
	{
		EventDelegate eventDelegate = new EventDelegate(callback);
		go.GetComponent<UIEventTrigger>().onRelease.Add(eventDelegate);
	}

	/// <summary>
	/// Called by the list after a tap. Single tap picks the trained player. Checking rebuilds the
	/// partner slots, the disabled players and the level preview. For example, 500 acquirable
	/// experience on a player at 1200 shows the level at 1200 against the level at 1700. TP and
	/// experience counters refresh in both cases.
	/// </summary>
	private void PlayerTapAction(PlayerListWindow.TapMode mode)
	{
		switch (mode)
		{
			case PlayerListWindow.TapMode.SINGLE_TAP:
				SetupTrainingInterface();
				break;
			case PlayerListWindow.TapMode.CHECKING:
				currentScript = null;
				SetPartnersOnPosition();
				CheckCheckedAndDisabledPlayers();
				int experience = SingletonMono<TrainingProxy>.instance.GetTotalAcquirableExperience();
				int fromLevel = SingletonMono<TrainingProxy>.instance.GetLevelForExperienceAndRarity(
					SingletonMono<TrainingProxy>.instance.trainingPlayer.rarity,
					SingletonMono<TrainingProxy>.instance.trainingPlayer.experience);
				int toLevel = SingletonMono<TrainingProxy>.instance.GetLevelForExperienceAndRarity(
					SingletonMono<TrainingProxy>.instance.trainingPlayer.rarity,
					SingletonMono<TrainingProxy>.instance.trainingPlayer.experience + experience);
				SetLevelUpText(fromLevel, toLevel);
				break;
		}

		// The second argument flags the TP label whenever there is a non-zero cost.
		playerList.SetTPValue(SingletonMono<TrainingProxy>.instance.GetTrainingCost(), SingletonMono<TrainingProxy>.instance.GetTrainingCost() > 0);
		SetExperienceValue(SingletonMono<TrainingProxy>.instance.GetTotalAcquirableExperience());
		UpdateTitleLabels();
	}

	private void SetExperienceValue(int value)
	{
		trainingInterface.experience.text = value.ToString();
		playerList.SetExperienceValue(value);
	}

	/// <summary>
	/// After a trained player is picked, the list is put into checking mode with only players
	/// outside decks, ready for partner choice. The interface is shown at once unless the proxy
	/// flag is up, in which case IsFinishInitScene shows it.
	/// </summary>
	private void SetupTrainingInterface()
	{
		playerList.tapMode = PlayerListWindow.TapMode.CHECKING;
		playerList.RefreshPlayerIconsWithPlayersList(SingletonMono<PlayerProxy>.instance.GetLocalPlayersNotInDecks(true));
		SetTrainedPlayer();
		if (!SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately)
		{
			EnableListOrInterface(false, true);
		}
	}

	/// <summary>
	/// Puts the list's last touched player into the tapped slot. When every slot script already has
	/// a checked player, that slot's entry and icon are replaced in place; otherwise the player is
	/// appended if not already checked and all slots are rebuilt.
	/// </summary>
	private void SetPartnerOnly()
	{
		var partnerIndex = currentScript.GetPlayerIndex();
		if (partnerScripts.Count == PlayerListWindow.playersChecked.Count)
		{
			PlayerListWindow.playersChecked[partnerIndex] = PlayerListWindow.lastTouchedItem;
			UnityEngine.Object.DestroyImmediate(trainingPartners[partnerIndex].gameObject);
			partnerScripts[Math.Max(trainingPartners.Count - 1, 0)].gameObject.GetComponent<UITexture>().enabled = true;
			trainingPartners[partnerIndex] = PlayerItem.Create(currentScript.gameObject, PlayerListWindow.lastTouchedItem);
			trainingPartners[partnerIndex].IconSetup = new PlayerItemSpecialIconSetup{boostStatus = PlayerItemEnums.BoostStatus.ENABLED};
		}
		else
		{
			if (!PlayerListWindow.playersChecked.Contains(PlayerListWindow.lastTouchedItem))
			{
				PlayerListWindow.playersChecked.Add(PlayerListWindow.lastTouchedItem);
			}

			SetPartnersOnPosition();
		}
	}

	/// <summary>
	/// Re-picking the same inventory id returns at once and keeps the partners. A different player
	/// clears the partner icons, the checked list and the proxy before becoming the trained player.
	/// </summary>
	private void SetTrainedPlayer()
	{
		if (trainedPlayerInventoryId != PlayerListWindow.lastTouchedItem.inventoryId)
		{
			ClearPartnersList();
			PlayerListWindow.playersChecked.Clear();
			SingletonMono<TrainingProxy>.instance.CleanProxy();
		}
		else
		{
			return;
		}

		trainedPlayerInventoryId = PlayerListWindow.lastTouchedItem.inventoryId;
		SingletonMono<TrainingProxy>.instance.SetTrainingPlayer(trainedPlayerInventoryId);
		if (PlayerListWindow.playersChecked.Contains(PlayerListWindow.lastTouchedItem))
		{
			PlayerListWindow.playersChecked.Remove(PlayerListWindow.lastTouchedItem);
			SetPartnersOnPosition();
		}

		var playerTransform = trainingInterface.transform.Find("TrainingPlayer").gameObject.transform;
		// The previous big icon is despawned before spawning the new one in the same slot, so only
		// one is shown.
		if (currentTrainedPlayer != null)
		{
			currentTrainedPlayer.Despawn();
		}

		// Spawned at 0.7 scale. Its load callback clears the proxy's show-immediately flag, which
		// lets IsFinishInitScene complete.
		currentTrainedPlayer = PlayerItemBig.Spawn(playerTransform.gameObject, PlayerListWindow.lastTouchedItem,
			false, new Vector2(0.7f, 0.7f), OnPlayerLoadComplete);
		currentTrainedPlayer.gameObject.AddComponent<UIEventTrigger>();
		currentTrainedPlayer.AddTapCallback(OnTrainingPlayerPressed);
		ShowDataPanel(true);
		UpdateTrainingText(currentTrainedPlayer.player);

		// The pentagon is only filled when both stat levels are present; otherwise it keeps its
		// previous values.
		if (PlayerListWindow.lastTouchedItem.parameters != null &&
		    PlayerListWindow.lastTouchedItem.parameters.parameters != null)
		{
			pentagon.SetParameters(PlayerListWindow.lastTouchedItem.parameters);
		}

		// No partners yet, so the preview shows no gain, for example "7 ▶ 7".
		SetLevelUpText(PlayerListWindow.lastTouchedItem.level, PlayerListWindow.lastTouchedItem.level);
	}

	/// <summary>
	/// Formats the gain as "from ▶ to", for example "5 ▶ 8", and gives the same numbers to the list
	/// header.
	/// </summary>
	private void SetLevelUpText(int from, int to)
	{
		string levelUpText = from + " ▶ " + to;
		trainingInterface.level.text = levelUpText;
		playerList.SetLevelUpText(from, to);
	}

	/// <summary>
	/// Init counts as done only once the list's icons are loaded. While the show-immediately flag
	/// is up, it keeps returning false and forces the interface visible until the big player icon
	/// finishes loading.
	/// </summary>
	protected override bool IsFinishInitScene()
	{
		var isLoaded = playerList != null && playerList.isPlayerItemsLoaded;
		if (isLoaded && SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately)
		{
			EnableListOrInterface(false, true);
		}
		return isLoaded && !SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately;
	}

	private void OnPlayerLoadComplete(PlayerItemBig loadedItem)
	{
		SingletonMono<TrainingProxy>.instance.ShowTrainedPlayerImmediately = false;
	}

	/// <summary>
	/// Destroys every partner icon, empties the list and shows the empty slot art again.
	/// </summary>
	void ClearPartnersList()
	{
		trainingPartners.ForEach((playerItem) => UnityEngine.Object.Destroy(playerItem.gameObject));
		trainingPartners.Clear();
		SetEmptyPartnersVisible(true);
	}

	/// <summary>
	/// Slots are looked up by name, Partner1 to Partner10; each needs a UISprite and a Label child.
	/// </summary>
	void SetEmptyPartnersVisible(bool visible)
	{
		var interfacePartners = trainingInterface.partnersPanel.transform;
		for (int i = 1; i < 11; i++)
		{
			interfacePartners.FindChild("Partner" + i).gameObject.GetComponent<UISprite>().enabled = visible;
			interfacePartners.FindChild("Partner" + i).gameObject.transform.FindChild("Label").gameObject.SetActive(visible);
		}
	}
	/// <summary>
	/// Rebuilds the slots from the list's checked players: the i-th checked player goes into slot
	/// Partner(i+1), its empty art is hidden, and the partner inventory ids are sent to the proxy
	/// in the same order.
	/// </summary>
	void SetPartnersOnPosition()
	{
		var interfacePartners = trainingInterface.partnersPanel.transform;
		ClearPartnersList();

		bool hasHighRarity = false;

		for (int i = 0; i < PlayerListWindow.playersChecked.Count; i++)
		{
			var playerSelected = PlayerListWindow.playersChecked[i];
			var partnerPlayerSlot = interfacePartners.FindChild("Partner" + (i + 1));
			var rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(playerSelected.rarity);
			var partnerItem = PlayerItem.Create(partnerPlayerSlot.gameObject, playerSelected);
			partnerItem.SetPlayer(playerSelected);
			partnerItem.SetTapMode(PlayerListWindow.TapMode.SINGLE_TAP);
			// Marks partners that share the trained player's config id.
			partnerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.SameNamePlayer, IsSamePlayer(playerSelected));
			partnerItem.AddTapCallback(TapCallbackItem); 
			partnerItem.IconSetup = new PlayerItemSpecialIconSetup{boostStatus = PlayerItemEnums.BoostStatus.ENABLED};
			trainingPartners.Add(partnerItem);
			partnerPlayerSlot.gameObject.GetComponent<UISprite>().enabled = false;
			partnerPlayerSlot.transform.FindChild("Label").gameObject.SetActive(false);

			if (!hasHighRarity && rarity.stars >= PlayerProxy.WARNING_RARITY_LEVEL)
			{
				hasHighRarity = true;
			}
		}
		
		SingletonMono<TrainingProxy>.instance.SetTrainingPartners(GetPlayerItemsInventoryIds(trainingPartners));
	}

	/// <summary>
	/// Without a trained player in the proxy (id -1) no partner counts as the same player.
	/// </summary>
	private bool IsSamePlayer(Player player)
	{
		if (SingletonMono<TrainingProxy>.instance.TrainedPlayerInventoryId > -1)
		{
			return SingletonMono<TrainingProxy>.instance.trainingPlayer.id == player.id;
		}

		return false;
	}

	void TapCallbackItem(BasePlayerItem playerItem, PlayerListWindow.TapMode tappingAction)
	{
		SetListToChecking();
		EnableListOrInterface(true, false);
	}

	/// <summary>
	/// Applies the greying rules to every local player. Once the maximum is reached, every
	/// unchecked player is disabled. Below the maximum, only unchecked players in a local deck are
	/// disabled. Challenge players are always disabled, checked or not, and the trained player is
	/// always added last.
	/// </summary>
	void CheckCheckedAndDisabledPlayers()
	{
		var localPlayers = SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true);
		playersToBeDisabled.Clear();
		var checkedPlayers = playerList.GetInventoriesFromCheckedPlayers();
		for (int i = 0; i < localPlayers.Length; i++)
		{
			bool shouldBeDisabled = !checkedPlayers.Contains(localPlayers[i].inventoryId) &&
			                        SingletonMono<PlayerProxy>.instance.IsPlayerInLocalDeck(localPlayers[i]);
			shouldBeDisabled = playerList.IsMaxSelectableReached()
				? !checkedPlayers.Contains(localPlayers[i].inventoryId)
				: shouldBeDisabled;
			shouldBeDisabled = SingletonMono<ChallengeProxy>.instance.IsChallengePlayer(localPlayers[i].inventoryId) || shouldBeDisabled;
			if (shouldBeDisabled)
			{
				playersToBeDisabled.Add(localPlayers[i]);
			}
		}

		playersToBeDisabled.Add(SingletonMono<TrainingProxy>.instance.trainingPlayer);
		playerList.DisablePlayers(playersToBeDisabled);
	}

	/// <summary>
	/// Reparents the item and resets it to unit scale at the parent's origin.
	/// </summary>
	private void AddItemToVisual(Transform parent, PlayerItem item)
	{
		item.gameObject.transform.parent = parent;
		item.gameObject.transform.localScale = Vector3.one;
		item.gameObject.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Resolves a child path under the current scene UI and returns its GameObject.
	/// </summary>
	private GameObject getButtonAt(string objectPath)
	{
		return SingletonMono<SceneManager>.instance.GetNowSceneUI().transform.FindChild(objectPath).gameObject;
	}

	/// <summary>
	/// In list mode this confirms the partner choice and returns to the interface. With no partners
	/// the pentagon falls back to the trained player's own stats; otherwise TrainPlayer(true) is
	/// requested. In interface mode, training starts only after the TP check and the rarity check.
	/// </summary>
	private void OnExecuteButtonPressed(object param)
	{
		if (isListMode)
		{
			EnableListOrInterface(false, true);
			if (SingletonMono<TrainingProxy>.instance.GetTrainingPartners().Count <= 0)
			{
				pentagon.SetParameters(SingletonMono<TrainingProxy>.instance.trainingPlayer.parameters);
			}
			else
			{
				SingletonMono<TrainingProxy>.instance.TrainPlayer(true);
			}
		}
		else
		{
			if (SingletonMono<TrainingProxy>.instance.CanDoTraining())
			{
				CheckRaritiesInPlayers();
			}
			else
			{
				ShowNotEnoughTPDialog(SingletonMono<TrainingProxy>.instance.GetTrainingCost().ToString());
			}
		}
	}

	/// <summary>
	/// Opens a one-button dialog with the given body text whose OK button closes it through the
	/// stored reference.
	/// </summary>
	private void ShowDialog(string text)
	{
		var initParam = NormalDialog.InitParam.Create(DialogBase.ButtonType.One, DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Training.CantDoTraining"),
			text,
			string.Empty, SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"), string.Empty,
			OnOkButtonPressed);
		dialog = NormalDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), initParam);
	}

	private void OnOkButtonPressed(object param)
	{
		dialog.Close();
	}

	/// <summary>
	/// Collects the inventory ids in item order; an empty list gives an empty result.
	/// </summary>
	private List<int> GetPlayerItemsInventoryIds(List<PlayerItem> items)
	{
		List<int> trainingIds = new List<int>();
		items.ForEach((playerItem) =>
		{
			trainingIds.Add(playerItem.player.inventoryId);
		});
		return trainingIds;
	}

	private void OnMiddleButotonPressed(object param)
	{
		playerList.UncheckAllPlayers();
	}

	/// <summary>
	/// In checking mode the snapshot is restored and the interface returns, so partner edits are
	/// dropped. In list selection mode the scene exits, to the player list after a second training
	/// and otherwise to the previous scene. In the interface it exits when it opened straight on a
	/// player; otherwise it resets to trained-player selection.
	/// </summary>
	void OnBackButtonPressed(object param)
	{
		if (isListMode)
		{
			if (playerList.tapMode == PlayerListWindow.TapMode.CHECKING)
			{
				SetCachedCheckedPlayersOnList();
				SetPartnersOnPosition();
				EnableListOrInterface(false, true);
				localCheckedPlayers.Clear();
				UpdateTitleLabels();
			}
			else
			{
				nextSceneName = isSecondTraining()
					? SceneManager.SceneName.PlayerList
					: SingletonMono<SceneManager>.instance.PeekLastScene();
				SingletonMono<TrainingProxy>.instance.CleanProxy();
				isFinish = true;
			}
		}
		else
		{
			if (showingTrainedPlayerImmediately)
			{
				PlayerListWindow.SetPlayersOnList(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true));
				SingletonMono<TrainingProxy>.instance.CleanProxy();
				nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene();
				isFinish = true;
			}
			else
			{
				// Resetting the id makes the next pick go through SetTrainedPlayer's full reset
				// even if the same player is chosen again.
				trainedPlayerInventoryId = -1;
				SingletonMono<TrainingProxy>.instance.CleanProxy();
				OnTrainingPlayerPressed();
				EnableListOrInterface(true, false);
				playerList.UncheckAllPlayers();
			}
		}
	}

	//-------------- Inherit Methods 

	protected override bool UpdateScene(){

		return isFinish;
	}

	/// <summary>
	/// The next scene is whatever TrainingResult or back set before isFinish became true.
	/// </summary>
	protected override void FinishScene(){
		MenuBG.instance.Hide(true);
		MenuFlow.NextPageName = MenuFlow.PageName.HomeTop;
		SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
	}

	/// <summary>
	/// Central mode switch. The uncheck button only appears in list mode once a trained player
	/// exists. Next appears in partner checking or in the interface, labelled Go or Train. The
	/// header is chosen by mode, and the interface title overrides the others.
	/// </summary>
	public void EnableListOrInterface(bool listVisible, bool interfaceVisible)
	{
		isListMode = listVisible;
		trainingInterface.gameObject.SetActive(interfaceVisible);
		playerList.gameObject.SetActive(listVisible);

		var playerTrainingPresent = SingletonMono<TrainingProxy>.instance.trainingPlayer != null && isListMode;
		var pressNextButton = (isListMode && playerList.tapMode == PlayerListWindow.TapMode.CHECKING) || !isListMode;

		footer.SetMiddleButtonActive(playerTrainingPresent);
		footer.SetNextButtonActive(pressNextButton);

		if (pressNextButton)
		{
			footer.SetNextButtonText(
				SingletonMono<LocalizationProxy>.instance.GetKey(isListMode ? "Footer.GoButton" : "Training.Train"));
			CheckFooterTrainingButton();

			if (isListMode)
			{
				SetCustomHeaderTextTo(
					SingletonMono<LocalizationProxy>.instance.GetKey("Training.PartnerSelect"));
			}
		}
		else
		{
			SetCustomHeaderTextTo(
				SingletonMono<LocalizationProxy>.instance.GetKey("Training.TargetPlayer"));
		}

		if (interfaceVisible)
		{
			SetCustomHeaderTextTo(
				SingletonMono<LocalizationProxy>.instance.GetKey("Training.Confirm.Title"));
		}

		// Showing the list before any trained player exists clears the local show-immediately
		// copy, so back no longer exits the scene from the interface.
		if (listVisible && !playerTrainingPresent)
		{
			showingTrainedPlayerImmediately = false;
		}

		playerList.GetWidgetCommonFilter().CloseOpenedList();
	}

	/// <summary>
	/// If any partner is high-rarity or a high-rarity task player, confirmation is asked first.
	/// Otherwise training is sent and the next button is disabled to stop repeat sends.
	/// </summary>
	void CheckRaritiesInPlayers()
	{
		var uISceneForeground = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		if (SingletonMono<TrainingProxy>.instance.HasHighRarityKadaiPartners() ||
			SingletonMono<TrainingProxy>.instance.HasHighRarityPartners())
		{
			ShowTrainingConfirmationDialog(
				uISceneForeground,
				SingletonMono<TrainingProxy>.instance.HasHighRarityPartners(),
				SingletonMono<TrainingProxy>.instance.HasHighRarityKadaiPartners(),
				OnDialogButtonPressed);
		}
		else
		{
			SingletonMono<TrainingProxy>.instance.TrainPlayer(false);
			footer.SetNextButtonState(false);
		}
	}

	/// <summary>
	/// Both dialog buttons share this callback and pass their position as an int. Right is the Yes
	/// button and trains; Left is No and only closes the dialog.
	/// </summary>
	private void OnDialogButtonPressed(object param)
	{
		DialogBase.ButtonPosition buttonPosition = (DialogBase.ButtonPosition)(int) param;

		switch (buttonPosition)
		{
			case DialogBase.ButtonPosition.Right:
				DialogBase.CurrentClose();
				SingletonMono<TrainingProxy>.instance.TrainPlayer(false);
				footer.SetNextButtonState(false);
				break;
			case DialogBase.ButtonPosition.Left:
				DialogBase.CurrentClose();
				break;
		}
	}

	/// <summary>
	/// Picks the warning text from the two flags, with the combined text when both are set; if
	/// neither is set the body stays empty. Both buttons receive the same callback.
	/// </summary>
	public static void ShowTrainingConfirmationDialog(GameObject parent, bool hasHighRarity, bool hasHighKadai,
		SimpleButtonBase.buttonCallBack callback)
	{
		string text = string.Empty;
		if (hasHighKadai && hasHighRarity)
		{
			text = SingletonMono<LocalizationProxy>.instance.GetKey("Training.HasKadaisAndRarities",
				PlayerProxy.WARNING_RARITY_LEVEL.ToString());
		}
		else if (hasHighKadai)
		{
			text = SingletonMono<LocalizationProxy>.instance.GetKey("Training.HasKadais",
				EvolutionProxy.WARNING_KADAI_RARITY_LEVEL.ToString());
		}
		else if (hasHighRarity)
		{
			text = SingletonMono<LocalizationProxy>.instance.GetKey("Training.HasRarities",
				PlayerProxy.WARNING_RARITY_LEVEL.ToString());
		}
		var initParam = DialogYesNo.InitParam.Create(DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Training.AttentionDialog.Title"),
			text,
			callback,
			callback);
		initParam.buttonLeft = SingletonMono<LocalizationProxy>.instance.GetKey("Common.No");
		initParam.buttonRight = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes");
		DialogYesNo.Create(parent, initParam);
	}

	/// <summary>
	/// The body is filled from the cost type name, the required cost, the name again and the user's
	/// current training points.
	/// </summary>
	public static void ShowNotEnoughTPDialog(string costValue)
	{
		var costName = SingletonMono<ShopProxy>.instance.GetCostTypeString(ConfigCostType.PT);
		var initParam = DialogOk.InitParam.Create(DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Training.NotEnoughTrainingPoints"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Training.FailedNotEnoughTP",
				costName,
				costValue,
				costName,
				SingletonMono<UserProxy>.instance.GetLocalTrainingPoints().ToString()),
			(object param) =>
			{
				DialogBase.CurrentClose();
			});
		DialogOk.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), initParam);
	}
}
