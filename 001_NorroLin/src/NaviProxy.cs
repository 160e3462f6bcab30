/*
 * Builds a rotating list of navigator messages for a screen from the server master data, keeping
 * only entries whose screen, season, random roll and every linked condition pass. It then drops
 * entries that have reached their display limit and orders the rest by descending priority,
 * shuffled within each priority. Callers run CreateNaviList or CreateNaviListByID, then call
 * GetCurrentNavi repeatedly. Each call first lets ReadAfterProcess count the previously returned
 * entry, once it has stayed on screen for at least 500 ms. Display counts and a four-entry history
 * of high-priority messages outlive each list, so later lists see what was already shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

// navi data manage class
public class NaviProxy : BaseProxy<NaviProxy>
{
    /// <summary>
    /// One navigator message as handed to callers; it is a class, so priority changes made in
    /// UpdateDispCount alter the same object the list holds.
    /// </summary>
    public class Info
    {
        public int id;
        public string comment;
        public string image;
        public string action;
        /// <summary>
        /// The detail's occurrence value; 0 or less means the entry is never dropped for being
        /// shown too often.
        /// </summary>
        public ConfigForwardToType forwardTo;
        public int priority;
        public int maxDispCount;
        public ConfigDspLocationType dspLocation;
        /// <summary>
        /// The screen the list was built for, not the detail's own screen, so HOME entries carry
        /// the concrete home screen that UpdateHistory compares against.
        /// </summary>
        public ConfigScreenType screen;
    };

    private const string DEFAULT_CHAR = "default";
    private const int NORMAL_PRIORITY = 0; // navigator normal priority
    /// <summary>
    /// Minimum time in milliseconds an entry must have been current before ReadAfterProcess counts
    /// it as displayed.
    /// </summary>
    private const int READ_TIME_MS = 500;
    /// <summary>
    /// Maximum number of entries kept in history; older ones are trimmed from the front.
    /// </summary>
    private const int HISTORY_NUM = 4;
    /// <summary>
    /// Season value that matches regardless of currentSeason.
    /// </summary>
    private const string SEASON_ALL = "all";

    /// <summary>
    /// Screens that accept details whose screen is HOME; only the keys are consulted, through
    /// ContainsKey.
    /// </summary>
    private Dictionary<ConfigScreenType, bool> homeGroup = new Dictionary<ConfigScreenType, bool>
    {
        {ConfigScreenType.HOME_TOP,                     true},
        {ConfigScreenType.HOME_RECOVERY_ITEM,           true},
        {ConfigScreenType.HOME_DECK_UP,                 true},
        {ConfigScreenType.HOME_GACHA,                   true},
        {ConfigScreenType.HOME_EVENT,                   true},
    };

    /// <summary>
    /// Maps the server day of week to 1 for Sunday through 7 for Saturday, the value CURRENT_DAY
    /// conditions compare against.
    /// </summary>
    private Dictionary<DayOfWeek, int> dayOfWeekToInt = new Dictionary<DayOfWeek, int>
    {
        {DayOfWeek.Sunday,      1},
        {DayOfWeek.Monday,      2},
        {DayOfWeek.Tuesday,     3},
        {DayOfWeek.Wednesday,   4},
        {DayOfWeek.Thursday,    5},
        {DayOfWeek.Friday,      6},
        {DayOfWeek.Saturday,    7},
    };

    /// <summary>
    /// Entries of the active list in display order; null after FreeNaviList, an empty list straight
    /// after InitProxy.
    /// </summary>
    private List<Info> currentList;
    /// <summary>
    /// Counted displays per navigator id; kept across lists, but UpdateDispCount deletes the count
    /// of any id missing from a newly built list.
    /// </summary>
    private Dictionary<int, int> dispCount;
    /// <summary>
    /// Ids already counted during the active list, so each entry adds at most one to dispCount per
    /// list.
    /// </summary>
    private Dictionary<int, bool> currentDispCount;
    /// <summary>
    /// Recently counted high-priority entries, oldest first, never longer than HISTORY_NUM.
    /// </summary>
    private List<Info> history;
    /// <summary>
    /// Index of the entry the next GetCurrentNavi returns.
    /// </summary>
    private int currentIndex;
    private Info currentInfo;
    /// <summary>
    /// Server time in milliseconds at which currentInfo was returned.
    /// </summary>
    private long displayTime;
    private bool isUseHistory;

    // config tables
    private Dictionary<int, ConfigNaviCondition> configNaviConditions;
    /// <summary>
    /// Reference tables keyed by id; both are refilled from the master data whenever a list or
    /// tutorial lookup is built, and GetInfoByID refills only the details table.
    /// </summary>
    private Dictionary<int, ConfigNavigatorDetail> configNavigatorDetails;

    /// <summary>
    /// Returned when no list entry is available; it is never assigned to currentInfo, so it is
    /// never counted or put into history.
    /// </summary>
    private Info defaultInfo;
    public string character;

    private int lifetimeLoginDayCount;
    private Dictionary<string, long> nextExpirationItems;
    /// <summary>
    /// Only details whose season is "all" or equal to this value pass CreateNextList.
    /// </summary>
    public string currentSeason = "";

    public NaviProxy()
        {}

    public static NaviProxy Create(GameObject go)
    {
        // The proxy is attached as a component, and InitProxy must run before any other call
        // because it creates the collections the other methods use.
        NaviProxy proxy = (NaviProxy)go.AddComponent<NaviProxy>();
        proxy.InitProxy();
        return proxy;
    }

    // create navi list for specify screen
    public void CreateNaviList(ConfigScreenType screen, bool isUseHistory = false)
    {
        // Freeing first runs ReadAfterProcess, so the entry that was current in the old list still
        // gets its display counted before the list is replaced.
        if (currentList != null)
        {
            FreeNaviList();
        }

        this.isUseHistory = isUseHistory;
        List<Info> list = new List<Info>();
        // Order matters: filtering builds candidates, UpdateDispCount then removes exhausted ones
        // and resets the priority of already counted ones, and only after that does SortList order
        // by priority.
        list = CreateNextList(screen, list);
        list = UpdateDispCount(list);
        currentList = SortList(list);
        currentIndex = 0;
        currentInfo = null;

        // A new list starts with no ids counted, so each entry can be counted once more.
        currentDispCount.Clear();

        if (isUseHistory)
        {
            // Runs after currentList is assigned because UpdateHistory looks entries up in the new
            // list.
            UpdateHistory(screen);
        }
    }
    public int GetCurrentNaviCount()
    {
        // Throws if called after FreeNaviList, when currentList is null.
        return currentList.Count;
    }
    // get current navigator
    public Info GetCurrentNavi(bool isRemove = false)
    {
        if (currentList == null || currentList.Count == 0)
        {
            return defaultInfo; // no navi
        }

        // Counts the entry returned by the previous call before currentInfo is replaced.
        ReadAfterProcess();

        if (isRemove)
        {
            currentInfo = currentList[currentIndex];
            // Removing leaves currentIndex on the following entry; for example with 3 entries and
            // currentIndex 2, the list shrinks to 2 and the index wraps to 0, and once the list is
            // empty later calls return defaultInfo.
            currentList.RemoveAt(currentIndex);
            if (currentIndex >= currentList.Count)
            {
                currentIndex = 0;
            }
        }
        else
        {
            currentInfo = currentList[currentIndex];
            // Rotates through the list endlessly; removal instead leaves currentIndex pointing at
            // the next entry, wrapping to the first once it passes the end.
            currentIndex = (currentIndex + 1) % currentList.Count;
        }
        // Starts the 500 ms window ReadAfterProcess checks before counting this entry.
        displayTime = HttpSendRequest.GetCurrentTime();

        return currentInfo;
    }
    // free navi list
    public void FreeNaviList()
    {
        // Counts the last shown entry; dispCount and history are kept, only the active list is
        // dropped.
        ReadAfterProcess();

        currentList = null;
        currentIndex = 0;
        currentInfo = null;
    }

    // get history navi list
    public List<Info> GetHistory()
    {
        return history;
    }

    public void SetHomeData(LoginOutDto homeLoginOutDto)
    {
        // Stored for the CONSECUTIVE_LOGIN_DAYS and PRESENT_EXPIRATION conditions; until this
        // runs, PRESENT_EXPIRATION reads a null map, which throws inside GetCondition, where it is
        // caught and 0 is returned.
        lifetimeLoginDayCount = homeLoginOutDto.lifetimeLoginDayCount;

        nextExpirationItems = homeLoginOutDto.nextExpirationItems;
    }

    // Proxy基本
    protected override void InitProxy()
    {
        currentList = new List<Info>();
        dispCount = new Dictionary<int, int>();
        currentDispCount = new Dictionary<int, bool>();
        history = new List<Info>();
        character = DEFAULT_CHAR;

        // create default info
        defaultInfo = new Info();
        // int.MaxValue keeps the default id apart from configured ids, and maxDispCount 0 means it
        // has no display limit.
        defaultInfo.id = int.MaxValue;
        defaultInfo.comment = string.Empty;
        defaultInfo.image = DEFAULT_CHAR;
        defaultInfo.action = "info_1";
        defaultInfo.forwardTo = ConfigForwardToType.WEBVIEW;
        defaultInfo.priority = NORMAL_PRIORITY;
        defaultInfo.maxDispCount = 0;
        defaultInfo.dspLocation = ConfigDspLocationType.TOP;
        defaultInfo.screen = ConfigScreenType.HOME_TOP;
    }

    // createInfo for xmltable
    private Info CreateInfoFromConfigNavigatorDetail(
        ConfigNavigatorDetail navigatorDetail,
        ConfigScreenType screen = ConfigScreenType.HOME_TOP)
    {
        // Copies one master detail into an Info; screen defaults to HOME_TOP for lookups that
        // aren't tied to a screen.
        return new Info
        {
            id = navigatorDetail.id,
            comment = navigatorDetail.comment,
            image = navigatorDetail.image,
            action = navigatorDetail.action,
            forwardTo = navigatorDetail.forwardTo,
            priority = navigatorDetail.priority,
            maxDispCount = navigatorDetail.occurrence,
            dspLocation = navigatorDetail.dspLocation,
            screen = screen
        };
    }

    // create ConfigNavigatorDetail  reference table
    private Dictionary<int, ConfigNavigatorDetail> CreateConfigNavigatorDetails(List<ConfigNavigatorDetail> details)
    {
        // The dictionary is reused and cleared rather than replaced, so the returned object is the
        // same one already held in the field; capacity is only sized on first creation.
        if (configNavigatorDetails == null)
        {
            configNavigatorDetails = new Dictionary<int, ConfigNavigatorDetail>(details.Count);
        }
        else
        {
            configNavigatorDetails.Clear();
        }
        for (int i = 0, max = details.Count; i < max; ++i)
        {
            ConfigNavigatorDetail item = details[i];
            // Dictionary.Add throws ArgumentException if two details share an id.
            configNavigatorDetails.Add(item.id, item);
        }
        return configNavigatorDetails;
    }

    // create ConfigNaviCondition reference table
    private Dictionary<int, ConfigNaviCondition> CreateConfigNaviConditions(List<ConfigNaviCondition> conditions)
    {
        if (configNaviConditions == null)
        {
            // Built the same way as the details table; the same duplicate-id rule applies.
            configNaviConditions = new Dictionary<int, ConfigNaviCondition>(conditions.Count);
        }
        else
        {
            configNaviConditions.Clear();
        }
        for (int i = 0, max = conditions.Count; i < max; ++i)
        {
            ConfigNaviCondition item = conditions[i];
            configNaviConditions.Add(item.id, item);
        }
        return configNaviConditions;
    }

    // create next navigator list
    private List<Info> CreateNextList(ConfigScreenType screen, List<Info> list)
    {
        ConfigNavigators conf = ServerMasterData.GetDatabase().ConfigNavigators;

        // create reference table
        configNavigatorDetails = CreateConfigNavigatorDetails(conf.configNavigatorDetail);

        // create reference table
        configNaviConditions = CreateConfigNaviConditions(conf.configNaviCondition);

        // Candidates are visited in the dictionary's enumeration order, which SortList later
        // reorders.
        foreach (KeyValuePair<int, ConfigNavigatorDetail> pair in configNavigatorDetails)
        {
            ConfigNavigatorDetail detail = pair.Value;

            // check screen group ( "HOME" only)
            if (detail.screen == ConfigScreenType.HOME)
            {
                // A HOME detail qualifies for any screen listed in homeGroup; any other detail
                // must name the requested screen exactly.
                if (homeGroup.ContainsKey(screen) == false)
                {
                    continue; // not target
                }
            }
            else
            {
                if (detail.screen != screen)
                {
                    continue; // not target
                }
            }

            // シーズン制限判定(allとシーズン日付でフィルタリング)
            if (detail.season != SEASON_ALL && detail.season != currentSeason)
            {
                continue;
            }

            // probability ((int)Random.value * 100 < probability で確率発動)
            if (detail.probability <= (int)(UnityEngine.Random.value * 100))
            {
                continue;
            }

            // check condition
           List<int> conditionIds = detail.conditionIds;
            bool result = true;
            if (conditionIds != null)
            {
                // Conditions combine with AND: the first failing one rejects the detail, and an id
                // with no matching condition is skipped, so it counts as passing.
                for (int i = conditionIds.Count, j = 0; j < i; ++j)
                {
                    int conditionId = conditionIds[j];
                    ConfigNaviCondition condition = FindConfigNaviCondition(conditionId);
                    if (condition != null)
                    {
                        if (ValidateCheck(condition) == false)
                        {
                            result = false;
                            break; // validation failed
                        }
                    }
                }
            }
            if (result == false)
            {
                continue; // not target
            }

            DebugUtils.Log("navi comment:" + detail.comment);

            list.Add(CreateInfoFromConfigNavigatorDetail(detail, screen));
        }

        return list;
    }

    // update navigator's dispCount
    private List<Info> UpdateDispCount(List<Info> list)
    {
        // Ids to forget are gathered and removed after the loop, because changing a Dictionary
        // while enumerating it throws InvalidOperationException.
        List<int> remove = new List<int>();

        foreach (KeyValuePair<int, int> pair in dispCount)
        {
            int id = pair.Key;
            // Only ids already in dispCount are examined; entries never counted keep their
            // configured priority.
            int index = list.FindIndex(( Info item ) => {
                return item.id == id;
            } );
            if (index >= 0)
            {
                    Info info = list[index];
                    if (info.maxDispCount > 0)
                    {
                        // Drops the entry once its counted displays reach the limit; with
                        // maxDispCount 2 a count of 2 removes it, while a count of 1 keeps it.
                        if (info.maxDispCount <= pair.Value) // remove
                        {
                            list.RemoveAt(index);
                            continue;
                        }
                    }
                    // priorityNORMAL
                    info.priority = NORMAL_PRIORITY;
            }
            else
            {
                // not exist
                remove.Add(id);
            }
        }

        for (int i = remove.Count, j = 0; j < i; ++j)
        {
            dispCount.Remove(remove[j]);
        }

        return list;
    }

    // sort by priority
    private List<Info> SortList(List<Info> list)
    {
        List<Info> sortList = new List<Info>();
        List<Info> instPriorityList = new List<Info>();
        // Orders by priority, highest first; the input list is emptied by the loop that follows.
        list.Sort(
            ( a, b ) => {
                return b.priority - a.priority;
            }
        );
        // Takes each run of equal priority from the front and inserts every member at a random
        // position from 0 to the run's current size, shuffling within the run while runs stay in
        // descending order.
        while (list.Count > 0)
        {
            int priority = list[0].priority;
            instPriorityList.Clear();
            while (list.Count > 0) // end check
            {
                if (list[0].priority == priority)
                {
                    // When Random.value is exactly 1 the index equals the count, which Insert
                    // accepts as appending.
                    instPriorityList.Insert((int)(UnityEngine.Random.value * instPriorityList.Count), list[0]);
                    list.RemoveAt(0);
                }
                else
                {
                    break;
                }
            }
            // Example: priorities 5, 5, 0 give the two priority-5 entries in random order followed
            // by the priority-0 entry.
            sortList.AddRange(instPriorityList);
        }
        return sortList;
    }

    // validation
    private bool ValidateCheck(ConfigNaviCondition confCondition)
    {
        try
        {
            // A condition with no values never passes, whatever its operator.
            if (confCondition.values == null || confCondition.values.Count == 0)
            {
                return false;
            }

            switch (confCondition.operatorType)
            {
                case ConfigNaviOperatorType.LESS_THAN:
                {
                    // Single-value operators compare the live value from GetCondition with the
                    // first configured value only.
                    return GetCondition(confCondition.condition) < confCondition.values[0];
                }
                case ConfigNaviOperatorType.GREATER_THAN:
                {
                    return GetCondition(confCondition.condition) > confCondition.values[0];
                }
                case ConfigNaviOperatorType.LESS_THAN_OR_EQUAL:
                {
                    return GetCondition(confCondition.condition) <= confCondition.values[0];
                }
                case ConfigNaviOperatorType.GREATER_THAN_OR_EQUAL:
                {
                    return GetCondition(confCondition.condition) >= confCondition.values[0];
                }
                case ConfigNaviOperatorType.NOT_EQUAL:
                {
                    return GetCondition(confCondition.condition) != confCondition.values[0];
                }
                case ConfigNaviOperatorType.EQUAL:
                {
                    return GetCondition(confCondition.condition) == confCondition.values[0];
                }
                case ConfigNaviOperatorType.RANGE:
                {
                    // RANGE needs two values and is inclusive at both ends; values 3 and 5 pass
                    // for 3, 4 and 5.
                    if (confCondition.values.Count < 2)
                    {
                        return false;
                    }
                    long val = GetCondition(confCondition.condition);
                    return ((val >= confCondition.values[0]) && (val <= confCondition.values[1]));
                }
                case ConfigNaviOperatorType.INCLUDE:
                {
                    long val = GetCondition(confCondition.condition);
                    // INCLUDE passes when the live value equals any configured value.
                    return (confCondition.values.IndexOf(val) >= 0);
                }
                case ConfigNaviOperatorType.IS_EVEN_NUMBER:
                {
                    return GetCondition(confCondition.condition) % 2 == 0;
                }
                case ConfigNaviOperatorType.IS_ODD_NUMBER:
                {
                    return GetCondition(confCondition.condition) % 2 != 0;
                }
                default:
                {
                    // An operator not handled here, or an exception logged by the catch, makes the
                    // condition fail.
                    break;
                }
            }
        }
        catch (Exception e)
        {
            DebugUtils.LogError(e.ToString());
        }
        return false;
    }

    // calc hour
    private long CalcExpiration(long expire)
    {
        // Converts an absolute expiry in milliseconds to whole hours left; 9,000,000 ms ahead
        // gives 2, and an expiry already passed gives long.MaxValue so that "less than" checks
        // fail for it.
        expire = expire - HttpSendRequest.GetCurrentTime();
        return (expire < 0) ? long.MaxValue : expire / 1000 / 3600;
    }

    /// <summary>
    /// Reads the live value a condition compares against; condition types that return a fixed 0,
    /// types with no case, and any caught exception all yield 0.
    /// </summary>
    private long GetCondition(ConfigNaviConditionType condition)
    {
        try
        {
            switch (condition)
            {
                // プレイヤー状態
                case ConfigNaviConditionType.PLAYER_LEVEL:
                {
                    return GameWork.instance.FoxUser.level;
                }
                case ConfigNaviConditionType.PLAYER_GRADE:
                {
                    // Converts the local division id to a grade before comparison.
                    return MenuUtil.ConvertDivisionIdToGrade(UserProxy.instance.GetLocalDivisionId());
                }
                case ConfigNaviConditionType.LAST_MATCH_WIN_METHOD:
                {
                    return 0;
                }
                case ConfigNaviConditionType.STAMINA:
                {
                    return GameWork.instance.FoxUser.status.stamina.currentValue;
                }
                case ConfigNaviConditionType.CHALLENGE_TICKET:
                {
                    return GameWork.instance.FoxUser.status.challengeTickets.currentValue;
                }
                case ConfigNaviConditionType.CONSECUTIVE_LOGIN_DAYS:
                {
                    return lifetimeLoginDayCount;
                }
                case ConfigNaviConditionType.IS_NEW_MAIL:
                {
                    return 0;
                }
                case ConfigNaviConditionType.IS_NEW_PRESENT:
                {
                    return GameWork.instance.FoxUser.status.newPresent ? 1 : 0;
                }
                case ConfigNaviConditionType.KADAI_EXPIRATION:
                {
                    return CalcExpiration(GameWork.instance.FoxUser.players.kadaiManager.expiration);
                }
                
                // ドライバー
                case ConfigNaviConditionType.DRIVER_COUNT:
                {
                    return GameWork.instance.FoxUser.players.playersByInventoryId.Count;
                }
                case ConfigNaviConditionType.MAX_DRIVER_COUNT:
                {
                    return GameWork.instance.FoxUser.players.maxInventorySize;
                }
                case ConfigNaviConditionType.HAS_ACTIVATED_TICKET:
                {
                    // ドライバーのアクティブチケット保持状態
                    return 0;
                }

                case ConfigNaviConditionType.PRESENT_EXPIRATION:
                {
                    // Hours until the next present expiry, using integer division and without
                    // clamping, so a passed expiry gives zero or a negative value; no entry gives
                    // long.MaxValue.
                    if (nextExpirationItems.ContainsKey("present"))
                    {
                        long current = HttpSendRequest.GetCurrentTime();
                        long expect = nextExpirationItems["present"];
                        return (expect - current) / 1000 / 3600;
                    }
                    else
                    {
                        return long.MaxValue;
                    }
                }
                
                // 回復アイテム
                case ConfigNaviConditionType.MINIMUM_RECOVER_EXPIRATION:
                {
                    // 回復アイテム最小時間
                    long min = long.MaxValue;
                    long current = HttpSendRequest.GetCurrentTime();
                    Dictionary<ConfigRecoveryType, List<ExpireRecoveryItem>> itemsMap = GameWork.instance.FoxUser.items.expireRecoveryItems;
                    if (itemsMap == null)
                    {
                        return min;
                    }

                    // Scans every recovery item of every type for the smallest whole number of
                    // hours left; items at 0 hours or less are ignored, and with none counted the
                    // result stays long.MaxValue.
                    foreach (KeyValuePair<ConfigRecoveryType, List<ExpireRecoveryItem>> pair in itemsMap)
                    {
                        List<ExpireRecoveryItem> expireItems = pair.Value;
                        for (int i = expireItems.Count, j = 0; j < i; ++j)
                        {
                            long minute = (expireItems[j].expire - current) / 1000 / 3600;
                            if (minute > 0 && min > minute)
                            {
                                min = minute;
                            }
                        }
                    }
                    return min;
                }
                case ConfigNaviConditionType.STAMINA_GAGE:
                {
                    // スタミナゲージ残量(0から100の値)
                    Stamina stamina = GameWork.instance.FoxUser.status.stamina;
                    // Percentage of stamina, truncated; 37 of 120 gives 3700 / 120 = 30.
                    return (stamina.currentValue * 100) / stamina.maxValue;
                }
                
                // 時刻
                case ConfigNaviConditionType.CURRENT_DAY:
                {
                    return dayOfWeekToInt[HttpSendRequest.GetCurrentDateTime().DayOfWeek];
                }
                case ConfigNaviConditionType.CURRENT_TIME:
                {
                    // Minutes into the day of the server clock, 0 to 1439; a time of 90,000,000 ms
                    // is 1500 minutes, giving 60.
                    return (HttpSendRequest.GetCurrentTime() / 1000 / 60) % 1440;
                }

                // 各種一時イベント表示
                case ConfigNaviConditionType.NEW_EVENT_BANNER_DISPLAY:
                {
                    // 未読フラグon
                    List<BannerProperty> eventBanners = EventProxy.instance.GetEventBannerSortedList();
                    // Returns 1 as soon as any sorted event banner has its new flag set.
                    for (int i = eventBanners.Count, j = 0; j < i; ++j)
                    {
                        if (EventProxy.instance.GetNewEventFlag(eventBanners[j].GetEventId()))
                        {
                            return 1;
                        }
                    }
                    return 0;
                }

                case ConfigNaviConditionType.UNIX_TIME:
                {
                    // Server time in whole seconds.
                    return HttpSendRequest.GetCurrentTime() / 1000;
                }
                case ConfigNaviConditionType.MATCH_RESULT:
                {
                    // Maps the grade result to Up 1, Stay 2, Down 3, and any other mode to 0.
                    switch (MatchProxy.instance.GradeResult)
                    {
                        case MatchProxy.GradeResultMode.Stay:
                        {
                            return 2;
                        }
                        case MatchProxy.GradeResultMode.Up:
                        {
                            return 1;
                        }
                        case MatchProxy.GradeResultMode.Down:
                        {
                            return 3;
                        }
                        default:
                            return 0;
                    }
                }
                case ConfigNaviConditionType.MATCH_VEHICLE_HP:
                {
                    return 0;
                }
            }
        }
        catch (Exception e)
        {
            DebugUtils.LogError(e.ToString());
        }
        return 0;
    }

    // read after process
    private void ReadAfterProcess()
    {
        // Nothing to count when no entry has been returned since the list was built or freed.
        if (currentInfo == null)
        {
            return; // not exist
        }

        // Counts only after the entry has been current for at least READ_TIME_MS; returned at
        // 10,000 ms, a check at 10,400 ms skips and one at 10,500 ms counts.
        if (displayTime + READ_TIME_MS > HttpSendRequest.GetCurrentTime())
        {
            return; // not exceeded specify time
        }

        if (currentDispCount.ContainsKey(currentInfo.id))
        {
            return; // already count dispCount
        }
        // Marks the id so later rotations through the same list don't count it again.
        currentDispCount.Add(currentInfo.id, true);

        if (dispCount.ContainsKey(currentInfo.id))
        {
            ++dispCount[currentInfo.id]; // update
        }
        else
        {
            dispCount.Add(currentInfo.id, 1); // create
        }

        // history count
        // priority is not normal,update history
        if (isUseHistory && currentInfo.priority > NORMAL_PRIORITY)
        {
            // delete old navigator data
            int index = history.FindIndex(( Info item ) => {
                // An entry already in history is moved to the end rather than duplicated.
                return item.id == currentInfo.id;
            } );
            if (index >= 0)
            {
                history.RemoveAt(index);
            }
            // add current navigator data
            history.Add(currentInfo);
            // save old delete
            int remove = history.Count - HISTORY_NUM;
            if (remove > 0)
            {
                history.RemoveRange(0, remove);
            }
        }
    }

    // history info update
    private void UpdateHistory(ConfigScreenType screen)
    {
        // The index only advances when no entry is removed, since RemoveAt shifts the next entry
        // into position i.
        for (int i = 0; i < history.Count; )
        {
            // Entries from other screens are left untouched.
            if (history[i].screen != screen)
            {
                ++i;
                continue;
            }
            int id = history[i].id;
            int index = currentList.FindIndex(( Info item ) => { return item.id == id; });
            // Drops a history entry for this screen when it is missing from the new list or is its
            // first entry.
            if (index <= 0) // not exists or first
            {
                history.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
    }

    // create current navigation chara object
    private Info GetInfoFromTutorialKey(string tutorialStepString, int priority)
    {
        // Rebuilds both reference tables because the first condition of each candidate is looked
        // up below.
        ConfigNavigators conf = ServerMasterData.GetDatabase().ConfigNavigators;

        // create reference table
        configNavigatorDetails = CreateConfigNavigatorDetails(conf.configNavigatorDetail);

        // create reference table
        configNaviConditions = CreateConfigNaviConditions(conf.configNaviCondition);

        foreach (KeyValuePair<int, ConfigNavigatorDetail> pair in configNavigatorDetails)
        {
            ConfigNavigatorDetail detail = pair.Value;
            // Only details with exactly the requested priority and the TUTORIAL_BUTTON screen are
            // considered, and the first match in dictionary order wins.
            if (detail.priority != priority)
            {
                continue; 
            }

            if(detail.screen == ConfigScreenType.TUTORIAL_BUTTON)
            {
                List<int> conditionIds = detail.conditionIds;
                if(conditionIds != null && conditionIds.Count >= 1)
                {
                    ConfigNaviCondition condition = NaviProxy.instance.FindConfigNaviCondition(conditionIds[0]);
                    string keyName = condition.name;
                    if (condition.condition == ConfigNaviConditionType.TUTORIAL_KEY)
                    {
                        if (condition.operatorType == ConfigNaviOperatorType.EQUAL)
                        {
                            // The match is a substring test, so a condition name contained in a
                            // longer key also matches.
                            if(tutorialStepString.Contains(keyName))
                            {
                                // The result is given HOME_TOP as its screen even though the
                                // detail belongs to TUTORIAL_BUTTON.
                                return CreateInfoFromConfigNavigatorDetail(detail, ConfigScreenType.HOME_TOP);
                            }
                        }
                    }
                }
            }
        }
        return null; // not exists
    }

    // チュートリアル主ステップによるInfo取得
    public Info GetInfoFromTutorial(TutorialProxy.TUTORIAL_STEP tutorialStep, int priority)
    {
        // The key is the enum type name, a dot and the step's name, which GetInfoFromTutorialKey
        // matches against condition names; the three methods below build their keys the same way.
        return GetInfoFromTutorialKey("TUTORIAL_STEP." + tutorialStep, priority);
    }

    // チュートリアル対戦時サブステップによるInfo取得
    public Info GetInfoFromMatchSubTutorial(TutorialProxy.TUTORIAL_STEP_MATCH_SUB tutorialStep, int priority)
    {
        return GetInfoFromTutorialKey("TUTORIAL_STEP_MATCH_SUB." + tutorialStep, priority);
    }

    // リーグ対戦チュートリアルステップによるInfo取得
    public Info GetInfoFromMatchLeagueTutorial(TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE tutorialStep, int priority)
    {
        return GetInfoFromTutorialKey("TUTORIAL_STEP_MATCH_LEAGUE." + tutorialStep, priority);
    }

    // チャレンジバトルチュートリアルステップによるInfo取得
    public Info GetInfoFromChallengeTutorial(TutorialProxy.TUTORIAL_STEP_CHALLENGE tutorialStep, int priority)
    {
        return GetInfoFromTutorialKey("TUTORIAL_STEP_CHALLENGE." + tutorialStep, priority);
    }

    // IDから対象のInfo取得
    public Info GetInfoByID(int id)
    {
        // データ構築
        ConfigNavigators conf = ServerMasterData.GetDatabase().ConfigNavigators;

        // リファレンステーブル作成
        configNavigatorDetails = CreateConfigNavigatorDetails(conf.configNavigatorDetail);

        // Linear search by id; the result carries the HOME_TOP default screen.
        foreach (KeyValuePair<int, ConfigNavigatorDetail> pair in configNavigatorDetails)
        {
            ConfigNavigatorDetail detail = pair.Value;
            if (detail.id == id)
            {
                return CreateInfoFromConfigNavigatorDetail(detail);
            }
        }

        DebugUtils.LogError("navigator id:" + id +" is not found.");
        return null; // not exists
    }

    // create navi list from param id
    // ID配列を指定して、固定でMascotを出す場合に使用
    public void CreateNaviListByID(int[] id)
    {
        if (currentList != null)
        {
            FreeNaviList();
        }

        // Lists built from fixed ids never record history.
        isUseHistory = false; // force to false

        List<Info> list = new List<Info>();

        // Ids are kept in the given order, unknown ids are skipped, and no screen, season,
        // probability or condition filter applies.
        for (int i = 0; i < id.Length; ++i)
        {
            Info info = GetInfoByID(id[i]);
            if (info != null)
            {
                list.Add(info);
            }
        }

        // No SortList here, so the caller's order stands, but UpdateDispCount still drops
        // exhausted entries and forgets counts for ids not in this list.
        currentList = UpdateDispCount(list);
        currentIndex = 0;
        currentInfo = null;

        currentDispCount.Clear();
    }

    // get ConfigNavigatorDetail
    public ConfigNavigatorDetail FindConfigNavigatorDetail(int navigatorDetailId)
    {
        // Needs the details table built by an earlier list, tutorial or id lookup; a missing id is
        // logged and yields null.
        if( configNavigatorDetails.ContainsKey(navigatorDetailId) )
        {
            return configNavigatorDetails[navigatorDetailId];
        }
        DebugUtils.LogError("navigator detail id:"+navigatorDetailId +" is not found.");
        return null;
    }

    public List<ConfigNavigatorDetail> FindConfigNavigatorDetails( List<int> navigatorDetailIds )
    {
        List<ConfigNavigatorDetail> details = new List<ConfigNavigatorDetail> ();
        // Ids that aren't found are left out, and the rest keep their input order.
        for (int i = 0, max =  navigatorDetailIds.Count; i <max; ++i) {
            ConfigNavigatorDetail instance = FindConfigNavigatorDetail(navigatorDetailIds[i]);
            if (instance != null) {
                details.Add(instance);
            }
        }
        return details;
    }

    // find ConfigNaviCondition
    public ConfigNaviCondition FindConfigNaviCondition(int naviConditionId)
    {
        // Needs the conditions table built by CreateNextList or GetInfoFromTutorialKey; a missing
        // id is logged and yields null, which CreateNextList treats as a passing condition.
        if( configNaviConditions.ContainsKey(naviConditionId) )
        {
            return configNaviConditions[naviConditionId];
        }
        DebugUtils.LogError("navi condition id:"+naviConditionId +" is not found.");
        return null;
    }

    protected override void DestroyProxy()
    {}

    protected override void ResetProxy()
    {}
}
