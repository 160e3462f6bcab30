/*
 * Builds and runs a team-deck editing screen in NGUI. It spawns one formation page per deck, fills
 * each page with flat player items, and lets the user page between decks, switch formations, drag
 * players between pitch, bench and a reserve list, make in-match substitutions, and submit or
 * discard changes. Init builds the pages (CreateDecks), selects the starting deck
 * (ToggleActiveDeck) and spawns every deck's items (LoadPlayers). It then starts a coroutine that
 * flattens textures, reveals the items, builds the reserve list and finally sets IsWidgetLoaded.
 * The current deck is shared state: currentDeck, currentDeckTab, currentDeckTransform and the
 * playersInvIdToPositions and substitutesByInvId views must change together. Most handlers find
 * players among the children of currentDeckTransform. Drag, swap and tap callbacks from the player
 * items edit those collections, rebuild icons and report to the caller through the Options
 * delegates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Menu;
using Torravan;
using NorroLin;
using FOX3api;

/// <summary>
/// Implements ISpawnable so the pool can call Despawn; a pooled instance is Init'd again on each
/// Spawn, which is why Init and ResetWidgets reset the mode flags they depend on.
/// </summary>
public class WidgetTeamDeck : MonoBehaviour, ISpawnable
{
	/// <summary>
	/// Number of bench slots; the FormationSubs prefab supplies Sub1 to Sub7, and the
	/// formation-change and show/hide loops walk exactly these seven names.
	/// </summary>
	private const int NUM_SUBS = 7;
	/// <summary>
	/// Duration of the vertical slide of the subs area and formation widget, and the delay before
	/// ShowHideBottonPlayers restores the bench slots.
	/// </summary>
	private const float FOOTER_ANIMATE_TIME = 0.25f;
	/// <summary>
	/// Duration of each main player's tween to its new spot after a formation change, and the
	/// lockout before another formation may be picked.
	/// </summary>
	private const float FORMATION_ANIMATE_TIME = 0.5f;
	/// <summary>
	/// Delay before drag-drop is re-enabled after the reserve button, and before tutorial progress
	/// after the list callback.
	/// </summary>
	private const float RESERVE_APPEAR_TIME = 0.3f;
	/// <summary>
	/// Delay after a drag begins before the comparison header appears; FindComparePlayer also uses
	/// this value as its hit box width.
	/// </summary>
	private const float DRAG_PROCESS_TIME = 0.15f;
	private const float DECK_SWIPE_ANIMATE_TIME = 0.3f;
	/// <summary>
	/// Pager Y while the decks are shown; PAGER_OUT_POSITION (-1382) pushes the pager off screen
	/// during formation mode.
	/// </summary>
	private const float PAGER_IN_POSITION = -382f;
	private const float PAGER_OUT_POSITION = PAGER_IN_POSITION-1000;
	/// <summary>
	/// Delay before the dragged item is resized after a drop; FindComparePlayer also uses it as its
	/// hit box height.
	/// </summary>
	private const float RESIZE_DRAG_DELAY_TIME = 0.2f;
	
	[SerializeField] private Transform teamWindow;
	[SerializeField] private Transform subsArea;
	[SerializeField] private GameObject empty;
	[SerializeField] private GameObject buttonFormation;
	[SerializeField] private GameObject buttonLeft;
	[SerializeField] private GameObject buttonRight;
	[SerializeField] private GameObject subInfoDisplay;
	[SerializeField] public WidgetDeckHeader widgetDeckHeader;
	[SerializeField] public WidgetCommonFooter widgetCommonFooter;
	[SerializeField] public GameObject noticeTextGO;
	[SerializeField] private GameObject buttonAuto;
	[SerializeField] private UIWidget subInfoArea;
	[SerializeField] private Transform acquiredExperience;
	[SerializeField] private UILabel acquiredExperienceLabel;
		
	public delegate void ButtonPressed(object param);
	public delegate void OnWidgetLoaded();
	public delegate void PlayerButtonPressed(Player player);

	/// <summary>
	/// Caller-supplied configuration. decks must be keyed 1..N by deck id, because every loop reads
	/// decks[i + 1]. playersByInventoryId must hold every inventory id found in any deck's mains or
	/// bench, or the dictionary lookups in AddPlayerItemsToLoad and SpawnPlayerItemFlatsInDeck
	/// throw.
	/// </summary>
	public struct Options
	{
		public Dictionary<int, Deck> decks;
		public Dictionary<int, Player> playersByInventoryId;
		public ButtonPressed backButtonPressed;
		public ButtonPressed nextButtonPressed;
		public ButtonPressed autoButtonPressed;
		public PlayerButtonPressed trainingButtonPressed;
		public PlayerItemDragDrop.DragDelegate DragEventDelegate;

		/// <summary>
		/// Turns on drag-drop, the formation and auto buttons and the reserve list; when false, the
		/// items are view-only.
		/// </summary>
		public bool isEditable;
		public bool isDeckSelectable;
		/// <summary>
		/// In-match mode: hides the auto button and reserve list, shows the remaining
		/// substitutions, and routes bench changes through MatchSummaryProxy.
		/// </summary>
		public bool isSubstituteMode;
		public Dictionary<int, PlayerIconExtensionData> matchResultPlayerData;
		public WidgetCommonFooter.ButtonPressed middleButtonPressed;
		public string backButtonLabel;
		public string middleButtonLabel;
		public string nextButtonLabel;
		public string noticeText;
		
		/// <summary>
		/// 1-based deck id; zero or a negative value means deck 1.
		/// </summary>
		public int startDeckId;
		public PlayerItemEnums.BackgroundTypes backgroundType;
		public string clubName;
		public bool isHideBonusEffects;
		public bool isDisableFormationButton;
		public bool isShowAcquiredExperience;
		public int acquiredExperience;
		public PlayerItemFlatTextures playerItemFlatTextures;
	}
	
	public UIWidget SubInfoArea
	{
		get { return subInfoArea; }
	}

	public Dictionary<int, Deck> Decks
	{
		get { return decks; }
	}

	public bool IsWidgetLoaded
	{
		get { return isWidgetLoaded; }
	}
		
	/// <summary>
	/// to parent this parent to a NGUI object, be sure to call NGUITools.SetLayer() on the parent, in additional to NGUITools.SetLayer on this object
	/// </summary>
	public static WidgetTeamDeck Create(GameObject parent, Options options)
	{
		ProfilerUtility.BeginSample("WidgetTeamDeck.Create");
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/WidgetTeamDeck.prefab");
		// AddChild instantiates the prefab under parent; Init must run before the widget is used,
		// since it sets every working field.
		GameObject go = NGUITools.AddChild(parent, prefab);

		WidgetTeamDeck widgetTeamDeck = go.GetComponent<WidgetTeamDeck>();
		widgetTeamDeck.Init(options);
		ProfilerUtility.EndSample();
		return widgetTeamDeck;
	}

	/// <summary>
	/// to parent this to ScreenUIRoot, simply pass GameObject.Find("ScreenUIRoot/MenuUIPool")
	/// </summary>
	public static WidgetTeamDeck Spawn(Transform parent, Options options)
	{
		ProfilerUtility.BeginSample("WidgetTeamDeck.Spawn");

		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/WidgetTeamDeck.prefab");
		// Taken from MainUIPool; Despawn returns the widget to the same pool, and a later Spawn
		// reuses the instance and runs Init again.
		Transform spawnedTransform = SpawnPoolUtility.SpawnUI("MainUIPool", prefab, parent);
		WidgetTeamDeck widgetTeamDeck = spawnedTransform.GetComponent<WidgetTeamDeck>();
		widgetTeamDeck.Init(options);
		ProfilerUtility.EndSample();
		return widgetTeamDeck;
	}

	/// <summary>
	/// Returns the widget to the pool, restores subsArea and the mode flags, and destroys the
	/// per-use children (formation widget, player list and reserve button). The next Init then
	/// builds fresh ones, since CreatePlayerList only creates a list when playerListButton is null.
	/// </summary>
	void ISpawnable.Despawn()
	{
		SpawnPoolUtility.DespawnUI("MainUIPool", transform);
		ResetWidgets();
		Torravan.GameObjectHelper.SafeDestroyComponentObject(this.widgetTeamFormation);
		
		if(scenePlayerList != null)
		{
			Torravan.GameObjectHelper.SafeDestroyImmediate(scenePlayerList.gameObject);
		}
		
		Torravan.GameObjectHelper.SafeDestroyComponentObject(this.playerListButton);
	}
	
	/// <summary>
	/// Undoes formation mode's 500-unit slide by putting subsArea back at the position Init
	/// captured.
	/// </summary>
	private void ResetWidgets()
	{
		subsArea.localPosition = this.subsAreaPosition;
		isFormationMode = false;
		isDeckStatsReset = false;
	}
	 
	public void Init(Options options)
	{
		// Captured before ResetWidgets writes it back; on a reused pool instance this is the
		// position Despawn already restored.
		this.subsAreaPosition = subsArea.localPosition;
		
		// Uses the caller's flattened texture set, or falls back to the shared team-deck set from
		// Resident.
		m_playerItemFlatTextures = options.playerItemFlatTextures;
		if (m_playerItemFlatTextures == null)
		{
			m_playerItemFlatTextures =  Torravan.SingletonMono<Resident>.instance.GetPlayerItemFlatTextures(Resident.PlayerItemFlatTexturesType.TEAM_DECK);
		}
		DebugUtils.Assert (null != m_playerItemFlatTextures);
		
		ResetWidgets();
		isWidgetLoaded = false;
		isReserveRefreshed = false;
		gameObject.name = "WidgetTeamDeck";
		this.options = options;
		// All edits go to the dictionary that CloneDecks returns; this class never writes
		// options.decks.
		this.decks = DeckProxy.instance.CloneDecks(options.decks);
		this.playersByInventoryId = options.playersByInventoryId;
		
		// currentDeckTab is set one below the starting deck because ToggleActiveDeck(true) below
		// adds one. For example, startDeckId 3 gives 2 here and 3 after the toggle, and
		// startDeckId 0 gives 0 and then 1.
		if(options.startDeckId > 0 )
		{
			this.currentDeckTab = options.startDeckId - 1;	
		}
		else
		{
			this.currentDeckTab = 1 - 1;
		}
		// Drops the captain items of a previous use; SpawnPlayerItemFlatsInDeck fills this again.
		this.captainPlayerItems.Clear();
		
		// show if editable = true
		buttonFormation.gameObject.SetActive(options.isEditable);
		subInfoDisplay.SetActive(options.isSubstituteMode);
		// Fills the remaining-substitution label; outside substitute mode UpdateSubTurns returns
		// at once.
		UpdateSubTurns();

		// create title background
		WidgetDeckHeader.Options headerOptions;
		headerOptions = new WidgetDeckHeader.Options();
		headerOptions.backgroundType = options.backgroundType;
		headerOptions.clubName = options.clubName;
		widgetDeckHeader.Init(headerOptions);
		
		// Prefab for the position markers that SpawnShadow places beside each main player.
		positionColorPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/PlayerItemPositionColor.prefab");

		// Must run before ToggleActiveDeck and LoadPlayers, which index deckTransforms.
		CreateDecks();
				
		// The auto button is only for editing outside a match.
		bool isAutoVisible = options.isEditable && options.isSubstituteMode == false;
		buttonAuto.gameObject.SetActive(isAutoVisible);
		if(isAutoVisible == true)
		{
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonAuto.gameObject, OnAutoButtonPressed);
		}
		
		// The formation picker exists only for editable widgets; OnClickFormation returns early
		// otherwise, so it never touches a null widgetTeamFormation.
		if(options.isEditable)
		{
			WidgetTeamFormation.Options aWidgetFormationOptions = new WidgetTeamFormation.Options();
			aWidgetFormationOptions.formationPressed = OnFormationPressed;
			
			widgetTeamFormation = WidgetTeamFormation.Create(teamWindow.gameObject, aWidgetFormationOptions);
		}
	
		// Moves currentDeckTab onto the starting deck and sets currentDeck, currentDeckTransform
		// and the player collections.
		ToggleActiveDeck(true);
		UpdateReserves();

		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonFormation, OnClickFormation);
		// The bool given here comes back as OnArrowClick's param: true for the left arrow, false
		// for the right.
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonLeft, OnArrowClick, true);
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonRight, OnArrowClick, false);
		
		// Arrows appear only when decks are selectable and there is more than one. currentDeckTab
		// is already 1-based here, so deck 1 hides the left arrow and the last deck hides the
		// right.
		bool isDeckSelectable = isArrowsEnabled();
		if(isDeckSelectable)
		{
			bool anIsDeckEnabled = this.currentDeckTab > 1;
			bool anIsDeckDisabled = this.currentDeckTab < this.decks.Count;
			buttonLeft.SetActive(anIsDeckEnabled);
			buttonRight.SetActive(anIsDeckDisabled);
		}
		else
		{
			buttonLeft.SetActive(false);
			buttonRight.SetActive(false);
		}
		
		// Spawns every deck's items and starts the loader coroutine that later reveals them and
		// sets IsWidgetLoaded.
		LoadPlayers();
		
		WidgetCommonFooter.Options commonFooterOptions = new WidgetCommonFooter.Options();
		// Back and next are routed through OnClickBack and OnClickSubmit, so the unsaved-change
		// check and the DTO building run before the caller's callbacks. A null caller callback
		// leaves the footer entry unset.
		if(options.backButtonPressed != null)
		{
			commonFooterOptions.backButtonPressed = OnClickBack;
		}
		if(options.nextButtonPressed != null)
		{
			commonFooterOptions.nextButtonPressed = OnClickSubmit;
		}
		if(!string.IsNullOrEmpty(options.backButtonLabel))
		{
			commonFooterOptions.backButtonLabel = options.backButtonLabel;
		}
		// The middle button is wired only when a label is given; its callback is passed straight
		// through.
		if(!string.IsNullOrEmpty(options.middleButtonLabel))
		{
			commonFooterOptions.middleButtonPressed = options.middleButtonPressed;
			commonFooterOptions.middleButtonLabel = options.middleButtonLabel;
		}
		if(!string.IsNullOrEmpty(options.nextButtonLabel))
		{
			commonFooterOptions.nextButtonLabel = options.nextButtonLabel;
		}
		
		// A null or empty notice hides the label object.
		string noticeText = !string.IsNullOrEmpty(options.noticeText) ? options.noticeText : string.Empty;
		if(this.noticeTextGO != null)
		{
			this.noticeTextGO.GetComponent<UILabel>().text = noticeText;
			this.noticeTextGO.SetActive(noticeText != string.Empty);
		}
		
		SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Formation.png");			
		widgetCommonFooter.Init(commonFooterOptions);
		
		
		// Lifts the shared MenuCollisionMask that DisableAllButtons turns on.
		EnableAllButtons();
		
		// Applied after EnableAllButtons so the disabled state is the last one set on the
		// formation button.
		if(options.isDisableFormationButton)
		{
			SimpleButtonUtility.SetState(buttonFormation, UIButtonColor.State.Disabled);
		}
		
		acquiredExperience.gameObject.SetActive(options.isShowAcquiredExperience);
		if(options.isShowAcquiredExperience)
		{
			acquiredExperienceLabel.text = options.acquiredExperience.ToThousandsString();
		}
	}

	/// <summary>
	/// Builds one formation page per deck and records each page's Area1 in deckTransforms, indexed
	/// by deck id minus one.
	/// </summary>
	private void CreateDecks()
	{
		int numberOfDecks = this.decks.Count;
		Transform decksTransform = teamWindow.FindChild("Decks");
		List<GameObject> deckPages = new List<GameObject>();
		
		// CAROUSEL TAG DECK
		CarouselControl carouselScript = decksTransform.gameObject.GetComponent<CarouselControl>();
		
		// With selectable decks, a CarouselControl holds one page per deck. Swiping is permanently
		// off, so pages change only through the arrows and MoveAllPages.
		if(options.isDeckSelectable)
		{
			
			carouselControl = carouselScript != null ? carouselScript : decksTransform.gameObject.AddComponent<CarouselControl>();
			carouselControl.IsSwipePermanentlyDisabled = true;
			carouselControl.numberOfPages = numberOfDecks;
			carouselControl.moveCallback = OnCarouselMove;
			carouselControl.animationCompleteCallback = OnCarouselAnimationComplete;
			carouselControl.bottomDotSeparation = 180;
			carouselControl.animationTime = DECK_SWIPE_ANIMATE_TIME;
			
			if(isArrowsEnabled() == true)
			{
				carouselControl.carouselStyle = CarouselControl.CarouselStyle.PAGER;
			}
			else
			{
				carouselControl.carouselStyle = CarouselControl.CarouselStyle.NONE;
			}
			
			// SetCurrentPageIndex is zero-based: startDeckId 2 selects page index 1.
			int initialTab;
			if(options.startDeckId > 0 )
			{
				initialTab = options.startDeckId;
			}
			else
			{
				initialTab = 1;
			}
			
			carouselControl.SetCurrentPageIndex(initialTab - 1);
			deckPages = carouselControl.GetPages();
			
			carouselControl.SetPagerControlYPosition(PAGER_IN_POSITION);
		} else
		{
			// Without deck selection, the Decks object itself is the only page.
			deckPages.Add(decksTransform.gameObject);
			
			if(carouselScript != null)
			{
				carouselScript.carouselStyle = CarouselControl.CarouselStyle.NONE;
			}
		}
		// END CAROUSEL TAG DECK
		
		deckTransforms = new List<Transform>();

		// add subs to base formation - base formation has no subs
		GameObject subprefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/FormationSubs.prefab");
		for (int i = 0; i < numberOfDecks; i++)
		{
			// Deck ids are 1-based and contiguous: page i shows decks[i + 1].
			int deckId = i + 1;
			GameObject deckPage = deckPages[i];
			Deck deck = this.decks[deckId];
			
			// reset panel because it was cloned
			UIPanel deckPanel = deckPage.transform.GetComponent<UIPanel>();
			// Each page panel is drawn one depth above the Decks panel.
			deckPanel.depth =  decksTransform.GetComponent<UIPanel>().depth + 1;
			
			// load formation into deck
			string deckGameObjectName = GetDeckGOName(deck.formationId);
			Transform findDeckGoTransform = deckPage.transform.FindChild(deckGameObjectName);
			GameObject deckGO = null;

			if(findDeckGoTransform == null)
			{
				string openText = PlayerItemUtility.IsUserView(options.backgroundType) ? string.Empty : "OPP";
				string resourcePath = "Prefabs/SceneUI/SceneTeamDeck/Formation" + deck.formationId + openText;
				GameObject prefab = BundleResource.Load<GameObject>(resourcePath);
				
				Transform spawnedTransform = SpawnPoolUtility.SpawnUI("MainUIPool", prefab, deckPage.transform);
				deckGO = spawnedTransform.gameObject;
			}
			else
			{
				deckGO = findDeckGoTransform.gameObject;
			}

			deckGO.name = deckGameObjectName;
			deckGO.transform.localPosition = new Vector2(0, 0);

			// Area1 is the parent of all of this deck's player items, bench slots and markers, and
			// is what deckTransforms stores.
			Transform area1 = deckGO.transform.FindChild("Area1");

			bool userView = PlayerItemUtility.IsUserView(options.backgroundType);
			
			// FormationSubs is a template holding Sub1..Sub7. Each slot moves under Area1 and
			// keeps its x; its y is raised by 930.2 in the opponent view. The emptied template is
			// then destroyed.
			GameObject subParentGo = GameObject.Instantiate(subprefab);
			for(int subNumber = 1; subNumber <= NUM_SUBS; subNumber++)
			{
				Transform subTransform = subParentGo.transform.FindChild("Sub"+subNumber);
				
				Vector2 fieldLocation = (Vector2)subTransform.localPosition;
				float existingX = fieldLocation.x;
				float existingY = userView ? fieldLocation.y : fieldLocation.y + 930.2f;
				
				// this fixes the subs so that they are in the right overall position
				subTransform.parent = area1;
				subTransform.localPosition = new Vector2(existingX, existingY);				
			}

			Destroy(subParentGo);
			
			// move notice text to the right area
			if(noticeTextGO != null)
			{
				// noticeTextGO is reparented on every pass, so after the loop it sits, centred
				// horizontally, under the last deck's Area1.
				noticeTextGO.transform.parent = area1;
				noticeTextGO.transform.localPosition = new Vector2(0, noticeTextGO.transform.localPosition.y);
			}

			deckTransforms.Add(area1);
		}
	}

	/// <summary>
	/// Hides the widget by moving it to x = 10000 rather than deactivating it, so its coroutines
	/// and Invokes keep running. The comm mark panel is shown exactly when the widget is hidden.
	/// </summary>
	public void SetVisible(bool isVisible)
	{
		SingletonMono<CommMarkPanel>.instance.SetDisp(!isVisible);
		transform.localPosition = isVisible ? new Vector2(0, 0) : new Vector2(10000, 0);
		if(isVisible == true)
		{
			SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Formation.png"); 
		}
		else
		{	
			SingletonMono<MenuBG>.instance.Hide(false);
		}
	}
	
	/// <summary>
	/// The static DragDropDisabled flag also works as a debounce. A press while it is set is
	/// ignored, and ResetDragDropDisabled clears it after RESERVE_APPEAR_TIME (0.3 s).
	/// </summary>
	public void OnReserveButtonPressed(object param)
	{
		if(PlayerItemDragDrop.DragDropDisabled == true)
		{
			return;
		}

		PlayerItemDragDrop.DragDropDisabled = true;
		// Invoke finds ResetDragDropDisabled by name, so renaming that method silently stops the
		// reset.
		base.Invoke("ResetDragDropDisabled", RESERVE_APPEAR_TIME);

		if(isReserveOpen)
		{
			playerListButton.HideList();
		}
		else
		{
			// Clearing isReserveRefreshed lets the next DRAG_END rebuild the list and lets
			// SetupPlayerItemFlats reveal flats again.
			isReserveRefreshed = false;
			playerListButton.OnMainButtonPressed(param);
		}
		
		
		// ToggleReserveOpen flips isReserveOpen only after the list call, so the branch above saw
		// the old state.
		ToggleReserveOpen();
	}

	private void ResetDragDropDisabled()
	{
		PlayerItemDragDrop.DragDropDisabled = false;
	}

	/// <summary>
	/// Picks the footer label from the state before flipping: a closed list becomes open and shows
	/// the close label. Back and next are disabled while the list is open and re-enabled when it
	/// closes.
	/// </summary>
	private void ToggleReserveOpen()
	{
		string openText = isReserveOpen ? "TeamDeck.ReservePlayers" : "TeamDeck.CloseList";
		widgetCommonFooter.SetMiddleButtonText(LocalizationProxy.instance.GetKey(openText));
		isReserveOpen = !isReserveOpen;
		
		if(isReserveOpen == true)
		{
			widgetCommonFooter.DisableBackNextButtons();
		}
		else
		{
			widgetCommonFooter.EnableFooterButtons();
		}
	}

	/// <summary>
	/// Builds the reserve list once per use, and only when editing outside a match. The list holds
	/// players not in the current deck, and its drag and swap events come back into this widget's
	/// DragEventDelegate and SwapEventDelegate.
	/// </summary>
	private void CreatePlayerList()
	{
		if(!options.isEditable || options.isSubstituteMode == true || playerListButton != null)
		{
			return;
		}
		
		bool isCreateReservePlayerList = options.isEditable && options.isSubstituteMode == false ;
		if(isCreateReservePlayerList && playerListButton == null)
		{
			PlayerListWindow.SetPlayersOnList(PlayerProxy.instance.GetLocalPlayersNotInDeck(this.currentDeck), false);
			playerListButton = PlayerListButton.Create(teamWindow.gameObject);
			playerListButton.SetButtonListCallback(OnButtonListCallback);
		}

		scenePlayerList = playerListButton.GetPlayerListScript();
		scenePlayerList.SetDragEventDelegate(DragEventDelegate);
		scenePlayerList.SetSwapEventDelegate(SwapEventDelegate);
		scenePlayerList.tapMode = PlayerListWindow.TapMode.DRAG_N_DROP;
		// Reserve icons use drag-and-drop taps, show the new marker and show boost as enabled.
		PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup();
		iconSetup.isNew = true;
		iconSetup.boostStatus = PlayerItemEnums.BoostStatus.ENABLED;
		scenePlayerList.IconSetup = iconSetup;
	}

	/// <summary>
	/// Valid only after Init's ToggleActiveDeck has set currentDeck.
	/// </summary>
	public int GetCurrentDeckId()
	{
		return this.currentDeck.deckId;
	}
	
	private void OnButtonListCallback()
	{		
		// Tutorial progress is delayed by RESERVE_APPEAR_TIME; Invoke looks ProgressTutorial up by
		// name.
		base.Invoke("ProgressTutorial", RESERVE_APPEAR_TIME);
	}
	
	private void ProgressTutorial()
	{
		// Advances the tutorial only on the team-deck explanation step.
		if(TutorialProxy.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.TEAM_DECK_EXPLAIN)
		{
			TutorialHelper.instance.ProgressTutorialIfTutorialMode(null, null, null);
		}
	}
	
	/// <summary>
	/// Sets the arrows from the tab before the move. With three decks at tab 2: isLeft false hides
	/// left and shows right, then ToggleActiveDeck(false) goes to deck 1. isLeft true shows left
	/// and hides right (2 &lt; 2 is false), then ToggleActiveDeck(true) goes to deck 3.
	/// </summary>
	private void OnCarouselMove(bool isLeft)
	{	
		bool isMoreEnabled = isLeft || this.currentDeckTab > 2;
		bool isMoreDisabled = (!isLeft || this.currentDeckTab < (this.decks.Count - 1));

		buttonLeft.SetActive(isMoreEnabled);
		buttonRight.SetActive(isMoreDisabled);
		
		// ToggleActiveDeck inverts its argument, so isLeft true here advances to the next deck.
		ToggleActiveDeck(isLeft);
	}

	private void OnCarouselAnimationComplete(bool isLeft)
	{
		// reload xfrs, new deck content may have changed
		UpdateReserves();
		
		// clears all pressed buttons, so user can swipe again
		EnableAllButtons();
		
		// need to enable dnd here because it's disabled in the OnClickDeckChange function to prevent H2 on fast swipe
		ResetDragDropDisabled();
		
		// after animation complete, we must reset the formation because it doesn't animate together
		if(this.widgetTeamFormation != null)
		{
			this.widgetTeamFormation.CurFormationId = 0;
		}
	}

	/// <summary>
	/// Ignores clicks at either end and while the carousel is animating. carouselControl exists
	/// whenever the arrows are visible, because the arrows need isDeckSelectable, which is also
	/// what creates it.
	/// </summary>
	private void OnArrowClick(object param)
	{
		bool isLeft = (bool)param;

		if((isLeft && this.currentDeckTab <= 1) || (!isLeft && this.currentDeckTab >= decks.Count) || carouselControl.IsAnimating)
		{
			return;
		}

		// Input and drag-drop stay blocked until OnCarouselAnimationComplete turns them back on.
		PlayerItemDragDrop.DragDropDisabled = true;
		DisableAllButtons();
		
		// The carousel reports the move through OnCarouselMove, which updates the current deck.
		carouselControl.MoveAllPages(!isLeft);
	}

	private void SetCurrentDeckText(bool isComparePlayer)
	{
		// Returns quietly when the header has been destroyed.
		if(widgetDeckHeader == null || widgetDeckHeader.gameObject == null)
		{
			return;
		}

		widgetDeckHeader.SetDeckText(this.currentDeck);
	}

	/// <summary>
	/// param true moves one deck forward and false one back. Leaving the range either way wraps to
	/// deck 1: with three decks, 3 + 1 = 4 becomes 1, and 1 - 1 = 0 also becomes 1.
	/// </summary>
	private void ToggleActiveDeck(object param)
	{
		bool isLeft = !(bool)param;
		
		int increment = isLeft ? -1 : 1;
		this.currentDeckTab = this.currentDeckTab + increment;
		
		// correct Position
		if(this.currentDeckTab > decks.Count || this.currentDeckTab <= 0)
		{
			isLeft = !isLeft;
			this.currentDeckTab = 1;			
		}
		
		// Compared before currentDeck is replaced, so isDeckSameAsLast tells whether the new deck
		// has the same players as the one being left. UpdateReserves skips its refresh when it
		// does.
		this.isDeckSameAsLast = DeckProxy.instance.IsDeckSamePlayers(this.currentDeck, this.decks[this.currentDeckTab]);
		this.currentDeck = this.decks[this.currentDeckTab];
		if(options.isEditable)
		{
			DeckProxy.instance.EditingDeckId = this.currentDeck.deckId;
		}
		
		// The pitch items of the chosen deck live under this Area1, which
		// GetPlayerItemsInCurrentDeck reads.
		this.currentDeckTransform = this.deckTransforms[currentDeckTab - 1];

		SetCurrentDeckText(false);
		
		// Points playersInvIdToPositions and substitutesByInvId at the new deck's collections,
		// which SwapEventDelegate edits in place.
		SetCurrentPlayersInDeck(this.currentDeck);
		HighlightBadPositions();
	}
	
	private void UpdateReserves()
	{
		// The reserve list is refreshed only when the new deck's players differ from the previous
		// deck's, editing is on and the list exists.
		if(!this.isDeckSameAsLast && options.isEditable && scenePlayerList != null)
		{
			scenePlayerList.RefreshPlayerIconsWithPlayersList(PlayerProxy.instance.GetLocalPlayersNotInDeck(this.currentDeck));
		}
	}

	/// <summary>
	/// Despawns earlier flats and markers, then spawns items for every deck. The coroutine flattens
	/// textures for all of them and reveals the flats, which SpawnPlayerItemFlat leaves inactive.
	/// </summary>
	private void LoadPlayers()
	{
		ClearSpawnedItems();
		StartCoroutine(LoadPlayerItemsAndPreRender());
			
		for (int i = 0; i < decks.Count; i++)
		{
			int deckId = i + 1;
			Deck deck = decks[deckId];
			Transform deckTransform = deckTransforms[i];
			SpawnPlayerItemFlatsInDeck(deck, deckTransform, true);
		}
		
		// SpawnPlayerItemFlatsInDeck pointed the player collections at each deck in turn, ending
		// on the last one, so they are pointed back at the current deck here.
		SetCurrentPlayersInDeck(this.currentDeck);
	}
	
	private void SetCurrentPlayersInDeck(Deck deck)
	{
		this.playersInvIdToPositions = deck.playersInvIdToPositions;
		this.substitutesByInvId = deck.substitutesByInvId;		
	}
	
	/// <summary>
	/// Keeps at most one captain item per deck key and switches the previous one's icon off. With a
	/// single deck the key is 1, whatever deck id is passed. The new captain's inventory id is also
	/// written into that deck.
	/// </summary>
	private void SetCaptainPlayerItem(int deckIndex, BasePlayerItem playerItem)
	{
		int addDeckIndex = decks.Count > 1 ? deckIndex : 1;
		decks[addDeckIndex].captainInvId = playerItem.InventoryId;
		// set captain icon visible
		if(!captainPlayerItems.ContainsKey(addDeckIndex))
		{
			captainPlayerItems.Add(addDeckIndex, playerItem);
			playerItem.SetCaptainIconEnable(true);
		}
		else
		{
			captainPlayerItems[addDeckIndex].SetCaptainIconEnable(false);
			captainPlayerItems.Remove(addDeckIndex);
			captainPlayerItems.Add(addDeckIndex, playerItem);
			playerItem.SetCaptainIconEnable(true);
		}
	}

	/// <summary>
	/// Places a pool-spawned position marker beside a main player: 68 below it in the user view, 74
	/// above otherwise. The marker is named shadow-&lt;position&gt; so HighlightBestPosition can
	/// find its animation, and it is tinted with the position colour and labelled with the short
	/// name.
	/// </summary>
	private void SpawnShadow(int deckId, Transform playerTransform, int positionId, Color color)
	{
		string positionName = PlayerProxy.instance.GetPositionShortName(positionId);

		Transform shadowTransform = SpawnPoolUtility.SpawnUI("MainUIPool", positionColorPrefab, playerTransform.parent);
		shadowTransform.name = "shadow-" + positionId;
		
		float yPosition = PlayerItemUtility.IsUserView(options.backgroundType) ? playerTransform.localPosition.y - 68f : playerTransform.localPosition.y + 74f;
		shadowTransform.localPosition = new Vector2(playerTransform.localPosition.x, yPosition);
		shadowTransform.localScale = playerTransform.localScale;

		// track yellow boxes to clear on re-create
		if(!playerItemPositionColors.ContainsKey(deckId))
		{
			playerItemPositionColors.Add(deckId, new List<Transform>());
		}

		playerItemPositionColors[deckId].Add(shadowTransform);
		
		// color yellow boxes
		UILabel label = shadowTransform.FindChild("Position").GetComponent<UILabel>();
		label.color = color;
		// The marker has four circle sprites under Color/Anim, all tinted with the same colour.
		for(int i = 1; i <= 4; i++)
		{
			UISprite boxSprite = shadowTransform.FindChild("Color/Anim/Circle"+i).GetComponent<UISprite>();
			boxSprite.color = color;
		}
		shadowTransform.FindChild("Position").GetComponent<UILabel>().text = positionName;
	}

	private void OnDestroy()
	{
		// Clears the static drag-drop flag so it is not left set if the widget goes away before a
		// pending ResetDragDropDisabled runs.
		ResetDragDropDisabled();
	}

	/// <summary>
	/// Returns the flats and badges to the pool and stops tracking them.
	/// </summary>
	void ClearSpawnedItems()
	{
		SpawnPoolUtility.DespawnItems(m_playerItemFlats);
		m_playerItemFlats.Clear();

		foreach(KeyValuePair<int, List<Transform>> aPair in playerItemPositionColors)
		{
			SpawnPoolUtility.DespawnUIItems("MainUIPool", aPair.Value);
		}
		playerItemPositionColors.Clear();
	}
	
	/// <summary>
	/// Every flat starts hidden with its position and captain icons cleared. It is tracked in
	/// m_playerItemFlats so texture UVs can be applied and the pool can take it back.
	/// </summary>
	PlayerItemFlat SpawnPlayerItemFlat(Transform parent, Player player)
	{
		PlayerItemFlat playerItemFlat = PlayerItemFlat.Spawn(parent, player);

		playerItemFlat.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBest, false);
		playerItemFlat.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBad, false);
		playerItemFlat.SetCaptainIconEnable(false);
			
		m_playerItemFlats.Add(playerItemFlat);
		playerItemFlat.SetActive(false);
		return playerItemFlat;
	}
	
	/// <summary>
	/// Collects each distinct player across all decks, mains first and then the bench, and advances
	/// the Flatten enumerator one step per frame. Only when it finishes are UVs applied, flats
	/// shown, the reserve list built, input unblocked and IsWidgetLoaded set. SwapEventDelegate
	/// reruns it after a reserve drop.
	/// </summary>
	private IEnumerator LoadPlayerItemsAndPreRender()
	{
		m_playerItemsToLoad.Clear();
		
		for(int deckIndex = 0; deckIndex < decks.Count; deckIndex++ )
		{
			Deck deck = decks[deckIndex + 1];
			AddPlayerItemsToLoad( deck.playersInvIdToPositions.Keys );
			AddPlayerItemsToLoad( deck.substitutesByInvId );
		}
		
		IEnumerator flattenerEnumerator = m_playerItemFlatTextures.Flatten(m_playerItemsToLoad);
		while (flattenerEnumerator.MoveNext ())
		{
			yield return null;
		}
		
		// SetVisible also shows the formation background.
		SetVisible(true);
		SetupPlayerItemFlats();
		CreatePlayerList();
		EnableAllButtons();

		isWidgetLoaded = true;
	}

	/// <summary>
	/// UVs are always applied, but flats are switched on only when no reserve drop has refreshed
	/// the list and formation mode is off. In formation mode AnimateNewFormation turns the new
	/// mains on itself.
	/// </summary>
	private void SetupPlayerItemFlats()
	{
		m_playerItemFlatTextures.ApplyTexUVs(m_playerItemFlats);
		
		if(this.isReserveRefreshed == false && this.isFormationMode == false)
		{
			foreach(PlayerItemFlat flat in m_playerItemFlats)
			{
				flat.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Editable items get drag, swap and press callbacks into this widget, with dragging off in
	/// formation mode, and their taps go to PressEventTap. View-only items have dragging disabled.
	/// </summary>
	private void SetupDragDropPlayer(BasePlayerItem playerItem)
	{
		if(options.isEditable)
		{
			playerItem.SetupDragDropPlayer(DragEventDelegate, SwapEventDelegate, PressEventDrag);
			playerItem.GetDragDropComponent().enabled = (false == isFormationMode);
			playerItem.AddTapCallback (PressEventTap);
		}
		else
		{
			playerItem.GetDragDropComponent().enabled = false;
		}
	}

	/// <summary>
	/// Looks up each inventory id and appends its player once, so a player in several decks is
	/// flattened once. An id missing from playersByInventoryId throws.
	/// </summary>
	private void AddPlayerItemsToLoad( IEnumerable<int> collection )
	{
		IEnumerator<int> enumerator = collection.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			int index = enumerator.Current;
			Player player = playersByInventoryId[index];
			if (false == m_playerItemsToLoad.Contains(player))
				m_playerItemsToLoad.Add(player);
		}
	}
	
	/// <summary>
	/// Puts one flat per main player on its M&lt;position&gt; marker, sized from the marker's img
	/// sprite and named Main&lt;position&gt;. When isAnimateNewFormation is true, it also puts one
	/// flat per bench player on Sub&lt;n&gt;. Formation changes pass false because the existing
	/// bench slots are carried over to the new formation.
	/// </summary>
	private void SpawnPlayerItemFlatsInDeck(Deck deck, Transform deckTransform, bool isAnimateNewFormation)
	{	
		ProfilerUtility.BeginSample("LoadPlayersInDeck: deckId=" + deck.deckId);
		
		SetCurrentPlayersInDeck(deck);
		Dictionary<int, PlayerIconExtensionData> showExtensionAnimationPlayerInvIds = options.matchResultPlayerData;

		bool isAlternativeChildenState = isAnimateNewFormation;
		foreach(int inventoryId in this.playersInvIdToPositions.Keys)
		{
			int tempPosition = this.playersInvIdToPositions[inventoryId];
			Transform position = deckTransform.FindChild("M" + tempPosition);
			DebugUtils.Assert(position != null, "formation" + deck.formationId + " doesn't contain position " + tempPosition);
			GameObject go = position.gameObject;
			GameObject area = go.transform.FindChild("img").gameObject;
			Vector2 size = area.GetComponent<UISprite>().localSize;

			Player player = playersByInventoryId[inventoryId];
			PlayerItemFlat playerItemFlat = SpawnPlayerItemFlat(deckTransform, player );
			TutorialHelper.instance.SetTutorialDropPlayerItem( playerItemFlat );
			
			Transform playerTransform = playerItemFlat.transform;
			if(inventoryId == deck.captainInvId)
			{
				SetCaptainPlayerItem(deck.deckId, playerItemFlat);
			}

			// update transform data
			playerItemFlat.gameObject.name = "Main" + tempPosition;
			// The flat takes the marker's local position; both are children of the same Area1.
			playerTransform.localPosition = go.transform.localPosition;

			playerItemFlat.Scale = size;
			
			if(options.isEditable)
			{
				playerItemFlat.SetTapMode(PlayerListWindow.TapMode.DRAG_N_DROP);
			}
			playerItemFlat.Position = tempPosition;
			playerItemFlat.InventoryId = inventoryId;
			playerItemFlat.IconSetup = DefaultIconSetup(playerItemFlat.player, playerItemFlat.InventoryId, true);
			
			// On a formation change the mains start hidden; AnimateNewFormation shows them at
			// their old spots.
			playerItemFlat.gameObject.SetActive(isAnimateNewFormation);
			
			SpawnShadow(deck.deckId, playerTransform, tempPosition, PlayerProxy.instance.GetPositionColor(tempPosition));
			if((showExtensionAnimationPlayerInvIds!=null) && showExtensionAnimationPlayerInvIds.ContainsKey(inventoryId))
			{
				playerItemFlat.WithRewardExtension( showExtensionAnimationPlayerInvIds[inventoryId]);
			}
			SetupDragDropPlayer(playerItemFlat);
		}

		if(!isAlternativeChildenState)
		{
			HighlightBadPositions();
			ProfilerUtility.EndSample();
			return;
		}
		
		// Bench order maps to slot names: index 0 goes to Sub1, index 1 to Sub2, and so on.
		int subTempPosition = 1;
		foreach(int inventoryId in this.substitutesByInvId)
		{
			GameObject go = deckTransform.FindChild("Sub" + subTempPosition).gameObject;
			GameObject area = go.transform.FindChild("img").gameObject;
			Vector2 size = area.GetComponent<UISprite>().localSize;
			// Unity carries out Destroy at the end of the frame, so the placeholder's position is
			// still read below; the new flat then takes over the Sub<n> name.
			Destroy(go);
			
			Player player = playersByInventoryId[inventoryId];
			PlayerItemFlat playerItemFlat = SpawnPlayerItemFlat(deckTransform, player );
			
			if(inventoryId == deck.captainInvId)
			{
				SetCaptainPlayerItem(deck.deckId, playerItemFlat);
			}
			playerItemFlat.gameObject.name = "Sub" + subTempPosition;
			playerItemFlat.transform.localPosition = go.transform.localPosition;
			playerItemFlat.Scale = size;
			
			if(options.isEditable)
			{
				playerItemFlat.SetTapMode(PlayerListWindow.TapMode.DRAG_N_DROP);
			}
			// -1 marks a bench item; HighlightBadPositions, HighlightGoodPositions and
			// DeckPreviewFinished all test for it.
			playerItemFlat.Position = -1;
			playerItemFlat.InventoryId = inventoryId;
			playerItemFlat.IconSetup = DefaultIconSetup(playerItemFlat.player, playerItemFlat.InventoryId, false);
			
			if((showExtensionAnimationPlayerInvIds!=null) && showExtensionAnimationPlayerInvIds.ContainsKey(inventoryId))
			{
				playerItemFlat.WithRewardExtension( showExtensionAnimationPlayerInvIds[inventoryId]);
			}
			
			SetupDragDropPlayer(playerItemFlat);
			DisableSubbedPlayers(playerItemFlat);

			subTempPosition++;
		}
		
		HighlightBadPositions();
		ProfilerUtility.EndSample();
	}
	
	public void PlayPlayerIconExtensionAnimation()
	{
		// Only items under the current deck's Area1 play the animation; other decks' items are
		// untouched.
		var itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		for(int i=0,ilen=itemsInCurrentDeck.Count;i<ilen;++i)
		{
			itemsInCurrentDeck[i].PlayExtensionAnimation();
		}
	}

	public void PlayTeamRatingChangeAnimation(int beforeRate, int afterRate, System.Action completeCallback = null)
	{
		var animation = TeamRateChangeAnimation.Create(gameObject);
		animation.PlayOpenAnimation(beforeRate, afterRate, completeCallback);
	}

	/// <summary>
	/// Two-button confirmation for leaving with unsaved edits; both buttons report to
	/// OnDialogButtonPressed.
	/// </summary>
	private void ShowExitDialog()
	{
		NormalDialog.InitParam param = NormalDialog.InitParam.Create(DialogBase.ButtonType.Two, DialogBase.InitParam.bigSize, LocalizationProxy.instance.GetKey("TeamDeck.ExitConfirmTitle"), LocalizationProxy.instance.GetKey("TeamDeck.ExitConfirmBody"), LocalizationProxy.instance.GetKey("Common.No"), LocalizationProxy.instance.GetKey("Common.Ok"), LocalizationProxy.instance.GetKey("Common.Yes"), OnDialogButtonPressed, OnDialogButtonPressed, "Normal", false, null);
		param.messagePivot = UIWidget.Pivot.Left;
		NormalDialog.Create(gameObject, param, false);
	}
	
	private void OnDialogButtonPressed(object param)
	{
		// A Right press submits through OnClickSubmit, and any other press runs the caller's back
		// callback if one is set. The dialog is closed in every case.
		if(param.ToString() == "Right")
		{
			OnClickSubmit(param);
		}
		else if(options.backButtonPressed != null)
		{
			options.backButtonPressed(param);
		}
		
		DialogBase.currentDialog.Close();
	}

	/// <summary>
	/// Editable widgets send every deck the proxy reports as locally changed. View-only widgets
	/// send just the current deck, or deck 1 when the current id is not a key.
	/// </summary>
	private List<DeckChangeInDto> ChangedDeckInDto()
	{
		List<DeckChangeInDto> changedDecks = new List<DeckChangeInDto>();
		List<int> localDecksIds = new List<int>();
		if(options.isEditable == true)
		{
			localDecksIds = DeckProxy.instance.LocallyChangedDecks(this.decks);
		}
		else
		{
			localDecksIds.Add(this.GetCurrentDeckId());
		}
		
		foreach(int deckId in localDecksIds)
		{
			int tempDeckId = decks.ContainsKey(GetCurrentDeckId()) ? GetCurrentDeckId() : 1;
			int deckIdToGrab = options.isEditable == true ? deckId : tempDeckId;
			
			DeckChangeInDto deck = new DeckChangeInDto();
			Deck changedDeck = decks[deckIdToGrab];
			deck.deckId = changedDeck.deckId;
			deck.captainInvId = changedDeck.captainInvId;
			deck.formationId = changedDeck.formationId;
			deck.playersInvIdToPositions = changedDeck.playersInvIdToPositions;
			deck.substitutesByInvId = changedDeck.substitutesByInvId;
			
			changedDecks.Add(deck);
		}
		
		return changedDecks;
	}

	public void OnClickBack(object param)
	{
		// Outside a match an editable widget restores the proxy's local deck copies before checking for unsaved
		// changes.
		if(options.isEditable && !options.isSubstituteMode)
			DeckProxy.instance.RestoreLocalDecks();

		// The exit dialog appears only when local changes remain after the restore; otherwise back
		// goes straight to the caller.
		if(options.isEditable && !options.isSubstituteMode && DeckProxy.instance.HasLocalChange(this.decks))
		{
			ShowExitDialog();
		}
		else if(options.backButtonPressed != null)
		{
			options.backButtonPressed(param);
		}
	}
	
	public void DisableAllButtons()
	{
		// DisableAllButtons and EnableAllButtons switch the shared MenuCollisionMask on and off.
		// This class turns it off again in Init, the loader coroutine and
		// OnCarouselAnimationComplete.
		Menu.MenuCollisionMask.instance.On();
	}
	
	public void EnableAllButtons()
	{
		Menu.MenuCollisionMask.instance.Off();
	}
	
	public void OnClickSubmit(object param)
	{
		if(this.options.nextButtonPressed != null)
		{
			// The next callback receives the changed-deck DTO list from ChangedDeckInDto, not the
			// footer's param.
			this.options.nextButtonPressed(ChangedDeckInDto());
		}
	}
	
	private bool isArrowsEnabled()
	{
		return this.options.isDeckSelectable && this.decks.Count > 1;
	}
	
	public void OnAutoButtonPressed(object param)
	{
		// Blocks input, then calls the caller's auto callback with a null argument.
		DisableAllButtons();
		
		if(this.options.autoButtonPressed != null)
		{
			this.options.autoButtonPressed(null);
		}
	}
	
	/// <summary>
	/// Uses the same OPP rule as the prefab path in CreateDecks. Callers pass a formation id, so
	/// formation 5 in the opponent view gives DeckOPP5.
	/// </summary>
	private string GetDeckGOName(int deckId)
	{
		string openText = PlayerItemUtility.IsUserView(options.backgroundType) ? string.Empty : "OPP";
		return "Deck" + openText + deckId;
	}
	
	/// <summary>
	/// Rebuilds the current deck on a new formation. A new formation object is added beside the old
	/// one, bench slots are carried over, and mains are respawned on the new markers and tweened
	/// from their old spots. The old formation is then destroyed. Calls during the
	/// FORMATION_ANIMATE_TIME lockout are ignored.
	/// </summary>
	private void OnFormationPressed(ConfigFormationDefinition formationDef)
	{
		if(this.isFormationChangeAnimating == true)
		{
			return;
		}
		string resourcePath = "Prefabs/SceneUI/SceneTeamDeck/Formation" + formationDef.id;
		
		GameObject prefab = BundleResource.Load<GameObject>(resourcePath);
		// currentDeckTransform is Area1, so its grandparent is the deck page that holds the
		// formation object.
		GameObject go = NGUITools.AddChild(currentDeckTransform.parent.parent.gameObject, prefab);
		go.transform.localPosition = new Vector2(0, 0);
		
		Transform area1 = go.transform.FindChild("Area1");
		
		go.name = GetDeckGOName(formationDef.id);
		
		// Sub1..Sub7, whether placeholders or bench flats, move to the new Area1 and keep their
		// local positions.
		for(int subNumber = 1; subNumber <= NUM_SUBS; subNumber++)
		{
			GameObject oldSub = currentDeckTransform.FindChild("Sub"+subNumber).gameObject;
			
			oldSub.transform.parent = area1;
		}
		
		// Records where each main stands now, keyed by inventory id, as AnimateNewFormation's
		// starting points.
		this.playerInvIdToOriginalPosition = new Dictionary<int, Vector2>();
		foreach(KeyValuePair<int, int> itemKey in playersInvIdToPositions)
		{
			int inventoryId = itemKey.Key;
			int tempPosition = itemKey.Value;
			
			Transform currentMainTransform = currentDeckTransform.FindChild("Main" + tempPosition);
			this.playerInvIdToOriginalPosition.Add(inventoryId, new Vector2(currentMainTransform.localPosition.x, currentMainTransform.localPosition.y));
		}
		
		// The old markers go back to the pool; SpawnPlayerItemFlatsInDeck adds new ones for the
		// new positions.
		SpawnPoolUtility.DespawnUIItems("MainUIPool", playerItemPositionColors[GetCurrentDeckId()]);
		playerItemPositionColors[GetCurrentDeckId()].Clear();
		
		Transform oldDeck = currentDeckTransform;
		currentDeckTransform = area1;
		// Both the current and the stored Area1 are replaced, so later deck switches and lookups
		// find the new formation.
		deckTransforms[currentDeckTab - 1] = area1;

		// With a single deck the key is 1. The deck returned by UpdateFormationIdsInLocalDeck,
		// built with the new formation id and the current tactic, replaces the stored deck and
		// becomes currentDeck.
		int deckIdToEdit = decks.Count > 1 ? GetCurrentDeckId() : 1;
		decks[deckIdToEdit] = DeckProxy.instance.UpdateFormationIdsInLocalDeck(decks[deckIdToEdit], formationDef.id, this.currentDeck.tactic);
		this.currentDeck = decks[deckIdToEdit];

		SpawnPlayerItemFlatsInDeck(this.currentDeck, currentDeckTransform, false);
		SetCurrentDeckText(false);
		
		// Walks the old Area1 backwards and despawns only the flats still tracked there; bench
		// slots already moved away and other children are left.
		int count = oldDeck.childCount;
		for(int i = count - 1; i >=0; --i )
		{
			PlayerItemFlat playerItemFlat = oldDeck.GetChild(i).GetComponent<PlayerItemFlat>();
			
			if(false == m_playerItemFlats.Contains( playerItemFlat ))
				continue;
			
			m_playerItemFlats.Remove( playerItemFlat );
			SpawnPoolUtility.Despawn( playerItemFlat );
		}
		// Re-applies UVs so the new flats are textured.
		SetupPlayerItemFlats();
					
		// Moves the drag placeholder off the old Area1 before that Area1's formation object is
		// destroyed.
		empty.transform.parent = currentDeckTransform;
		
		// Destroys the whole old formation object, including its markers.
		Destroy(oldDeck.parent.gameObject);
		
		// In substitute mode this refreshes icons and bench state; otherwise it returns at once.
		UpdateSubs(null, null);
		AnimateNewFormation();
		isFormationChangeAnimating = true;
		// Invoke looks ResetFormationAnimateFlag up by name, so the method must keep that name.
		base.Invoke("ResetFormationAnimateFlag", FORMATION_ANIMATE_TIME);
	}
	
	private void ResetFormationAnimateFlag()
	{
		isFormationChangeAnimating = false;
	}
	
	/// <summary>
	/// Each main is shown, moved back to its recorded old position and tweened to its new marker
	/// spot. For example, a player at (0, 100) whose new marker is at (50, 200) tweens from the
	/// first point to the second over 0.5 s. A player whose spot did not change gets no tween.
	/// </summary>
	private void AnimateNewFormation()
	{
		foreach(KeyValuePair<int, int> itemKey in playersInvIdToPositions)
		{
			int inventoryId = itemKey.Key;
			int positionId = itemKey.Value;
			
			Transform mainTransform = currentDeckTransform.FindChild("Main" + positionId);
			mainTransform.gameObject.SetActive(true);
			Vector2 originalPosition = new Vector2(mainTransform.localPosition.x, mainTransform.localPosition.y);
			mainTransform.localPosition = playerInvIdToOriginalPosition[inventoryId];
			mainTransform.gameObject.SetActive(true);
			
			tweenFromTo(mainTransform, playerInvIdToOriginalPosition[inventoryId], originalPosition);
		}
	}

	private void tweenFromTo(Transform trans, Vector2 fromPos, Vector2 toPos)
	{
		// Equal points need no tween, and whatever TweenPosition the object holds is left
		// untouched.
		if(fromPos == toPos)
		{
			return;
		}
		// The TweenPosition from TryAddComponent is given new end points and restarted from the
		// beginning.
		TweenPosition tweenPos = GameObjectHelper.TryAddComponent<TweenPosition>(trans.gameObject);
		tweenPos.from = fromPos;
		tweenPos.to = toPos;
		tweenPos.duration = FORMATION_ANIMATE_TIME;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
	}
	
	private void tweenUpDown(Transform trans, float byY)
	{
		// Slides by byY from the current local position: subsArea at y = -300 with byY = -500 ends
		// at -800 after 0.25 s.
		TweenPosition tweenPos = GameObjectHelper.TryAddComponent<TweenPosition>(trans.gameObject);
		tweenPos.from = trans.localPosition;
		tweenPos.to = new Vector2(trans.localPosition.x, trans.localPosition.y + byY);
		tweenPos.duration = FOOTER_ANIMATE_TIME;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
	}
	
	/// <summary>
	/// Toggles formation mode. Entering it (multiplier -1) slides subsArea down 500 and the
	/// formation widget up 500, and disables dragging so taps open the player window. It also hides
	/// the middle button, the arrows and the pager (Y -1382) and turns the carousel off. Leaving
	/// reverses each step. Ignored while the previous toggle is still animating, or when the widget
	/// is not editable.
	/// </summary>
	public void OnClickFormation(object param)
	{
		if(isFormationModeAnimating == true || options.isEditable == false)
		{
			return;
		}
		
		this.isFormationMode = !this.isFormationMode;
		this.isFormationModeAnimating = true;
		
		float multiplier = this.isFormationMode ? -1 : 1;
		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		
		foreach(BasePlayerItem player in itemsInCurrentDeck)
		{
			PlayerItemDragDrop dnd = player.GetDragDropComponent();
			if(dnd != null)
			{
				dnd.enabled = !isFormationMode;
			}
		}
		
		CarouselSwipe.ResetSwipping();
		
		GameObject middleButtonGo  = widgetCommonFooter.GetMiddleButtonWidget().transform.parent.gameObject;
		// On leaving formation mode, the middle button comes back only if the caller supplied a
		// middle callback.
		middleButtonGo.SetActive(!this.isFormationMode && options.middleButtonPressed != null);

		if(widgetTeamFormation.gameObject.activeSelf == false)
		{
			widgetTeamFormation.gameObject.SetActive(true);		
		}
		
		setCarouselControlEnabled( ! isFormationMode );
		
		tweenUpDown(this.subsArea, 500f*multiplier);
		tweenUpDown(this.widgetTeamFormation.transform, 500f*multiplier*-1);
		
		buttonLeft.SetActive(!isFormationMode && isArrowsEnabled() && this.currentDeckTab > 1);
		buttonRight.SetActive(!isFormationMode && isArrowsEnabled() && this.currentDeckTab < this.decks.Count);
		
		float pagerPosition = this.isFormationMode ? PAGER_OUT_POSITION : PAGER_IN_POSITION;
		
		if(carouselControl != null)
		{
			carouselControl.SetPagerControlYPosition(pagerPosition);
		}

		StartCoroutine(ShowHideBottonPlayers());
	}
	
	/// <summary>
	/// Entering formation mode hides the seven bench slots at once. After FOOTER_ANIMATE_TIME each
	/// slot is set to the opposite of the mode, so on leaving the slots reappear only once the
	/// slide is done. Clearing isFormationModeAnimating at the end allows OnClickFormation again.
	/// </summary>
	private IEnumerator ShowHideBottonPlayers()
	{
		if(isFormationMode)
		{
			for(int subNumber = 1; subNumber <= NUM_SUBS; subNumber++)
			{
				Transform subTransform = currentDeckTransform.FindChild("Sub"+subNumber);
				subTransform.gameObject.SetActive(false);
			}
		}
		
		yield return new WaitForSeconds(FOOTER_ANIMATE_TIME);
		
		for(int subNumber = 1; subNumber <= NUM_SUBS; subNumber++)
		{
			Transform subTransform = currentDeckTransform.FindChild("Sub"+subNumber);
			subTransform.gameObject.SetActive(!isFormationMode);
		}
		isFormationModeAnimating = false;
	}
	
	/// <summary>
	/// Passes the state to the carousel but sets IsSwipeEnabled to false every time, so this method
	/// never turns swiping back on.
	/// </summary>
	private void setCarouselControlEnabled(bool isEnabled)
	{
		if(carouselControl != null)
		{
			carouselControl.SetCarouselControlEnabled(isEnabled);
			carouselControl.IsSwipeEnabled = false;
		}	
	}
	
	/// <summary>
	/// At drag start, shows the empty placeholder where the dragged item was and limits and
	/// highlights drop targets; at drag end, restores scale and re-enables every item.
	/// </summary>
	private void ToggleEmptyPlayer(bool isEmptyPlayer)
	{
		BasePlayerItem tempPlayerItem = currentDragPlayer.GetComponent<BasePlayerItem>();
		if(isEmptyPlayer)
		{
			empty.transform.parent = currentDragPlayer.transform.parent;

			DisablePlayersCheck(tempPlayerItem);
			
			// A child of the current Area1 with the dragged item's name is hidden when present,
			// and good positions are highlighted for the dragged player.
			Transform holeTransform = currentDeckTransform.FindChild(currentDragPlayer.name);
			if(holeTransform != null)
			{
				holeTransform.gameObject.SetActive(false);
				HighlightGoodPositions(tempPlayerItem);
			}
			
			if(empty != null)
			{
				// The placeholder appears at 0.8 scale on the dragged item's spot, but not while
				// the reserve list is open.
				empty.transform.localScale = new Vector2(.8f , .8f);
				empty.transform.localPosition = currentDragPlayer.transform.localPosition;
				empty.SetActive(!isReserveOpen);
			}
		}
		else
		{
			currentDragPlayer.transform.localScale = new Vector2(1, 1);
			// Reassigning Scale to itself reapplies the item's sizing after the transform scale is
			// reset.
			tempPlayerItem.Scale = tempPlayerItem.Scale;
			EnablePlayers();
			
			empty.SetActive(false);
		}
	}
	
	/// <summary>
	/// The first part runs immediately: carousel off, placeholder shown, reserve list closed. The
	/// header comparison waits DRAG_PROCESS_TIME.
	/// </summary>
	private IEnumerator OnDragBegin(PlayerItemDragDrop.DragData dragData)
	{
		ProfilerUtility.BeginSample("OnDragBegin - 1");
		setCarouselControlEnabled( false );
		currentDragPlayer = dragData.currentGameObject;
		
		TutorialHelper.instance.ProgressTutorialIfTutorialMode(null, null, null);
		ToggleEmptyPlayer(true);
		
		// Captured before ToggleReserveOpen closes the list, so the delayed part knows the drag
		// came from the reserves.
		bool isFromReserve = isReserveOpen;
		if(isFromReserve)
		{
			ToggleReserveOpen();
		}
		ProfilerUtility.EndSample();
		yield return new WaitForSeconds(DRAG_PROCESS_TIME);
		ProfilerUtility.BeginSample("OnDragBegin - 2");
		// Still true only if no DRAG_END arrived during the wait, so a quick press and release
		// skips the header comparison and the reserve highlight.
		if(isPlayerDragBeginning)
		{
			isDeckStatsReset = false;
			BasePlayerItem aCurrentPlayerItem = currentDragPlayer.GetComponent<BasePlayerItem>();
			widgetDeckHeader.ShowCompPlayer(true, aCurrentPlayerItem);
			if(isFromReserve)
			{
				HighlightGoodPositions(aCurrentPlayerItem);
			}
			isPlayerDragBeginning = false;
		}
		ProfilerUtility.EndSample();
	}
	
	private void ResizeDragItem()
	{
		if(currentDragPlayer != null)
		{
			currentDragPlayer.GetComponent<BasePlayerItem>().ResizeForNormalUse();
		}
	}
	
	/// <summary>
	/// Handles the local effects of each drag phase, then always forwards the data to
	/// options.DragEventDelegate when one is set.
	/// </summary>
	private void DragEventDelegate(PlayerItemDragDrop.DragData dragData)
	{		
		ProfilerUtility.BeginSample("DragEventDelegate");
		
		switch(dragData.draggingAction)
		{
		case PlayerItemDragDrop.DragOperation.DRAG_BEGIN:
			isPlayerDragBeginning = true;
			StartCoroutine(OnDragBegin(dragData));
			break;
		case PlayerItemDragDrop.DragOperation.DRAG_MOVE:
			// Deck comparisons wait until OnDragBegin's delayed part has run.
			if(!isPlayerDragBeginning)
			{
				FindComparePlayer(dragData);
			}
			break;
		case PlayerItemDragDrop.DragOperation.DRAG_END:				
			// ResizeDragItem runs 0.2 s later, by name, on whatever currentDragPlayer holds at
			// that moment.
			Invoke("ResizeDragItem", RESIZE_DRAG_DELAY_TIME);
			isPlayerDragBeginning = false;
			setCarouselControlEnabled( ! isFormationMode );
			widgetDeckHeader.SetCompPlayerVisible(true, false);
			ToggleEmptyPlayer(false);
			// Removes a PlayerListItem object left under the widget's grandparent.
			Transform aTargetPlaceHolder = base.transform.parent.parent.FindChild("PlayerListItem");
			if(aTargetPlaceHolder != null)
			{
				Destroy(aTargetPlaceHolder.gameObject);
			}
			if(scenePlayerList != null)
			{
				// After a reserve drop, SwapEventDelegate has already rebuilt the list and set
				// isReserveRefreshed.
				if(!isReserveRefreshed)
				{
					scenePlayerList.RecreatePlayerList( PlayerProxy.instance.GetLocalPlayersNotInDeck(this.currentDeck), false );
				}
			}
			UpdateSubs(null, null);
			break;
		}

		if(this.options.DragEventDelegate != null)
		{
			this.options.DragEventDelegate(dragData);	
		}

		ProfilerUtility.EndSample();
	}
	
	private void UpdateSubTurns()
	{
		if (! options.isSubstituteMode)
			return;
		
		int numRemaining = MatchSummaryProxy.instance.GetRemainingSubstitutions();
		SimpleButtonUtility.SetLabelText(subInfoDisplay, LocalizationProxy.instance.GetKey("WidgetTeamDeck.SubInfo", numRemaining.ToString()));
	}
	
	/// <summary>
	/// In substitute mode, greys out a bench item when no substitutions remain or the player has
	/// already been subbed. Only the second case also shows the position lock.
	/// </summary>
	void DisableSubbedPlayers(PlayerItemFlat subPlayerItem)
	{
		if (! options.isSubstituteMode)
			return;
		
		bool isSubsAvailable = MatchSummaryProxy.instance.IsSubsAvailable();
		bool isPlayerSubbed = MatchSummaryProxy.instance.IsPlayerSubbed(subPlayerItem.InventoryId);
		if(!isSubsAvailable || isPlayerSubbed)
		{
			PlayerItemSpecialIconSetup spcSetup = DefaultIconSetup(subPlayerItem.player, subPlayerItem.InventoryId, false);
			spcSetup.isPositionLock = isPlayerSubbed;
			subPlayerItem.IconSetup = spcSetup;
			subPlayerItem.EnablePlayerItem(false);
		}
	}
	
	/// <summary>
	/// Base icon state used wherever icons are rebuilt: no lock or match in/out marks, a shadow
	/// only for mains, and stamina from GetStaminaPercentage. Bonus, boost and limited marks are
	/// computed against currentDeck unless the options hide them.
	/// </summary>
	PlayerItemSpecialIconSetup DefaultIconSetup(Player player, int inventoryID, bool isMainPlayer)
	{
		PlayerItemSpecialIconSetup setup = new PlayerItemSpecialIconSetup()
		{
			isPositionLock = false,
			isMatchIn = false,
			isMatchOut = false,
			isPlayerShadow = isMainPlayer,
			isVisibleStamina = true,
			staminaPercentage = GetStaminaPercentage(inventoryID),
			backgroundType = this.options.backgroundType
		};
		
		if(!options.isHideBonusEffects)
		{
			setup.bonusStatus = DeckProxy.GetBonusEventTypeForPlayerInDeck(currentDeck, player);
			setup.boostStatus = PlayerProxy.instance.IsBoostPlayer(player) ? PlayerItemEnums.BoostStatus.ENABLED : (PlayerItemEnums.BoostStatus)0;
			// Limited status is 1 when the proxy reports a limited supporting player, else 0.
			setup.limitedStatus = (PlayerItemEnums.LimitedStatus)((DeckProxy.instance.IsLimitedSupportingPlayer(currentDeck, player)) ? 1: 0);
		}

		return setup;
	}
		
	/// <summary>
	/// Returns -1 outside a match; in substitute mode, the player side's remaining stamina from
	/// MatchSummaryProxy.
	/// </summary>
	int GetStaminaPercentage(int inventoryID)
	{
		if(!options.isSubstituteMode)
		{
			return -1;
		}
		return MatchSummaryProxy.GetRemainingStamina(MatchDef.TeamSide.Player, inventoryID);
	}
	
	/// <summary>
	/// Runs only in substitute mode. Given an in/out pair, it records the change with
	/// MatchSummaryProxy and sets their in/out marks. It then rebuilds icons for every item in the
	/// current deck from the pending change data, locking players already subbed. Finally it
	/// updates the bench slots and the remaining-substitution label.
	/// </summary>
	private void UpdateSubs(BasePlayerItem playerItemIn, BasePlayerItem playerItemOut)
	{		
		if(!options.isSubstituteMode)
		{
			return;
		}
		
		NorroLin.MatchSummary.PlayerChangeData playerChangeData = MatchSummaryProxy.instance.PendingPlayerChangeData;
		if(playerItemIn != null && playerItemOut != null)
		{
			playerChangeData = MatchSummaryProxy.instance.UpdateSubstitutions(playerItemIn.player, playerItemOut.player);
			// from_bench is true when the pending data lists the incoming player as coming in; it
			// also decides that player's shadow.
			bool from_bench = playerChangeData.InPlayerInventoryIds.Contains(playerItemIn.InventoryId);
			PlayerItemSpecialIconSetup spcSetup_for_in = DefaultIconSetup(playerItemIn.player, playerItemIn.InventoryId, from_bench);
			spcSetup_for_in.isMatchIn = from_bench;
			playerItemIn.IconSetup = spcSetup_for_in;
			
			PlayerItemSpecialIconSetup spcSetup_for_out = DefaultIconSetup(playerItemOut.player, playerItemOut.InventoryId, false);
			spcSetup_for_out.isMatchOut = playerChangeData.OutPlayerInventoryIds.Contains(playerItemOut.InventoryId);
			playerItemOut.IconSetup = spcSetup_for_out;
		}
		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{
			PlayerItemSpecialIconSetup spcSetup = DefaultIconSetup(playerItem.player, playerItem.InventoryId , true);
			if(MatchSummaryProxy.instance.IsPlayerSubbed(playerItem.InventoryId) == false)
			{
				spcSetup.isMatchIn = playerChangeData.InPlayerInventoryIds.Contains(playerItem.InventoryId);
				spcSetup.isMatchOut = playerChangeData.OutPlayerInventoryIds.Contains(playerItem.InventoryId);
			}
			else
			{
				spcSetup.isPositionLock = true;
			}
			playerItem.IconSetup = spcSetup;
		}

		// this enabled reserve players don't go yellow when we shouldn't add more. these don't get initialized in init bc don't have positions yet
		bool isSubsAvailable = MatchSummaryProxy.instance.IsSubsAvailable();
		// Each bench slot is enabled only if its player has not been subbed and either
		// substitutions remain or the player is in the pending out list. With no substitutions
		// left, only a bench player just swapped out stays enabled.
		for(int subNumber = 1; subNumber <= substitutesByInvId.Count; subNumber++)
		{
			Transform sub = currentDeckTransform.FindChild("Sub" + subNumber);
			
			if(sub == null)
			{
				continue;
			}
			BasePlayerItem subBasePlayerItem = sub.GetComponent<BasePlayerItem>();
			
			bool areSubPlayersDisabled = !MatchSummaryProxy.instance.IsPlayerSubbed(subBasePlayerItem.InventoryId) && (isSubsAvailable || playerChangeData.OutPlayerInventoryIds.Contains(subBasePlayerItem.InventoryId));
			subBasePlayerItem.EnablePlayerItem(areSubPlayersDisabled);
		}
		
		UpdateSubTurns();
	}

	/// <summary>
	/// Marks mains whose position the proxy rates as out of position; bench items (-1) are never
	/// marked. Editable widgets only.
	/// </summary>
	private void HighlightBadPositions()
	{
		if(!options.isEditable)
		{
			return;
		}
		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{
			PlayerProxy.PositionStatus positionStatus = PlayerProxy.instance.GetPlayerPositionStatus(playerItem.player, playerItem.Position);
			bool isBadPosition = playerItem.Position != -1 && positionStatus == PlayerProxy.PositionStatus.PLAYER_OUT_OF_POSITION;
			playerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBad, isBadPosition);
		}		
	}
	
	private void ResetHighlightBestPosition()
	{
		// Stops every running highlight rotation and starts a fresh list.
		foreach (TweenRotation rotation in this.ThumbsUpPlayerPositions)
		{
			rotation.enabled = false;	
		}
		ThumbsUpPlayerPositions = new List<TweenRotation>();
	}
	
	/// <summary>
	/// The animation sits on the marker that SpawnShadow named shadow-&lt;Position&gt; beside the
	/// item. It is restarted and tracked for ResetHighlightBestPosition. Passing false only clears
	/// the icon.
	/// </summary>
	private void HighlightBestPosition(BasePlayerItem playerItem, bool isEnabled)
	{
		playerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBest, isEnabled);
		
		if(!isEnabled)
		{
			return;
		}

		Transform animTransform = playerItem.transform.parent.FindChild("shadow-" + playerItem.Position + "/Color/Anim");
		TweenRotation aTweenRotation = animTransform.GetComponent<TweenRotation>();
		aTweenRotation.enabled = true;
		aTweenRotation.ResetToBeginning();
		ThumbsUpPlayerPositions.Add(aTweenRotation);
	}
	
	/// <summary>
	/// For the dragged player, marks every other main position where the proxy says that player
	/// fits. The icon is set even on disabled items, but the rotation runs only on enabled ones.
	/// </summary>
	private void HighlightGoodPositions(BasePlayerItem draggingPlayer)
	{
		if(!options.isEditable)
		{
			return;
		}
		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{			
			PlayerProxy.PositionStatus positionStatus = PlayerProxy.instance.GetPlayerPositionStatus(draggingPlayer.player, playerItem.Position);
			bool isPositionRight = playerItem.Position != -1 &&
				playerItem.Position != draggingPlayer.Position &&
				positionStatus == PlayerProxy.PositionStatus.PLAYER_IN_RIGHT_POSITION;
			
			if(isPositionRight)
			{
				playerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBest, true);
				HighlightBestPosition(playerItem, playerItem.IsPlayerEnabled);
			}
		}
	}
	
	/// <summary>
	/// Limits drop targets at drag start. In a match, a dragged player already added makes every
	/// bench slot unavailable, and a drag from the bench leaves enabled only the items not yet
	/// added. Outside a match, when any item in the deck shares the dragged player's fifaId, only
	/// those items stay enabled.
	/// </summary>
	private void DisablePlayersCheck(BasePlayerItem draggedPlayer)
	{		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		
		if(options.isSubstituteMode)
		{
			if(MatchSummaryProxy.instance.IsPlayerAdded(draggedPlayer.player.inventoryId))
			{
				for(int subNumber = 1; subNumber <= substitutesByInvId.Count; subNumber++)
				{
					BasePlayerItem subBasePlayerItem = currentDeckTransform.FindChild("Sub" + subNumber).GetComponent<BasePlayerItem>();
					subBasePlayerItem.EnablePlayerItem(false);
				}
			}

			if(draggedPlayer.Position == -1)
			{
				foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
				{
					bool isDisabled = !MatchSummaryProxy.instance.IsPlayerAdded(playerItem.player.inventoryId);
					playerItem.EnablePlayerItem(isDisabled);
				}
			}
			return;
		}
			
		bool isSamePlayer = false;
		int draggedFifaId = PlayerProxy.instance.GetPlayerByConfigId(draggedPlayer.player.id).fifaId;
		if( itemsInCurrentDeck.Count < 1)
		{
			return;
		}
		
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{
			int targetFifaId = PlayerProxy.instance.GetPlayerByConfigId(playerItem.player.id).fifaId;
			if(targetFifaId == draggedFifaId)
			{
				isSamePlayer = true;
				break;
			}
		}
		
		if(isSamePlayer)
		{
			foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
			{
				int targetFifaId = PlayerProxy.instance.GetPlayerByConfigId(playerItem.player.id).fifaId;
				playerItem.EnablePlayerItem(targetFifaId == draggedFifaId);
			}
		}
	}
	
	/// <summary>
	/// Undoes DisablePlayersCheck and the good-position highlights at drag end, then restores the
	/// bad-position marks.
	/// </summary>
	private void EnablePlayers()
	{		
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		
		if(itemsInCurrentDeck.Count < 1)
		{
			return;
		}
		
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{
			playerItem.EnablePlayerItem(true);
			HighlightBestPosition(playerItem, false);
		}
		
		ResetHighlightBestPosition();
		HighlightBadPositions();
	}
	
	/// <summary>
	/// Applies a finished drop to the current deck's collections. Each item is classed as a main (a
	/// key in playersInvIdToPositions) or a bench player (in substitutesByInvId), and the matching
	/// case below updates positions, bench order, captaincy and substitution state. In a reserve
	/// drop, playerItem1 comes from the list and playerItem2 is the deck item it replaces.
	/// </summary>
	private void SwapEventDelegate(PlayerItemDragDrop.SwapData swapData)
	{
		ProfilerUtility.BeginSample("SwapEventDelegate");
		DebugUtils.Log ("SWAPPING! " + swapData.playerItem1.InventoryId + " " + swapData.playerItem2.InventoryId + " " + swapData.playerItem1.gameObject.name + " " + swapData.playerItem2.gameObject.name);
		// I dragged a player from the players list with an empty space
		if(swapData.playerItem1.InventoryId == 0 || swapData.playerItem2.InventoryId == 0
			|| swapData.playerItem1.player == null || swapData.playerItem2.player == null)
		{
			DebugUtils.LogWarning ("drag with empty player, ignoring");
			ProfilerUtility.EndSample();
			return;
		}
		
		widgetDeckHeader.SetCompPlayerVisible(false, false);
		
		int playerItem1InventoryIdFormation = 0;
		int playerItem2InventoryIdFormation = 0;
		int playerItem1InventoryIdSub = 0;
		int playerItem2InventoryIdSub = 0;
		
		foreach(KeyValuePair<int, int> kpv in playersInvIdToPositions)
		{
			DebugUtils.Assert(kpv.Value > -1, "main positions must be greater than or equal to 0");
			DebugUtils.Assert(kpv.Key != 0, "main ids must be greater than 0");
			if(kpv.Key == swapData.playerItem1.InventoryId)
			{
				playerItem1InventoryIdFormation = kpv.Key;
			}
			else if(kpv.Key == swapData.playerItem2.InventoryId)
			{
				playerItem2InventoryIdFormation = kpv.Key;
			}
		}
		foreach(int kpv in substitutesByInvId)
		{
			if(kpv == swapData.playerItem1.InventoryId)
			{
				playerItem1InventoryIdSub = kpv;
			}
			else if(kpv == swapData.playerItem2.InventoryId)
			{
				playerItem2InventoryIdSub = kpv;
			}
		}
		
		
		// A player may not be both main and bench, and playerItem2 must be in the deck; otherwise
		// the drop changes nothing.
		bool isMainCheckA = playerItem1InventoryIdFormation == 0 || playerItem1InventoryIdSub == 0;
		bool isMainCheckB = playerItem2InventoryIdFormation == 0 || playerItem2InventoryIdSub == 0;
		bool failsBoth = playerItem2InventoryIdFormation != 0 || playerItem2InventoryIdSub != 0;
		
		DebugUtils.Assert(isMainCheckA, "player 1 and sub player 1 both exist?");
		DebugUtils.Assert(isMainCheckB, "player 2 and sub player 2 both exist?");

		if(!isMainCheckA || !isMainCheckB || !failsBoth)
		{
			// one of our dragging players was an empty player, do not do modifications
			ProfilerUtility.EndSample();
			return;
		}
		
		// From the proxy's post-swap deck only deckStats is used, copied to currentDeck below; the
		// collections are edited here.
		Deck nextDeck = DeckProxy.instance.DeckAfterSwap(this.currentDeck, swapData.playerItem1.player, swapData.playerItem1.Position, swapData.playerItem2.player, swapData.playerItem2.Position, swapData.isFromPlayerList);
		if(!swapData.isFromPlayerList)
		{
			// swap names in objects, so don't need to move objects
			string temp = swapData.playerItem1.gameObject.name;
			swapData.playerItem1.gameObject.name = swapData.playerItem2.gameObject.name;
			swapData.playerItem2.gameObject.name = temp;
		}
		else // coming from reserves
		{
			// The displaced deck item is destroyed; the loader is rerun below for the new player.
			Destroy(swapData.playerItem2.gameObject);
		}
		
		// Main on main: positions are exchanged, so item1 at 3 and item2 at 7 end at 7 and 3.
		if(playerItem1InventoryIdFormation != 0)
		{
			if(playerItem2InventoryIdFormation != 0)
			{
				int pos1 = playersInvIdToPositions[playerItem1InventoryIdFormation];
				int pos2 = playersInvIdToPositions[playerItem2InventoryIdFormation];
				
				playersInvIdToPositions.Remove(playerItem1InventoryIdFormation);
				playersInvIdToPositions.Add(playerItem1InventoryIdFormation, pos2);
				
				playersInvIdToPositions.Remove(playerItem2InventoryIdFormation);
				playersInvIdToPositions.Add(playerItem2InventoryIdFormation, pos1);
				
				// swap positions in swapdata to they match their transform
				swapData.playerItem1.Position = pos2;
				swapData.playerItem2.Position = pos1;
			}
			else
			{
				// Main on bench: the bench player takes the main's position, and the main takes
				// the bench player's slot index, so bench order is kept. In a match this counts as
				// item2 in and item1 out.
				int curOccupants = playersInvIdToPositions[playerItem1InventoryIdFormation];
				playersInvIdToPositions.Remove(playerItem1InventoryIdFormation);
				playersInvIdToPositions.Add(playerItem2InventoryIdSub, curOccupants);
				int index = substitutesByInvId.IndexOf(playerItem2InventoryIdSub);
				substitutesByInvId.RemoveAt(index);
				substitutesByInvId.Insert(index, swapData.playerItem1.InventoryId);
				
				swapData.playerItem1.Position = -1;
				swapData.playerItem2.Position = curOccupants;
				
				UpdateSubs(swapData.playerItem2, swapData.playerItem1);
			}
		}
		else if(swapData.isFromPlayerList)
		{
			// Reserve on deck: the reserve player replaces item2 in its main position or bench
			// slot, and takes the captaincy if item2 held it.
			int playerItem2InventoryId = playerItem2InventoryIdFormation == 0 ? playerItem2InventoryIdSub : playerItem2InventoryIdFormation;
			
			if(playerItem2InventoryIdFormation != 0)
			{
				int pos = playersInvIdToPositions[playerItem2InventoryIdFormation];
				
				playersInvIdToPositions.Remove(playerItem2InventoryIdFormation);
				playersInvIdToPositions.Add(swapData.playerItem1.InventoryId, pos);
				
				swapData.playerItem1.Position = swapData.playerItem2.Position;
			}
			else
			{
				int indexToReplace = substitutesByInvId.IndexOf(playerItem2InventoryIdSub);
				substitutesByInvId.RemoveAt(indexToReplace);
				substitutesByInvId.Insert(indexToReplace, swapData.playerItem1.InventoryId);
			}
			
			if(currentDeck.captainInvId == playerItem2InventoryId)
			{
				SetCaptainPlayerItem(currentDeck.deckId, swapData.playerItem1);
			}
		}
		else if(playerItem2InventoryIdFormation != 0)
		{
			// Bench on main: the mirror of the main-on-bench case, with item1 coming in.
			int pos = playersInvIdToPositions[playerItem2InventoryIdFormation];
			
			playersInvIdToPositions.Remove(playerItem2InventoryIdFormation);
			playersInvIdToPositions.Add(playerItem1InventoryIdSub, pos);
			int index = substitutesByInvId.IndexOf(playerItem1InventoryIdSub);
			substitutesByInvId.RemoveAt(index);
			substitutesByInvId.Insert(index, swapData.playerItem2.InventoryId);
			
			swapData.playerItem1.Position = pos;
			swapData.playerItem2.Position = -1;
			
			UpdateSubs(swapData.playerItem1, swapData.playerItem2);
		}
		else
		{
			// Bench on bench: the two slot indices are exchanged, so [11, 22, 33] with 11 and 33
			// swapped gives [33, 22, 11]. Both indices are read before the list changes.
			int swapIndex1 = substitutesByInvId.IndexOf(swapData.playerItem1.InventoryId);
			int swapIndex2 = substitutesByInvId.IndexOf(swapData.playerItem2.InventoryId);

			substitutesByInvId.RemoveAt(swapIndex1);
			substitutesByInvId.Insert(swapIndex1, swapData.playerItem2.InventoryId);

			substitutesByInvId.RemoveAt(swapIndex2);
			substitutesByInvId.Insert(swapIndex2, swapData.playerItem1.InventoryId);
		}
		
		currentDeck.deckStats = nextDeck.deckStats;
		currentDeck.playersInvIdToPositions = playersInvIdToPositions;
		currentDeck.substitutesByInvId = substitutesByInvId;

		// A reserve drop also rebuilds the reserve list and marks it refreshed, so DRAG_END and
		// SetupPlayerItemFlats skip their own refresh. It sends a preview of the changed decks,
		// blocks input and reruns the loader, which unblocks input when it finishes.
		if(swapData.isFromPlayerList)
		{
			scenePlayerList.RecreatePlayerList( PlayerProxy.instance.GetLocalPlayersNotInDeck(this.currentDeck), false);
			this.isReserveRefreshed = true;
			
			List<DeckChangeInDto> changedDecks = ChangedDeckInDto();
			if(changedDecks.Count > 0)
			{
				DeckProxy.instance.ChangeDeckPreview(ChangedDeckInDto(), GetCurrentDeckId());
			}
			this.isDragFromListSuccess = true;
			DisableAllButtons();
			StartCoroutine(LoadPlayerItemsAndPreRender());
		}

		SetCurrentDeckText(false);
		ProfilerUtility.EndSample();
	}
	
	/// <summary>
	/// Rebuilds every current item's icons from DefaultIconSetup, with the shadow on for mains.
	/// </summary>
	public void DeckPreviewFinished()
	{
		List<BasePlayerItem> itemsInCurrentDeck = GetPlayerItemsInCurrentDeck();
		foreach(BasePlayerItem playerItem in itemsInCurrentDeck)
		{
			playerItem.IconSetup = DefaultIconSetup(playerItem.player, playerItem.InventoryId, playerItem.Position != -1);
		}
	}
	
	/// <summary>
	/// Opens the player window for an item unless the carousel is animating, the tutorial is
	/// unfinished or a detail view is open. The carousel stays disabled until
	/// PlayerItemButtonPressed re-enables it.
	/// </summary>
	private void PressEvent( BasePlayerItem playerItem )
	{
		if(carouselControl != null && carouselControl.IsAnimating == true)
		{
			return;
		}

		if(TutorialProxy.instance.IsTutorialFinished == false || WidgetPlayerListDetail.IsActive() == true)
		{
			return;
		}
				
		
		WidgetTeamPlayerWindow.Options windowOptions = new WidgetTeamPlayerWindow.Options();
		windowOptions.playerItem = playerItem;
		windowOptions.buttonPressed = PlayerItemButtonPressed;
		windowOptions.isSubstitutionMode = options.isSubstituteMode;
		bool isCaptainButtonVisible = playerItem.InventoryId == currentDeck.captainInvId;
		windowOptions.isCaptain = isCaptainButtonVisible;
		widgetTeamPlayerWindow = WidgetTeamPlayerWindow.Create(teamWindow.gameObject, windowOptions);
		setCarouselControlEnabled( false );
	}
	
	private void PressEventDrag( PlayerItemDragDrop.PressData pressData )
	{
		PressEvent( pressData.playerItem );
	}
	
	/// <summary>
	/// Taps open the window only in formation mode, where dragging is off; otherwise presses arrive
	/// through PressEventDrag.
	/// </summary>
	private void PressEventTap( BasePlayerItem playerItem, PlayerListWindow.TapMode mode )
	{
		if(isFormationMode == false )
			return;
		
		PressEvent( playerItem );
	}

	
	/// <summary>
	/// Any button restores the carousel unless formation mode is on; CAPTAIN moves the captaincy to
	/// this item in the current deck.
	/// </summary>
	private void PlayerItemButtonPressed(WidgetTeamPlayerWindow.ButtonType buttonType, BasePlayerItem playerItem)
	{
		setCarouselControlEnabled(!isFormationMode);
		
		switch(buttonType)
		{
		case WidgetTeamPlayerWindow.ButtonType.CLOSE:
			// noop
			break;
		case WidgetTeamPlayerWindow.ButtonType.DETAIL:
			WidgetPlayerListDetail.Create(playerItem.player);
			break;
		case WidgetTeamPlayerWindow.ButtonType.TRAINING:
			widgetTeamPlayerWindow.Hide();
			options.trainingButtonPressed(playerItem.player);
			break;
		case WidgetTeamPlayerWindow.ButtonType.CAPTAIN:
			SetCaptainPlayerItem(currentDeck.deckId, playerItem);
			break;
		}
	}
		
	/// <summary>
	/// Hit-tests the drag point against a 0.15 by 0.2 box, built from DRAG_PROCESS_TIME and
	/// RESIZE_DRAG_DELAY_TIME, centred on each child's world position. The first enabled item other
	/// than the dragged one whose box contains it drives a header comparison of the current deck
	/// with the proxy's post-swap deck. With no hit, the header is reset once, and isDeckStatsReset
	/// prevents repeated resets on later moves.
	/// </summary>
	private void FindComparePlayer(PlayerItemDragDrop.DragData dragData)
	{	
		ProfilerUtility.BeginSample("WidgetTeamDeck.FindComparePlayer");
		Vector2 aDragPosition = dragData.position;
		BasePlayerItem dragPlayerBasePlayerItem = currentDragPlayer.GetComponent<BasePlayerItem>();
		
		foreach(Transform item in currentDeckTransform)
		{
			Bounds b = new Bounds(item.position, new Vector2(DRAG_PROCESS_TIME, RESIZE_DRAG_DELAY_TIME));
			BasePlayerItem aTargetBasePlayerItem = item.GetComponent<BasePlayerItem>();
			if(aTargetBasePlayerItem != null
				&& aTargetBasePlayerItem.IsPlayerEnabled
				&& item.name != currentDragPlayer.name
				&& b.Contains(aDragPosition))
			{
				
				widgetDeckHeader.ShowCompPlayer(false, aTargetBasePlayerItem);
				
				Deck tempDeck = DeckProxy.instance.DeckAfterSwap(this.currentDeck, dragPlayerBasePlayerItem.player, dragPlayerBasePlayerItem.Position, aTargetBasePlayerItem.player, aTargetBasePlayerItem.Position, dragData.isFromPlayerList);
				widgetDeckHeader.CompareDecks(this.currentDeck, tempDeck, DeckProxy.instance.LocalBaseDeckStats(this.currentDeck), dragData.isFromPlayerList);
				isDeckStatsReset = false;
				ProfilerUtility.EndSample();
				return;
			}
		}
		
		if(!isDeckStatsReset)
		{
			isDeckStatsReset = true;
			widgetDeckHeader.SetCompPlayerVisible(false, false);
			SetCurrentDeckText(true);
		}
		ProfilerUtility.EndSample();
	}
	
	/// <summary>
	/// Direct children of the current Area1 that carry a BasePlayerItem with a player; children
	/// without one, or with no player, are skipped.
	/// </summary>
	private List<BasePlayerItem> GetPlayerItemsInCurrentDeck()
	{
		List<BasePlayerItem> playerItems = new List<BasePlayerItem>();
		BasePlayerItem tempPlayerItem = null;
		for(int i = 0, ilen = currentDeckTransform.childCount; i < ilen; ++i)
		{
			tempPlayerItem = currentDeckTransform.GetChild(i).GetComponent<BasePlayerItem>();
			if(tempPlayerItem != null && tempPlayerItem.player != null)
			{
				playerItems.Add(tempPlayerItem);
			}
		}
		return playerItems;
	}
	
	public void AdjuestDepth(int adjustment)
	{
		NGUITools.AdjustDepth(teamWindow.gameObject, adjustment);
	}
		
	private Dictionary<int, Deck> decks;
	private Dictionary<int, Player> playersByInventoryId;
		
	private Deck currentDeck;
	/// <summary>
	/// Current deck id, 1-based once Init has run; deckTransforms is indexed by currentDeckTab - 1.
	/// </summary>
	private int currentDeckTab;
	private CarouselControl carouselControl;
	/// <summary>
	/// Area1 of each deck page, in deck id order.
	/// </summary>
	private List<Transform> deckTransforms;
	private Transform currentDeckTransform;
	
	private GameObject currentDragPlayer;
	
	private WidgetTeamFormation widgetTeamFormation;
	
	//@the scene player list and reserve player list -- see attribute 'playerListButton'
	private PlayerListWindow scenePlayerList;

	private bool isFormationMode;
	private bool isFormationModeAnimating;
	private bool isFormationChangeAnimating;
	
	private bool isReserveOpen;
	
	private bool isDeckSameAsLast;
	/// <summary>
	/// Set after a reserve drop; it stops DRAG_END from rebuilding the list and
	/// SetupPlayerItemFlats from showing flats. Cleared when the reserve button opens the list.
	/// </summary>
	private bool isReserveRefreshed;
	private Dictionary<int, Vector2> playerInvIdToOriginalPosition;
	/// <summary>
	/// True once the header has been reset after the drag leaves every drop target, so
	/// FindComparePlayer resets it only once.
	/// </summary>
	private bool isDeckStatsReset;
	/// <summary>
	/// True from DRAG_BEGIN until OnDragBegin's delayed part or DRAG_END clears it.
	/// </summary>
	private bool isPlayerDragBeginning;
	public bool isDragFromListSuccess = false;
	
	//all these generated from the pool - must be cleared on destroy
	private List<Player> m_playerItemsToLoad = new List<Player>();
	/// <summary>
	/// Captain item per deck key, so its icon can be switched off when the captaincy moves.
	/// </summary>
	private Dictionary<int, BasePlayerItem> captainPlayerItems = new Dictionary<int, BasePlayerItem>();
	private HashSet<PlayerItemFlat> m_playerItemFlats = new HashSet<PlayerItemFlat>();
	/// <summary>
	/// Position markers per deck id; ClearSpawnedItems despawns them all, and a formation change
	/// despawns the current deck's.
	/// </summary>
	private Dictionary<int, List<Transform>> playerItemPositionColors = new Dictionary<int, List<Transform>>();
	private List<TweenRotation> ThumbsUpPlayerPositions = new List<TweenRotation>();
	
	private Options options;
	/// <summary>
	/// Maps inventory id to position id for the deck last passed to SetCurrentPlayersInDeck; it is
	/// the same dictionary object as that deck's.
	/// </summary>
	private Dictionary<int, int> playersInvIdToPositions{ get; set; }
	/// <summary>
	/// Bench inventory ids in slot order: index n - 1 fills Sub&lt;n&gt;.
	/// </summary>
	private List<int> substitutesByInvId{ get; set; }
	
	private PlayerListButton playerListButton;
	
	private GameObject positionColorPrefab;
	private PlayerItemFlatTextures m_playerItemFlatTextures;
	
	private bool isWidgetLoaded;
	private WidgetTeamPlayerWindow widgetTeamPlayerWindow;
	/// <summary>
	/// subsArea's home position, restored by ResetWidgets.
	/// </summary>
	private Vector3 subsAreaPosition = Vector3.zero;
}
