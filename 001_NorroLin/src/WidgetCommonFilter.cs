/*
 * Builds a filter dropdown and a sort dropdown for a list screen and reports the user's choices
 * through the callbacks in Options. Create finds or instantiates the widget under a parent and
 * calls Init, which wires the ascending, filter and sort buttons and builds one sort line per
 * entry in Options.sortProperties. Callers then fill the filter list with one of the
 * Init*FilterButtons methods and may call LoadDefaultSort to restore a sort key and direction
 * saved in PlayerPrefs for a scene. Tapping a line closes its list, updates the current filter or
 * sort state and passes a ButtonInfo snapshot to the matching callback; RefreshLastFiltering sends
 * the last filter and sort snapshots again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

/// <summary>
/// Widget common filter.
/// </summary>
public class WidgetCommonFilter : MonoBehaviour
{
    /// <summary>
    /// Snapshot of the widget state, built by MakeButtonInfo when a press is handled. filterIndex
    /// is -1 for FILTER_ALL and COACHES, and groupId is -1 when the current filter text is not in
    /// groupNames.
    /// </summary>
    public class ButtonInfo
    {
        public string filterType;
        public int filterIndex;
        public int groupId;
        public bool ascendant;
        public int sortIndex;
    }

    public delegate void ButtonPressed(ButtonInfo buttonInfo);

    // Filter index 0 keeps every player.
    public enum Filter { Index }

    // Sort indices, in the order of playerPropertiesKeys.
    public enum SortPlayer { InvId, Position, Overall, Stars, Level, KadaiNum, LimitBreak, Drbbl, Pass, Shoot, Def, Physical }

    /// <summary>
    /// Each sortProperties entry is a localization key that becomes one sort line. Its position in
    /// the array becomes ButtonInfo.sortIndex. A null callback means that event is not raised.
    /// </summary>
    public struct Options
    {
        public string[] sortProperties;
        public ButtonPressed filterButtonPressed;
        public ButtonPressed ascendantButtonPressed;
        public ButtonPressed sortButtonPressed;
    }

    private const int optionButtonHeight = 5;
    /// <summary>
    /// Create replaces this with localized text before any lines are built. The same string is
    /// shown on the button and used as a dictionary key, so the two always match.
    /// </summary>
    public static string FILTER_ALL = "ALL";
    public static string COACHES = string.Empty;
    /// <summary>
    /// Combined with the scene name by sortPrefKey and ascPrefKey, for example "filter-" + scene +
    /// "-sort".
    /// </summary>
    private const string DEF_PREFS_PREFIX = "filter-";
    /// <summary>
    /// Keyed by FILTER_GROUP or SORT_GROUP. It keeps the created lines so they can be destroyed on
    /// rebuild and so the dropdown heights can be measured from the first line.
    /// </summary>
    private Dictionary<int, List<LabelLine>> indexToLine = new Dictionary<int, List<LabelLine>>();
    private const int FILTER_GROUP = 0;
    private const int SORT_GROUP = 1;
    /// <summary>
    /// These are the direction values written to PlayerPrefs. PlayerPrefs.GetInt returns 0 when no
    /// value is stored, so 0 means no saved direction. ASCENDANT_INT is also the map value given to
    /// FILTER_ALL by the non-player filter initializers.
    /// </summary>
    private const int ASCENDANT_INT = 2;
    private const int DESCENDANT_INT = 1;


    [SerializeField] private Transform sortButton;
    [SerializeField] private Transform ascendantButton;
    [SerializeField] private Transform filterBtn;
    [SerializeField] private Transform filterBtnDisabled;
    [SerializeField] private Transform filterBtnOpen;
    [SerializeField] private Transform sortBtnOpen;
    [SerializeField] private Transform noPlayersLabel;
    /// <summary>
    /// Slots that hold filter lines. InitPlayerFilterButtons and InitChallengeKadaiFilterButtons
    /// fill the end of this list, while CreateLineLabelsForGroupNames fills it from slot 0.
    /// </summary>
    [SerializeField] private List<GameObject> filterOptionButtons;
    [SerializeField] private List<GameObject> sortOptionButtons;
    [SerializeField] private GameObject filterArrow;
    [SerializeField] private GameObject filterLabel;
    [SerializeField] private GameObject sortArrow;
    [SerializeField] private GameObject sortLabel;
    [SerializeField] private UISprite filterBg;
    [SerializeField] private UISprite filterFrame;
    [SerializeField] private UISprite sortBg;
    [SerializeField] private UISprite sortFrame;
    [SerializeField] private UILabel filterBtnContainerText;

    /// <summary>
    /// Any of these arrays can be passed as Options.sortProperties. A key's position in the array
    /// then becomes the sort index.
    /// </summary>
    public static readonly string[] playerPropertiesKeys =
        new string[]
            {
                "Player.givenday", // 지급일
                "Player.organization", // 소속별
                "Player.PotentialRate", // 플레이어의 본 포지션 레이팅
                "Player.rarity", // 레어리티
                "Player.level", // 레벨
                "GlobalMenu.2.2", // 상품
                "Player.limitbreaks", // 특훈 효과
                "Pentagon.Dribble", // Dribble
                "Pentagon.Pass", // Pass
                "Pentagon.Shoot", // Shoot
                "Pentagon.Defense", // Defense
                "Pentagon.Physical" // Physical
            };

    public static readonly string[] coachPropertiesKeys =
        new string[]
            {
                "Player.givenday", // 지급일
                "Player.rarity", // 레어리티
            };

    public static readonly string[] kadaiPropertiesKeys = new string[] { "Match.Challenge.KadaiSelect.SortKey.Xp",
                                                                         "Match.Challenge.KadaiSelect.SortKey.Rarity" };

    private Options options;
    /// <summary>
    /// Maps the displayed filter text to the id reported in filterIndex and groupId.
    /// </summary>
    private Dictionary<string, int> mapButtonToFilterId;
    private Dictionary<string, int> mapSortToIndexId;
    /// <summary>
    /// Maps the displayed sort text back to its localization key. The key, not the displayed text,
    /// is what gets written to PlayerPrefs.
    /// </summary>
    private Dictionary<string, string> mapTextToKey;
    /// <summary>
    /// Only names in this list give a real groupId. FILTER_ALL and COACHES are never added, so they
    /// report -1.
    /// </summary>
    private List<string> groupNames;
    private int filterIndex;
    private string currentFilterName;
    /// <summary>
    /// Written by SortButtonPressed and re-applied to the sort button when the sort lines are
    /// rebuilt.
    /// </summary>
    private string currentSortName;
    private int sortIndex;
    /// <summary>
    /// Set only by LoadDefaultSort. Choices made before that call are saved under the enum's
    /// default value.
    /// </summary>
    private Torravan.SceneManager.SceneName curSceneName;
    private bool ascendant = true;
    private ButtonInfo lastButtonFilterInfo;
    private ButtonInfo lastButtonSortInfo;
    private ButtonInfo lastButtonAscendanceInfo;

    #region LifeCycles

    /// <summary>
    /// Create the specified parent and options.
    /// </summary>
    /// <param name="parent">Parent.</param>
    /// <param name="options">Options.</param>
    public static WidgetCommonFilter Create(GameObject parent, Options options)
    {
        // Refreshed on every Create because existing dictionaries compare against this text.
        FILTER_ALL = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Sort.All");

        var widgetName = "WidgetCommonFilter";
        GameObject widget;
        // Reuses an existing child with this name, so calling Create again on the same parent
        // re-initializes that widget instead of adding a second one.
        if (parent.transform.FindChild(widgetName) != null)
        {
            widget = parent.transform.FindChild(widgetName).gameObject;
        }
        else
        {
            var prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonFilter.prefab");
            widget = NGUITools.AddChild(parent, prefab);
            widget.name = widgetName;
            widget.transform.localPosition = new Vector2(0, -455);
        }

        WidgetCommonFilter.COACHES = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Filter.Coach");

        // Relies on the prefab already carrying the component; WidgetCommonFlag adds its component
        // instead.
        var widgetComponent = widget.GetComponent<WidgetCommonFilter>();
        widgetComponent.Init(options);

        return widgetComponent;
    }

    /// <summary>
    /// Init the specified options.
    /// </summary>
    /// <param name="options">Options.</param>
    public void Init(Options options)
    {
        // Must be stored first because InitSortLineLabels reads options.sortProperties.
        this.options = options;

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.ascendantButton.gameObject,
                                                    OnAscendantButtonPressed, this.ascendantButton.gameObject);
        SetAscendantText();

        var filterButton =
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.filterBtn.gameObject, OnFilterButtonPressed,
                                                                this.filterBtn.gameObject);
        // not work ButtonBase even though for guide scene (ClickAction == None)
        // it looks like that ButtonBase is treated as IModalButton
        filterButton.clickAction = SimpleButtonBase.ClickAction.None;
        
        var sortButton =
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.sortButton.gameObject, OnSortButtonPressed,
                                                                this.sortButton.gameObject);
        // not work ButtonBase even though for guide scene (ClickAction == None)
        // it looks like that ButtonBase is treated as IModalButton
        sortButton.clickAction = SimpleButtonBase.ClickAction.None;

        // Rebuilds the sort lines from the new options. Any sort name chosen earlier is put back
        // on the button afterwards.
        InitSortLineLabels();

        this.SetFilterBtnText(Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Sort.Title1"));
    }

    public void SetFilterBtnText(string text)
    {
        this.filterBtnContainerText.text = text;
    }

    private void InitSortLineLabels()
    {
        // clear buttons & labels if already created
        if (indexToLine.ContainsKey(SORT_GROUP))
        {
            ClearLabelLineList(indexToLine[SORT_GROUP]);
        }

        // Both maps are rebuilt from scratch. Dictionary.Add throws if two keys localize to the
        // same text.
        mapSortToIndexId = new Dictionary<string, int>();
        mapTextToKey = new Dictionary<string, string>();
        var lineList = new List<LabelLine>();

        for (int i = 0; i < options.sortProperties.Length; i++)
        {
            var key = options.sortProperties[i];

            var sortName = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey(key);

            mapSortToIndexId.Add(sortName, i);
            mapTextToKey[sortName] = key;

            // Properties beyond the number of slots still get map entries but no visible line.
            if (i < sortOptionButtons.Count)
            {
                // Right-aligns the lines in the slots. For example, with 5 slots and 2 properties
                // the offset is 3, so the lines go into slots 3 and 4.
                var groupId = Math.Max(0, sortOptionButtons.Count - options.sortProperties.Length) + i;
                var labelLine = CreateLabelLine(sortOptionButtons[groupId], sortName, SORT_GROUP);
                lineList.Add(labelLine);

                // The first property labels the sort button until a sort is chosen.
                if (i == 0)
                {
                    SimpleButtonUtility.SetLabelText(this.sortButton.gameObject, sortName);
                }
            }
        }

        indexToLine[SORT_GROUP] = lineList;
        // The count is passed as lines + 1, so the background leaves one extra line of height.
        AdjustSortHeight(lineList.Count + 1);

        if (!string.IsNullOrEmpty(currentSortName))
        {
            SimpleButtonUtility.SetLabelText(this.sortButton.gameObject, currentSortName);
        }
    }

    /// <summary>
    /// Destroys the line GameObjects and empties the list. The caller then stores a new list under
    /// the same key.
    /// </summary>
    private void ClearLabelLineList(List<LabelLine> labelLines)
    {
        for (int i = 0; i < labelLines.Count; i++)
        {
            GameObject.Destroy(labelLines[i].gameObject);
        }
        labelLines.Clear();
    }


    public void InitPlayerFilterButtons(bool includeCoaches)
    {
        if (indexToLine.ContainsKey(FILTER_GROUP))
        {
            ClearLabelLineList(indexToLine[FILTER_GROUP]);
        }
             
        // FILTER_ALL maps to the total of groups and subgroups, and COACHES maps to that total +
        // 1. Real groups map to their own ids.
        var groupsAmount = Torravan.SingletonMono<PlayerProxy>.instance.GetSubGroupsAmount() + Torravan.SingletonMono<PlayerProxy>.instance.GetGroupsAmount();

        mapButtonToFilterId = new Dictionary<string, int>();
        mapButtonToFilterId.Add(FILTER_ALL, groupsAmount);
        groupNames = new List<string>();

        var lineList = new List<LabelLine>();
        var groupsList = Torravan.SingletonMono<PlayerProxy>.instance.GetGroupsAndSubGroupsMap();
        // Chooses the first slot so that ALL, every group and the optional coaches line end at the
        // last slot. For example, with 10 slots, 6 groups and coaches, the first slot is 10-6-2=2:
        // ALL goes in 2, the groups in 3..8 and coaches in 9. This needs enough slots for all of
        // them.
        var buttonId = filterOptionButtons.Count - groupsList.Count - (includeCoaches ? 2 : 1);

        var labelLine = CreateLabelLine(filterOptionButtons[buttonId], FILTER_ALL, FILTER_GROUP);
        // Only the label changes here. currentFilterName and filterIndex keep their previous
        // values.
        SetFilterButtonText(FILTER_ALL);

        lineList.Add(labelLine);
        buttonId++;

        foreach (var groupIdAndNames in groupsList)
        {
            var groupId = groupIdAndNames.Key;
            var groupName = Torravan.SingletonMono<PlayerProxy>.instance.GetGroupShortName(groupId);
            groupNames.Add(groupName);

            if (buttonId < filterOptionButtons.Count && !string.IsNullOrEmpty(groupName))
            {
                lineList.Add(CreateLabelLine(filterOptionButtons[buttonId], groupName, FILTER_GROUP));
            }
            // Groups with an empty short name get no line and no map entry, so they cannot be
            // selected.
            if (!string.IsNullOrEmpty(groupName))
            {
                mapButtonToFilterId.Add(groupName, (int)groupId);
            }

            // The slot still advances for an unnamed group, so that slot stays empty.
            buttonId++;
        }

        if (includeCoaches)
        {
            lineList.Add(CreateLabelLine(filterOptionButtons[filterOptionButtons.Count - 1], COACHES, FILTER_GROUP));
            // Put such number than shows as filterIndex below at lists represented by SceneScoutList && WidgetInventory
            mapButtonToFilterId.Add(COACHES, groupsAmount + 1);
        }

        indexToLine[FILTER_GROUP] = lineList;
        int activeButtons = lineList.Count;
        // Sizes the dropdown from the number of lines actually created.
        AdjustFilterHeight(activeButtons);
    }

    /// <summary>
    /// Inits the buttons.
    /// </summary>
    /// <param name="textArr">Text arr.</param>
    public void InitFilterButtons(String[] textArr)
    {		
        // Names map to 0..n-1 in array order and FILTER_ALL maps to 2. For example, ["A","B"]
        // gives A=0, B=1, ALL=2. The lines are placed from slot 0, and the height is not adjusted.
        groupNames = new List<string>();

        mapButtonToFilterId = new Dictionary<string, int>();
        mapButtonToFilterId.Add(FILTER_ALL, ASCENDANT_INT);

        int ind = 0;
        foreach (string name in textArr)
        {
            groupNames.Add(name);
            mapButtonToFilterId.Add(name, ind);
            ind++;
        }

        CreateLineLabelsForGroupNames();
    }

    public void DisableAllFilter()
    {
        // Shows the disabled twin instead. SetFilterButtonText writes to both, so the two labels
        // stay in step.
        this.filterBtn.gameObject.SetActive(false);
        this.filterBtnDisabled.gameObject.SetActive(true);
    }

    public void InitChallengeKadaiFilterButtons(String[] textArr)
    {
        // clear buttons & labels if already created
        if(indexToLine.ContainsKey(FILTER_GROUP)){
            ClearLabelLineList(indexToLine[FILTER_GROUP]);
        }

        // FILTER_ALL maps to 2. Named entries get 0, 1, ... in order, and empty names use no
        // number.
        var offset = ASCENDANT_INT;
        mapButtonToFilterId = new Dictionary<string, int>();
        mapButtonToFilterId.Add(FILTER_ALL, offset);
        groupNames = new List<string>();		

        var lineList = new List<LabelLine>();
        // Reserves one slot for ALL before the entries so that together they end at the last slot.
        // For example, 8 slots and 2 names put ALL in slot 5 and the names in slots 6 and 7.
        var buttonId = filterOptionButtons.Count - textArr.Length - DESCENDANT_INT;//New lines added in prefab at the start

        var labelLine = CreateLabelLine(filterOptionButtons[buttonId], FILTER_ALL, FILTER_GROUP);
        SetFilterButtonText(FILTER_ALL);

        // Starts unfiltered, the same value FilterButtonPressed uses for ALL.
        filterIndex = -1;

        lineList.Add(labelLine);
        buttonId++;

        var offsetedId = 0;
        foreach (var groupName in textArr)
        {
            groupNames.Add(groupName);

            if (buttonId < filterOptionButtons.Count)
            {
                // Unlike the player version, an empty name still gets a line here; it only gets no
                // map entry.
                lineList.Add(CreateLabelLine(filterOptionButtons[buttonId], groupName, FILTER_GROUP));
            }
            if (!string.IsNullOrEmpty(groupName))
            {
                mapButtonToFilterId.Add(groupName, (int)offsetedId++);
            }

            buttonId++;
        }

        indexToLine[FILTER_GROUP] = lineList;
        int activeButtons = lineList.Count;
        AdjustFilterHeight(activeButtons);
    }

    public void InitPresentFilterButtons()
    {
        groupNames = new List<string>();		

        // Fixed map: expired entries are 0, non-expiring entries are 1, and ALL is 2.
        var offset = ASCENDANT_INT;
        mapButtonToFilterId = new Dictionary<string, int>();
        mapButtonToFilterId.Add(FILTER_ALL, offset);

        // 기간 만료 여부.
        var groupName = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Present.Expire");
        groupNames.Add(groupName);
        mapButtonToFilterId.Add(groupName, 0);

        groupName = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Present.NoExpire");
        groupNames.Add(groupName);
        mapButtonToFilterId.Add(groupName, 1);

        CreateLineLabelsForGroupNames();
    }

    /// <summary>
    /// With isAll, ALL goes in slot 0. Group names go from slot 1 onward in either case, so
    /// filterOptionButtons needs more slots than groupNames has entries. Old lines are not
    /// destroyed here.
    /// </summary>
    private void CreateLineLabelsForGroupNames(bool isAll = true)
    {
        LabelLine labelLine;
        List<LabelLine> lineList = new List<LabelLine>();
        var firstName = isAll ? FILTER_ALL : groupNames[0];

        if (isAll)
        {
            labelLine = CreateLabelLine(filterOptionButtons[0], FILTER_ALL, FILTER_GROUP);
            lineList.Add(labelLine);
        }

        SetFilterButtonText(firstName);

        int ctr = 1;
        // The lambda writes to the captured ctr and labelLine, which advance once per name.
        groupNames.ForEach((groupName) =>
        {
            labelLine = CreateLabelLine(filterOptionButtons[ctr], groupName, FILTER_GROUP);
            lineList.Add(labelLine);
            ctr++;
        });

        indexToLine[FILTER_GROUP] = lineList;
    }		

    public void ShowEmpty(bool isEmpty)
    {
        noPlayersLabel.gameObject.SetActive(isEmpty);
    }

    private String sortPrefKey(Torravan.SceneManager.SceneName sceneName)
    {
        return DEF_PREFS_PREFIX + sceneName + "-sort";
    }

    private String ascPrefKey(Torravan.SceneManager.SceneName sceneName)
    {
        return DEF_PREFS_PREFIX + sceneName + "-asc";
    }

    /// <summary>
    /// Needs Init to have run first, because mapTextToKey is built by InitSortLineLabels.
    /// </summary>
    public void LoadDefaultSort(Torravan.SceneManager.SceneName sceneName)
    {
        // Set before anything else so that the presses below save under this scene.
        this.curSceneName = sceneName;

        // GetString returns "" when nothing is saved, which the check below skips.
        var key = PlayerPrefs.GetString(sortPrefKey(sceneName));
        string sortName = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey(key);

        // A saved key is applied only if it is one of the current sort options. SortButtonPressed
        // saves it again and fires sortButtonPressed.
        if (!String.IsNullOrEmpty(key) && mapTextToKey.ContainsKey(sortName))
        {
            SortButtonPressed(sortName);
        }
        ApplyAscendant(sceneName);
    }

    private void ApplyAscendant(Torravan.SceneManager.SceneName sceneName)
    {
        int ascValue = PlayerPrefs.GetInt(ascPrefKey(sceneName));
        // A stored 0 (never saved) leaves the direction as it is.
        if (ascValue > 0)
        {
            int currAscValue = ascendant ? ASCENDANT_INT : DESCENDANT_INT;
            // Toggles only on a mismatch. For example, ascendant true gives 2, so a saved 1
            // switches the list to descending. The toggle also saves the value and fires the
            // callback.
            if (currAscValue != ascValue)
            {
                OnAscendantButtonPressed(null);
            }
        }
    }

    private ButtonInfo MakeButtonInfo()
    {
        // Reads the current state, so the snapshot reflects the filter, sort and direction at the
        // time of the call.
        return new ButtonInfo
            {
                filterType = this.currentFilterName,
                filterIndex = this.filterIndex,
                groupId = this.GetGroupId(),
                ascendant = ascendant,
                sortIndex = this.GetSortIndex()
            };
    }

    private void SetFilterButtonText(string name)
    {
        SimpleButtonUtility.SetLabelText(this.filterBtn.gameObject, name);
        SimpleButtonUtility.SetLabelText(this.filterBtnDisabled.gameObject, name);
    }

    /// <summary>
    /// Handle filter select.
    /// </summary>
    /// <param name="filterName">Group name.</param>
    private void FilterButtonPressed(string filterName)
    {
        currentFilterName = filterName;

        SetFilterButtonText(currentFilterName);
        // The lookup runs first. The name must be a key of mapButtonToFilterId, or the indexer
        // throws.
        filterIndex = mapButtonToFilterId[filterName];

        // don't filter if FILTER_ALL or COACHES
        if (filterName == FILTER_ALL || filterName == COACHES)
        {
            filterIndex = -1;
        }

        if (options.filterButtonPressed != null)
        {
            lastButtonFilterInfo = MakeButtonInfo();
            options.filterButtonPressed(lastButtonFilterInfo);
        }
    }

    private void OnAscendantButtonPressed(object param)
    {
        ascendant = !ascendant;

        int ascValue = ascendant ? ASCENDANT_INT : DESCENDANT_INT;
        // Saves 2 or 1 under the current scene's key, which ApplyAscendant compares against later.
        PlayerPrefs.SetInt(ascPrefKey(curSceneName), ascValue);

        SetAscendantText();

        if (options.ascendantButtonPressed != null)
        {
            lastButtonAscendanceInfo = MakeButtonInfo();
            options.ascendantButtonPressed(lastButtonAscendanceInfo);
        }
    }

    private void SetAscendantText()
    {
        var ascendantStr = ascendant ? "ascendant" : "descendant";
        // Needs a child named "Label" under the ascending button. The text comes from
        // "Playerlist.ascendant" or "Playerlist.descendant".
        this.ascendantButton.Find("Label").GetComponent<UILabel>().text =
            Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Playerlist." + ascendantStr);
    }

    private void SortButtonPressed(string sortName)
    {
        // sortName must be a display name built by InitSortLineLabels, or the indexer throws.
        var key = mapTextToKey[sortName];
        sortIndex = mapSortToIndexId[sortName];
        currentSortName = sortName;
        SimpleButtonUtility.SetLabelText(this.sortButton.gameObject, currentSortName);

        // Saves the localization key, which LoadDefaultSort translates back to display text.
        PlayerPrefs.SetString(sortPrefKey(curSceneName), key);

        if (options.sortButtonPressed != null)
        {
            lastButtonSortInfo = MakeButtonInfo();
            options.sortButtonPressed(lastButtonSortInfo);
        }
    }

    private int GetSortIndex()
    {
        return sortIndex;
    }

    private int GetGroupId()
    {
        // Returns -1 until a filter has been chosen.
        if (currentFilterName == null)
        {
            return -1;
        }

        var curGroupId = 0;
        curGroupId = mapButtonToFilterId[currentFilterName];

        // Names outside groupNames, such as FILTER_ALL or COACHES, report -1 even though they have
        // map values.
        return groupNames.Contains(currentFilterName) ? curGroupId : -1;
    }

    /// <summary>
    /// Raises the filter button press event.
    /// </summary>
    /// <param name="param">Parameter.</param>
    private void OnFilterButtonPressed(object param)
    {
        ToggleWindowOpen(this.filterBtnOpen);

        // Opening one list closes the other, so at most one list is open at a time.
        if (this.sortBtnOpen.gameObject.activeSelf)
        {
            ToggleWindowOpen(this.sortBtnOpen);
        }
    }

    /// <summary>
    /// Raises the sort button press event.
    /// </summary>
    /// <param name="param">Parameter.</param>
    private void OnSortButtonPressed(object param)
    {
        ToggleWindowOpen(this.sortBtnOpen);

        if (this.filterBtnOpen.gameObject.activeSelf)
        {
            ToggleWindowOpen(this.filterBtnOpen);
        }
    }

    private bool ToggleWindowOpen(Transform openWindow)
    {
        // Returns the new active state, so true means the list is now open.
        var value = !openWindow.gameObject.activeSelf;
        openWindow.gameObject.SetActive(value);

        return value;
    }
    /// <summary>
    /// Labels the line callback.
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="indexId">Index identifier.</param>
    private void LabelLineCallback(string name, int indexId)
    {
        // 0: filter, 1: sort
        var openButtons = (indexId == FILTER_GROUP) ? this.filterBtnOpen : this.sortBtnOpen;
        // A tap on a line toggles its list. The choice is applied only when that toggle closed the
        // list, meaning the list was open.
        bool isClosed = !ToggleWindowOpen(openButtons);

        switch (indexId)
        {
            case FILTER_GROUP:
                if (isClosed)
                {
                    this.FilterButtonPressed(name);
                }
                break;
            case SORT_GROUP:
                if (isClosed)
                {
                    this.SortButtonPressed(name);
                }
                break;
        }
    }

    /// <summary>
    /// Creates the label line.
    /// </summary>
    /// <returns>The label line.</returns>
    /// <param name="parent">Parent.</param>
    /// <param name="groupName">Group name.</param>
    /// <param name="groupId">Group identifier.</param>
    private LabelLine CreateLabelLine(GameObject parent, string groupName, int groupId)
    {
        // groupId is FILTER_GROUP or SORT_GROUP here, which is the value LabelLineCallback
        // switches on. The GameObject is renamed to the label text.
        string labelPrefab = "Prefabs/SceneUI/ScenePlayerList/LabelLine.prefab";
        var labelLine = LabelLine.Create(parent, groupName, groupId, labelPrefab);
        labelLine.gameObject.name = groupName;
        labelLine.SetLabelLineCallback(LabelLineCallback);

        return labelLine;
    }


    /// <summary>
    /// Adjusts the height.
    /// </summary>
    /// <param name="activeButtons">Active buttons.</param>
    private void AdjustFilterHeight(int activeButtons)
    {
        // Returns early when there are no lines, because the height is measured from the first
        // line.
        if (this.indexToLine[FILTER_GROUP].Count <= 0)
        {
            return;
        }

        var difference = this.filterFrame.height - this.filterBg.height;
        var previousHeight = this.filterBg.height;

        this.filterBg.height = (int)(this.indexToLine[FILTER_GROUP][0].size.y * activeButtons + this.indexToLine[FILTER_GROUP][0].size.y / 2);
        this.filterFrame.height = this.filterBg.height + difference;

        // The arrow and label move by the change in height (+80 in the example) so they stay in
        // place relative to the resized background.
        difference = this.filterBg.height - previousHeight;

        var pos = this.filterArrow.transform.localPosition;
        pos.y += difference;
        this.filterArrow.transform.localPosition = pos;

        pos = this.filterLabel.transform.localPosition;
        pos.y += difference;
        this.filterLabel.transform.localPosition = pos;
    }

    private void AdjustSortHeight(int activeButtons)
    {
        if (this.indexToLine[SORT_GROUP].Count <= 0)
        {
            return;
        }

        var difference = this.sortFrame.height - this.sortBg.height;
        var previousHeight = this.sortBg.height;

        this.sortBg.height = (int)(this.indexToLine[SORT_GROUP][0].size.y * activeButtons);
        this.sortFrame.height = this.sortBg.height + difference;

        difference = this.sortBg.height - previousHeight;

        var pos = this.sortArrow.transform.localPosition;
        pos.y += difference;
        this.sortArrow.transform.localPosition = pos;

        pos = this.sortLabel.transform.localPosition;
        pos.y += difference;
        this.sortLabel.transform.localPosition = pos;
    }

    /// <summary>
    /// Hides both lists without applying any choice.
    /// </summary>
    public void CloseOpenedList()
    {
        this.sortBtnOpen.gameObject.SetActive(false);
        this.filterBtnOpen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends the stored snapshots again without rebuilding them. A filter snapshot taken before a
    /// later sort change still carries the old sortIndex, and direction snapshots are not re-sent.
    /// </summary>
    public void RefreshLastFiltering()
    {
        if (options.filterButtonPressed != null && lastButtonFilterInfo != null)
        {
            options.filterButtonPressed(lastButtonFilterInfo);
        }
        if (options.sortButtonPressed != null && lastButtonSortInfo != null)
        {
            options.sortButtonPressed(lastButtonSortInfo);
        }
    }
    #endregion
}
