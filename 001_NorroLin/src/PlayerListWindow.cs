/*
 * Shows a paged grid of player cards and tracks which of them are checked or disabled. BuildItems
 * sorts and filters the static list with the filter bar's last choice and spawns one card per
 * player onto carousel pages of four by three cells. It then reapplies the tap mode and the
 * disabled and checked marks, matching players by inventory id. A tap records the player, updates
 * the checked list or opens a player window, depending on the mode, and is then passed on to
 * tapActionCallback. InitVisuals must run first, because BuildItems and the header setters use the
 * carousel and header it sets up.
 */
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// The squad list: the players set with SetPlayersOnList laid out as flat cards on carousel pages,
/// with the sort and filter bar, an info header for costs, and the checked players. The list
/// contents, the checked players and the last touched player are static, so they outlive the
/// window between scenes.
/// </summary>
public class PlayerListWindow : SingletonMono<PlayerListWindow>
{
	/// <summary>
	/// A mode counts as checking when all its bits lie within CHECKING.
	/// </summary>
	[System.Flags]
	public enum TapMode
	{
		NONE = 0,
		SINGLE_TAP = 1,
		SINGLE_TAP_CHECKING = 4,
		/// <summary>
		/// OnItemTapped compares modes with ==, so CHECKING means many players can be checked and
		/// SINGLE_TAP_CHECKING means only one.
		/// </summary>
		CHECKING = 2 | 4,
		DRAG_N_DROP = 8,
	}

	/// <summary>
	/// The member names double as the child names of the header labels, which InitVisuals creates
	/// and the lookups find by ToString; renaming one breaks those lookups.
	/// </summary>
	public enum InfoPanelItems
	{
		cost,
		experience,
		levelUp,
		successRate,
	}

	public enum ButtonName
	{
		backButton,
		okButton,
	}

	public delegate void TapAction(TapMode mode);

	private const int COLUMNS = 4;
	private const int ROWS = 3;
	/// <summary>
	/// Each cell is the card size plus a 20 unit gap.
	/// </summary>
	private const float CELL_WIDTH = BasePlayerItem.WIDTH + 20f;
	private const float CELL_HEIGHT = BasePlayerItem.HEIGHT + 20f;
	private const string INFO_HEADER = "InfoHeader";
	private const string INVENTORY_SIZE = "inventorySize";
	private const string LIST_MESSAGE = "ListMessage";
	private static readonly Color TP_HIGHLIGHT_COLOR = new Color(1f, 0.85f, 0f, 1f);

	public static Player lastTouchedItem;
	public static List<Player> playersChecked = new List<Player>();
	/// <summary>
	/// SetPlayersOnList turns null into an empty array, so this is never null.
	/// </summary>
	private static Player[] playersOnList = new Player[0];

	public TapAction tapActionCallback;
	public bool showAsPopPup = false;
	public GameObject widgetOpener;

	private TapMode _tapMode = TapMode.SINGLE_TAP;
	private PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup();
	private WidgetTeamPlayerWindow.ButtonPressed playerWindowCallback;
	private PlayerItemDragDrop.DragDelegate dragDelegate;
	private PlayerItemDragDrop.SwapDelegate swapDelegate;
	/// <summary>
	/// A value of 0 or less means no limit; see IsMaxSelectableReached.
	/// </summary>
	private int maxCheckablePlayers = 0;
	/// <summary>
	/// Holds inventory ids, so the marks survive card rebuilds and match other Player instances of
	/// the same player.
	/// </summary>
	private HashSet<int> disabledInventoryIds = new HashSet<int>();
	/// <summary>
	/// Null until a filter button is pressed; SortAndFilter then keeps the list order.
	/// </summary>
	private WidgetCommonFilter.ButtonInfo lastButtonInfo;

	private CarouselControl carousel;
	private WidgetCommonFilter widgetCommonFilter;
	private Transform infoHeader;
	private UILabel listMessage;
	private List<BasePlayerItem> items = new List<BasePlayerItem>();
	/// <summary>
	/// The sorted and filtered array the current cards were built from.
	/// </summary>
	private Player[] playersShown = new Player[0];

	public bool isPlayerItemsLoaded { get; private set; }

	public TapMode tapMode
	{
		get { return _tapMode; }
		set
		{
			// Existing cards are updated here; cards built later get the mode in BuildItems.
			_tapMode = value;
			foreach (BasePlayerItem item in items)
			{
				ApplyTapMode(item);
			}
		}
	}

	public PlayerItemSpecialIconSetup IconSetup
	{
		set
		{
			iconSetup = value;
			foreach (BasePlayerItem item in items)
			{
				item.IconSetup = iconSetup;
			}
			ApplyDisabledAndChecked();
		}
	}

	#region Static list state

	public static void SetPlayersOnList(Player[] players, bool resetChecked = true)
	{
		playersOnList = (players != null) ? players : new Player[0];
		// The cards are not rebuilt here; RecreatePlayerList does that.
		if (resetChecked)
		{
			playersChecked.Clear();
		}
	}

	public static void SetCheckedPlayers(Player[] players)
	{
		// Replaces the list object rather than filling it, so a reference held to the old list no
		// longer sees changes; players must not be null.
		playersChecked = new List<Player>(players);
		if (instance != null)
		{
			instance.ApplyDisabledAndChecked();
		}
	}

	/// <summary>
	/// The players the list shows now, after sorting and filtering.
	/// </summary>
	public static Player[] GetPlayersInsideList()
	{
		// Before the first BuildItems, or with no window, this is the raw list, unsorted and
		// unfiltered.
		if (instance != null && instance.isPlayerItemsLoaded)
		{
			return instance.playersShown;
		}
		return playersOnList;
	}

	#endregion

	#region Set up

	/// <summary>
	/// Builds the filter bar, the info header and the pages of cards for the given scene; the
	/// scene's saved sort order is applied.
	/// </summary>
	public void InitVisuals(SceneManager.SceneName sceneName)
	{
		// An existing carousel, even an inactive one, is reused; otherwise a new one is created.
		carousel = GetComponentInChildren<CarouselControl>(true);
		if (carousel == null)
		{
			GameObject carouselObj = NGUITools.AddChild(gameObject);
			carouselObj.name = "Carousel";
			carousel = carouselObj.AddComponent<CarouselControl>();
		}

		// The header is built only once: one label per InfoPanelItems name plus the inventory
		// size, hidden at first.
		infoHeader = transform.FindChild(INFO_HEADER);
		if (infoHeader == null)
		{
			infoHeader = NGUITools.AddChild(gameObject).transform;
			infoHeader.name = INFO_HEADER;
			foreach (InfoPanelItems item in System.Enum.GetValues(typeof(InfoPanelItems)))
			{
				AddHeaderLabel(item.ToString());
			}
			AddHeaderLabel(INVENTORY_SIZE);
			infoHeader.gameObject.SetActive(false);
		}
		UpdateInventorySize();

		Transform message = transform.FindChild(LIST_MESSAGE);
		if (message == null)
		{
			message = NGUITools.AddChild(gameObject).transform;
			message.name = LIST_MESSAGE;
			message.gameObject.AddComponent<UILabel>();
		}
		listMessage = message.GetComponent<UILabel>();
		message.gameObject.SetActive(false);

		WidgetCommonFilter.Options filterOptions = new WidgetCommonFilter.Options();
		// All three filter bar callbacks go to one handler, which stores the choice and rebuilds
		// the cards.
		filterOptions.sortProperties = WidgetCommonFilter.playerPropertiesKeys;
		filterOptions.filterButtonPressed = OnFilterButtonPressed;
		filterOptions.sortButtonPressed = OnFilterButtonPressed;
		filterOptions.ascendantButtonPressed = OnFilterButtonPressed;
		widgetCommonFilter = WidgetCommonFilter.Create(gameObject, filterOptions);
		widgetCommonFilter.InitPlayerFilterButtons(false);

		// The cards are built first in list order; the scene's saved sort is loaded after they
		// exist.
		lastButtonInfo = null;
		BuildItems();
		widgetCommonFilter.LoadDefaultSort(sceneName);
	}

	private void AddHeaderLabel(string labelName)
	{
		GameObject go = NGUITools.AddChild(infoHeader.gameObject);
		go.name = labelName;
		go.AddComponent<UILabel>();
	}

	public void SetPlayerWindowCallback(WidgetTeamPlayerWindow.ButtonPressed callback)
	{
		playerWindowCallback = callback;
	}

	public void SetDragEventDelegate(PlayerItemDragDrop.DragDelegate callback)
	{
		dragDelegate = callback;
		foreach (BasePlayerItem item in items)
		{
			ApplyTapMode(item);
		}
	}

	public void SetSwapEventDelegate(PlayerItemDragDrop.SwapDelegate callback)
	{
		swapDelegate = callback;
		foreach (BasePlayerItem item in items)
		{
			ApplyTapMode(item);
		}
	}

	public void SetMaxCheckablePlayers(int max)
	{
		maxCheckablePlayers = max;
	}

	#endregion

	#region List contents

	/// <summary>
	/// New contents for the list, rebuilt at once.
	/// </summary>
	public void RecreatePlayerList(Player[] players, bool resetChecked = true)
	{
		SetPlayersOnList(players, resetChecked);
		BuildItems();
		UpdateInventorySize();
	}

	/// <summary>
	/// New contents for the list; the checked players are kept.
	/// </summary>
	public void RefreshPlayerIconsWithPlayersList(Player[] players)
	{
		RecreatePlayerList(players, false);
	}

	public void DisablePlayers(List<Player> players)
	{
		// The set is replaced, not added to; null entries are skipped.
		disabledInventoryIds.Clear();
		foreach (Player player in players)
		{
			if (player != null)
			{
				disabledInventoryIds.Add(player.inventoryId);
			}
		}
		ApplyDisabledAndChecked();
	}

	public void EnablePlayers()
	{
		disabledInventoryIds.Clear();
		ApplyDisabledAndChecked();
	}

	public void UncheckAllPlayers()
	{
		playersChecked.Clear();
		ApplyDisabledAndChecked();
	}

	public bool IsMaxSelectableReached()
	{
		// Example: a max of 3 with 3 checked gives true; a max of 0 always gives false.
		return maxCheckablePlayers > 0 && playersChecked.Count >= maxCheckablePlayers;
	}

	public List<int> GetInventoriesFromCheckedPlayers()
	{
		List<int> inventoryIds = new List<int>();
		foreach (Player player in playersChecked)
		{
			inventoryIds.Add(player.inventoryId);
		}
		return inventoryIds;
	}

	private void BuildItems()
	{
		foreach (BasePlayerItem item in items)
		{
			// Old cards go back to the pool before new ones are spawned.
			SpawnPoolUtility.Despawn(item);
		}
		items.Clear();

		playersShown = SortAndFilter(playersOnList);
		int perPage = COLUMNS * ROWS;
		// This is ceiling division with at least one page: 25 players at 12 per page gives (25 +
		// 11) / 12 = 3 pages, and 0 players gives 1.
		carousel.numberOfPages = Mathf.Max(1, (playersShown.Length + perPage - 1) / perPage);
		List<GameObject> pages = carousel.GetPages();
		for (int i = 0; i < playersShown.Length; i++)
		{
			// Example: index 13 goes to page 1 (13 / 12), cell 1 (13 % 12).
			Transform page = pages[i / perPage].transform;
			PlayerItemFlat item = PlayerItemFlat.Spawn(page, playersShown[i]);
			int cell = i % perPage;
			// The grid is centred: x = (column - 1.5) * CELL_WIDTH and y = (1 - row) *
			// CELL_HEIGHT. Cell 5 is column 1, row 1, so x = -0.5 * CELL_WIDTH and y = 0.
			item.transform.localPosition = new Vector3(
				(cell % COLUMNS - (COLUMNS - 1) * 0.5f) * CELL_WIDTH,
				((ROWS - 1) * 0.5f - cell / COLUMNS) * CELL_HEIGHT,
				0f);
			item.name = "PlayerListItem";
			item.AddTapCallback(OnItemTapped);
			item.IconSetup = iconSetup;
			ApplyTapMode(item);
			// The tutorial drags the scouted player's card from this list onto the deck.
			TutorialHelper.instance.SetTutorialDragPlayerItem(item);
			items.Add(item);
		}
		ApplyDisabledAndChecked();
		// Keeps the page in range when the list shrinks; for example, page 2 with now one page
		// moves to page 0.
		if (carousel.GetCurrentPageIndex() >= carousel.numberOfPages)
		{
			carousel.SetCurrentPageIndex(carousel.numberOfPages - 1);
		}
		isPlayerItemsLoaded = true;
	}

	private void ApplyTapMode(BasePlayerItem item)
	{
		item.SetTapMode(_tapMode);
		// Drag handlers are attached only in drag mode, and the delegate setters call this again
		// so the cards pick up new handlers.
		if (_tapMode == TapMode.DRAG_N_DROP)
		{
			item.SetupDragDropPlayer(dragDelegate, swapDelegate, null);
		}
	}

	private void ApplyDisabledAndChecked()
	{
		// Matching by inventory id lets Player objects from another array still mark the right
		// card.
		HashSet<int> checkedIds = new HashSet<int>(GetInventoriesFromCheckedPlayers());
		foreach (BasePlayerItem item in items)
		{
			if (item.player == null)
			{
				continue;
			}
			item.EnablePlayerItem(!disabledInventoryIds.Contains(item.player.inventoryId));
			item.SetChecked(checkedIds.Contains(item.player.inventoryId));
		}
	}

	/// <summary>
	/// Applies the filter bar's last choice: group filter, sort key and direction.
	/// </summary>
	private Player[] SortAndFilter(Player[] players)
	{
		if (lastButtonInfo == null)
		{
			return players;
		}
		List<Player> list = new List<Player>();
		// A filterIndex of 0 means no group filter. Otherwise only players whose inventory id is
		// in that group are kept, in their current order.
		if (lastButtonInfo.filterIndex > 0)
		{
			HashSet<int> inGroup = new HashSet<int>();
			foreach (Player player in SingletonMono<PlayerProxy>.instance.GetLocalPlayersWithGroupId(lastButtonInfo.filterIndex))
			{
				inGroup.Add(player.inventoryId);
			}
			foreach (Player player in players)
			{
				if (inGroup.Contains(player.inventoryId))
				{
					list.Add(player);
				}
			}
		}
		else
		{
			list.AddRange(players);
		}

		string[] sortProperties;
		// inventoryId is a second sort key, so players with equal values get a fixed order.
		switch ((WidgetCommonFilter.SortPlayer)lastButtonInfo.sortIndex)
		{
		case WidgetCommonFilter.SortPlayer.Overall:
			sortProperties = new string[] { "potentialRating", "inventoryId" };
			break;
		case WidgetCommonFilter.SortPlayer.Stars:
			sortProperties = new string[] { "rarity", "inventoryId" };
			break;
		case WidgetCommonFilter.SortPlayer.Level:
			sortProperties = new string[] { "level", "inventoryId" };
			break;
		case WidgetCommonFilter.SortPlayer.LimitBreak:
			sortProperties = new string[] { "rebirths", "inventoryId" };
			break;
		case WidgetCommonFilter.SortPlayer.Position:
			// These cases sort on the kadai slot records rather than on Player, so they go through
			// SortByKadaiSlots and return early.
			return SortByKadaiSlots(list, "inDeck", "fifaId");
		case WidgetCommonFilter.SortPlayer.KadaiNum:
			return SortByKadaiSlots(list, "numKadaiSlot", "fifaId", "numActiveSlots");
		case WidgetCommonFilter.SortPlayer.Drbbl:
			return SortByKadaiSlots(list, "DRIBBLE", "fifaId");
		case WidgetCommonFilter.SortPlayer.Pass:
			return SortByKadaiSlots(list, "PASS", "fifaId");
		case WidgetCommonFilter.SortPlayer.Shoot:
			return SortByKadaiSlots(list, "SHOOT", "fifaId");
		case WidgetCommonFilter.SortPlayer.Def:
			return SortByKadaiSlots(list, "DEFENSE", "fifaId");
		case WidgetCommonFilter.SortPlayer.Physical:
			return SortByKadaiSlots(list, "PHYSICAL", "fifaId");
		default:
			sortProperties = new string[] { "inventoryId" };
			break;
		}
		return SortFilterHelper.SortListWithMultipleProperties<Player>(list, sortProperties, lastButtonInfo.ascendant).ToArray();
	}

	/// <summary>
	/// Sorts by the properties of each player's kadai slots, as the kadai player list does
	/// (SceneKadaiPlayer.SortPlayers).
	/// </summary>
	private Player[] SortByKadaiSlots(List<Player> players, params string[] sortProperties)
	{
		List<KadaiProxy.PlayerKadaiSlots> slots = SingletonMono<KadaiProxy>.instance.GetAllPlayerKadaiSlots(players.ToArray());
		List<Player> sorted = new List<Player>();
		// The output order follows the sorted slot records, and each record gives back its player.
		foreach (KadaiProxy.PlayerKadaiSlots slot in SortFilterHelper.SortListWithMultipleProperties<KadaiProxy.PlayerKadaiSlots>(slots, sortProperties, lastButtonInfo.ascendant))
		{
			sorted.Add(slot.player);
		}
		return sorted.ToArray();
	}

	private void OnFilterButtonPressed(WidgetCommonFilter.ButtonInfo buttonInfo)
	{
		lastButtonInfo = buttonInfo;
		BuildItems();
	}

	#endregion

	#region Taps

	private void OnItemTapped(BasePlayerItem item, TapMode mode)
	{
		if (item.player == null)
		{
			return;
		}
		lastTouchedItem = item.player;

		// The card's checked state is read after the tap. All other checks are cleared and at most
		// this player is kept, and the marks are reapplied so the previously checked card shows
		// unchecked.
		if (mode == TapMode.SINGLE_TAP_CHECKING)
		{
			bool check = item.IsChecked();
			playersChecked.Clear();
			if (check)
			{
				playersChecked.Add(item.player);
			}
			ApplyDisabledAndChecked();
		}
		else if (mode == TapMode.CHECKING)
		{
			// Players are found by inventory id, not by reference.
			int index = playersChecked.FindIndex(p => p.inventoryId == item.player.inventoryId);
			if (item.IsChecked())
			{
				if (index < 0)
				{
					// At the limit the card's check is undone and the method returns early, so
					// tapActionCallback is not called.
					if (IsMaxSelectableReached())
					{
						item.SetChecked(false);
						return;
					}
					playersChecked.Add(item.player);
				}
			}
			else if (index >= 0)
			{
				playersChecked.RemoveAt(index);
			}
		}
		else if (mode == TapMode.SINGLE_TAP && playerWindowCallback != null)
		{
			WidgetTeamPlayerWindow.Options options = new WidgetTeamPlayerWindow.Options();
			options.playerItem = item;
			options.buttonPressed = playerWindowCallback;
			options.showTransferButton = true;
			WidgetTeamPlayerWindow.Create(gameObject, options);
		}

		// The scenes take a single-choice check as a check (their handlers know SINGLE_TAP and CHECKING).
		if (tapActionCallback != null)
		{
			tapActionCallback(mode == TapMode.SINGLE_TAP_CHECKING ? TapMode.CHECKING : mode);
		}
	}

	#endregion

	#region Info header

	public Transform GetInfoHeader()
	{
		return infoHeader;
	}

	/// <summary>
	/// Shows the given info labels of the header and hides the others; show false hides them all.
	/// </summary>
	public void ShowInfoLabels(List<InfoPanelItems> panelItems, bool show = true)
	{
		foreach (InfoPanelItems item in System.Enum.GetValues(typeof(InfoPanelItems)))
		{
			Transform t = infoHeader.FindChild(item.ToString());
			if (t != null)
			{
				// With show false, every label is hidden whatever panelItems holds; the inventory
				// size label is not an InfoPanelItems member, so it is left alone.
				t.gameObject.SetActive(show && panelItems.Contains(item));
			}
		}
	}

	/// <summary>
	/// The training point value; highlight marks it as a cost to pay.
	/// </summary>
	public void SetTPValue(int value, bool highlight = false)
	{
		UILabel label = GetHeaderLabel(InfoPanelItems.cost);
		if (label != null)
		{
			label.text = value.ToString();
			// White resets an earlier highlight.
			label.color = highlight ? TP_HIGHLIGHT_COLOR : Color.white;
		}
	}

	public void SetExperienceValue(int value)
	{
		UILabel label = GetHeaderLabel(InfoPanelItems.experience);
		if (label != null)
		{
			label.text = value.ToString();
		}
	}

	public void SetLevelUpText(int from, int to)
	{
		UILabel label = GetHeaderLabel(InfoPanelItems.levelUp);
		if (label != null)
		{
			label.text = from + " ▶ " + to;
		}
	}

	/// <summary>
	/// The chance from 0 to 1, shown as a percentage.
	/// </summary>
	public void SetSuccessRate(float rate)
	{
		UILabel label = GetHeaderLabel(InfoPanelItems.successRate);
		if (label != null)
		{
			// Examples: 0.755 shows as "75.5%" and 0.5 as "50%".
			label.text = (rate * 100f).ToString("0.#") + "%";
		}
	}

	private UILabel GetHeaderLabel(InfoPanelItems item)
	{
		if (infoHeader == null)
		{
			return null;
		}
		Transform t = infoHeader.FindChild(item.ToString());
		return (t != null) ? t.GetComponent<UILabel>() : null;
	}

	private void UpdateInventorySize()
	{
		Transform t = infoHeader.FindChild(INVENTORY_SIZE);
		UILabel label = (t != null) ? t.GetComponent<UILabel>() : null;
		if (label != null)
		{
			// Shows the local player count against the inventory limit, e.g. "120 / 200".
			label.text = SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true).Length + " / " + SingletonMono<UserProxy>.instance.GetLocalMaxInventorySize();
		}
	}

	/// <summary>
	/// A message over the list, e.g. when no player can be chosen.
	/// </summary>
	public void ShowListMessage(string message)
	{
		listMessage.text = message;
		listMessage.gameObject.SetActive(true);
	}

	#endregion

	#region Parts and pop-up

	public WidgetCommonFilter GetWidgetCommonFilter()
	{
		return widgetCommonFilter;
	}

	public CarouselControl GetCarouselControl()
	{
		return carousel;
	}

	public void AnimateOpening()
	{
		gameObject.SetActive(true);
		transform.localScale = Vector3.one;
	}

	/// <summary>
	/// The pop-up is closed by deactivating it; its opener watches for that.
	/// </summary>
	public void AnimateClosing()
	{
		// AnimateOpening restores the scale to one.
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	private void Update()
	{
		// The back key closes the window only when it is shown as a pop-up.
		if (showAsPopPup && DetectBackKey.CheckEnable() && DetectBackKey.IsBackKey())
		{
			AnimateClosing();
		}
	}

	#endregion
}
