/*
 * Reads the kadai tables of the server master database into lazily built id lookups, then joins
 * them with each local player's regular, training and skill kadai dictionaries to produce
 * PlayerKadai entries and per-player PlayerKadaiSlots records. Many queries rest on two methods.
 * GetCurrentKadaiManager follows the game work's user record to the loaded manager, and
 * GetPlayerKadais merges every config item with whichever players hold it. Counting, filtering and
 * slot-building methods sit on top of those results. Changing the manager and clearing a slot go
 * out through the request sender built in InitProxy, so Create must run before either. Their
 * results return through the inherited requestCompleted and requestFailed callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;

public class KadaiProxy : BaseProxy<KadaiProxy>
{
    /// <summary>
    /// Joins one config kadai item and its rarity with the player holding it and that player's
    /// Kadai progress. GetPlayerKadais leaves player and kadai null for items nobody holds. slotId
    /// is the key in the player's dictionary: 1 to 6 for regular kadais and TRAINING_SLOT for the
    /// training one. For skills it is the raw kadaiSkills key in GetSkillsFromPlayer, or the
    /// position after KADAISKILL_BASE_SLOT in GetPlayerKadais. Being a struct, a copy taken from a
    /// list or dictionary has to be written back for changes to stick.
    /// </summary>
    public struct PlayerKadai
    {
        public Player player;
        public ConfigKadaiItem configKadaiItem;
        public ConfigKadaiItemRarity configKadaiItemRarity;
        public Kadai kadai;
        public int slotId;
        /// <summary>
        /// True when the kadai is held and not yet achieved; GetPlayerActiveKadais filters on it,
        /// and MakePlayerKadai leaves it at false.
        /// </summary>
        public bool isActive { get; set; }
        public bool isAchieved { get; set; }
        public int kadaiId { get; set; }
        public int rarity { get; set; }
        public int position { get; set; }
        /// <summary>
        /// Filled by GetPlayerKadais with the item's category string;
        /// GetPlayerKadaisFromKadaiManagerOfParameter filters on this property by its name, so
        /// renaming it breaks that filter.
        /// </summary>
        public string type { get; set; }
        public bool isSkill { get; set; }
    }
    /// <summary>
    /// Flattened per-player record built by MakeSlotsFromPlayer. It holds six fixed slots plus the
    /// training slot, slot counts and deck membership, and the five primary parameter values copied
    /// from the player and config tables. A slot whose id never appears stays a default struct with
    /// a null configKadaiItem, which HasTrainingKadai relies on.
    /// </summary>
    public struct PlayerKadaiSlots
    {
        public Player player;
        public PlayerKadai slot1;
        public PlayerKadai slot2;
        public PlayerKadai slot3;
        public PlayerKadai slot4;
        public PlayerKadai slot5;
        public PlayerKadai slot6;
        public PlayerKadai slotTraining;
        /// <summary>
        /// numKadaiSlot comes from the player's rarity config; numActiveSlots counts regular, skill
        /// and training entries together.
        /// </summary>
        public int numKadaiSlot { get; set; }
        public int numActiveSlots { get; set; }
        public int inventoryId { get; set; }
        public int potentialRating { get; set; }
        /// <summary>
        /// Number of the first local deck, counted from 1, that lists the player's inventory id, or
        /// 100 when no deck does.
        /// </summary>
        public int inDeck { get; set; }
        public int fifaId { get; set; }
        public int stars { get; set; }
        public int level { get; set; }
        public int limitbreaks { get; set; }
        public int positionId { get; set; }
        public int positionGroupId { get; set; }
        public int DRIBBLE { get; set; }
        public int PASS { get; set; }
        public int SHOOT { get; set; }
        public int DEFENSE { get; set; }
        public int PHYSICAL { get; set; }
        /// <summary>
        /// One plus the number of non-training entries handed to MakeSlotsFromPlayer; two regular
        /// kadais and a training kadai give 3.
        /// </summary>
        public int lastSlotAvailable { get; set; }
    }

    // hard coded so master DB version does not need to change
    public const int TRAINING_SLOT = -1; 
    public const int KADAISKILL_BASE_SLOT = 1000; // to differentiate slotId between real and ability ones
    /// <summary>
    /// Compared as strings against ConfigKadaiItem.category; the parameter tallies below never
    /// count CategoryALL.
    /// </summary>
    public const string CategoryALL = "0";
    public const string CategoryPASS = "1";
    public const string CategoryDRIBBLE = "2";
    public const string CategorySHOOT = "3";
    public const string CategoryDEFENSE = "4";
    public const string CategoryPHYSICAL = "5";
    public const string CategorySPECIAL = "6";
    /// <summary>
    /// Multiplier in GetKadaiProgressText that turns an xp ratio into a whole percent.
    /// </summary>
    private const int DECK_INDEX_MAX = 100;
    /// <summary>
    /// Lazy id lookups over master data tables; each stays null until its getter first runs the
    /// matching Init method, and calling Init again rebuilds it from scratch.
    /// </summary>
    public Dictionary<int, ConfigKadaiManager> ConfigKadaiManagerById;
    public Dictionary<int, ConfigKadaiItem> ConfigKadaiItemById;
    public Dictionary<int, ConfigKadaiItemRarity> ConfigKadaiItemRarityById;
    /// <summary>
    /// Keyed by the filter row's own id, not by item id.
    /// </summary>
    public Dictionary<int, ConfigKadaiFilter> ConfigKadaiFilteryById;
    /// <summary>
    /// Filter rows of a single manager keyed by kadaiItemId, cached by GetCurrentKadaiList.
    /// </summary>
    public Dictionary<int, ConfigKadaiFilter> currentKadaiList;
    public Dictionary<int, ConfigPlayerParameterRarity> ConfigKadaiPlayerParameterRarity;

    /// <summary>
    /// Handed out by value through ActivePlayerKadaiSlots, so callers that change the result must
    /// assign it back.
    /// </summary>
    private PlayerKadaiSlots activePlayerKadaiSlots;

    /// <summary>
    /// Manager id that RequestChangeManager sends; set it through SelectedManagerId before calling
    /// that method.
    /// </summary>
    private int selectedManagerId;
    public PlayerKadaiSlots ActivePlayerKadaiSlots
    {
        get
        {
            return activePlayerKadaiSlots;
        }
        set
        {
            activePlayerKadaiSlots = value;
        }
    }
    public int SelectedManagerId
    {
        get
        {
            return selectedManagerId;
        }
        set
        {
            selectedManagerId = value;
        }
    }

    /// <summary>
    /// Built once, from the manager loaded at the first call. Later calls return that same
    /// dictionary even after the manager changes, until currentKadaiList is set back to null. With
    /// no manager loaded the list is built for id 0.
    /// </summary>
    public Dictionary<int,ConfigKadaiFilter> GetCurrentKadaiList()
    {
        if (currentKadaiList == null)
        {
            currentKadaiList = CreateKadaiListByManager(currentKadaiManagerId);
        }
        return currentKadaiList;
    }

    /// <summary>
    /// Returns the database's own list, not a new one, so any change to it alters the master data
    /// every other method here reads.
    /// </summary>
    public List<ConfigKadaiFilter> GetAllKadaiFilters()
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        return database.ConfigKadaiSystem.configKadaiFilter;
    }

    /// <summary>
    /// Looks up by filter row id. An unknown id is logged and the dictionary indexer then throws
    /// KeyNotFoundException, so unlike the other id getters this one never returns null.
    /// </summary>
    public ConfigKadaiFilter GetKadaiFilterById(int id)
    {
        if (ConfigKadaiFilteryById == null)
        {
            InitConfigKadaiFilteryById();
        }
        if (ConfigKadaiFilteryById.ContainsKey(id) == false)
        {
            DebugUtils.LogError("GetKadaiFilterById:UnknownKey=" + id);
        }
        return ConfigKadaiFilteryById[id];
    }

    /// <summary>
    /// Builds a fresh dictionary on every call. A manager with two filter rows for the same item
    /// makes Add throw ArgumentException, and an unknown manager id gives an empty dictionary.
    /// </summary>
    public Dictionary<int,ConfigKadaiFilter> CreateKadaiListByManager(int managerId)
    {
        Dictionary<int, ConfigKadaiFilter> KadaiListByManager = new Dictionary<int, ConfigKadaiFilter > ();
        List<ConfigKadaiFilter> configKadaiFilterList = GetAllKadaiFilters();
        foreach (ConfigKadaiFilter filter in configKadaiFilterList)
        {
            if(filter.kadaiManagerId == managerId)
            {
                KadaiListByManager.Add(filter.kadaiItemId, filter);
            }
        }
        return KadaiListByManager;
    }

    /// <summary>
    /// Falls back to 0 when no user or manager is loaded, and callers such as
    /// CreateKadaiListByManager use that 0 as an ordinary manager id.
    /// </summary>
    public int currentKadaiManagerId
    {
        get
        {
            KadaiManager manager = GetCurrentKadaiManager();
            if (manager != null)
            {
                return manager.managerId;
            }
            return 0;
        }
    }

    /// <summary>
    /// Adds the proxy to the game object and builds its request sender; the change and delete
    /// requests use httpSendRequest, so this has to run before them.
    /// </summary>
    public static KadaiProxy Create(GameObject go)
    {
        KadaiProxy instance = go.AddComponent<KadaiProxy>();
        instance.InitProxy();
        return instance;
    }

    /// <summary>
    /// The sender is created with the spinner hidden and routes each response to OnHttpSuccess or
    /// OnHttpFailed.
    /// </summary>
    protected override void InitProxy()
    {
        HttpSendRequest.Options options = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
        this.httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }

    /// <summary>
    /// Passes the command that was last sent, together with its result, to requestCompleted; with
    /// no subscriber the result goes no further than the log line.
    /// </summary>
    private void OnHttpSuccess(BaseDto param)
    {
        DebugUtils.Log("KadaiProxy:OnHttpSuccess");
        if (requestCompleted != null)
        {
            requestCompleted(httpSendRequest.lastCommand, param);
        }
    }

    /// <summary>
    /// Hands the failure result to requestFailed when a listener is attached.
    /// </summary>
    private void OnHttpFailed(BaseDto param)
    {
        DebugUtils.LogError("KadaiProxy:OnHttpFailed");
        if (requestFailed != null)
        {
            requestFailed(param);
        }
    }

    protected override void DestroyProxy() { }
    /// <summary>
    /// Leaves every lazy lookup and currentKadaiList in place.
    /// </summary>
    protected override void ResetProxy() { }

    /// <summary>
    /// Indexes every manager row by id with no stop at id 0, unlike the item and rarity tables; a
    /// repeated id makes Add throw.
    /// </summary>
    public void InitConfigKadaiManagerById()
    {
        ConfigKadaiManagerById = new Dictionary<int, ConfigKadaiManager> ();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiManager> configKadaiManagerList = database.ConfigKadaiSystem.configKadaiManager;
        foreach (ConfigKadaiManager configKadaiManager in configKadaiManagerList)
        {
            ConfigKadaiManagerById.Add(configKadaiManager.id, configKadaiManager);
        }
    }

    /// <summary>
    /// Builds the lookup on first use, then logs and returns null for an unknown id.
    /// </summary>
    public ConfigKadaiManager GetConfigKadaiManagerById(int id)
    {
        if (ConfigKadaiManagerById == null)
        {
            InitConfigKadaiManagerById();
        }
        if (ConfigKadaiManagerById.ContainsKey(id))
        {
            return ConfigKadaiManagerById[id];
        }
        else
        {
            DebugUtils.Log("GetConfigKadaiManagerById:Not found id. id=" + id);
        }
        return null;
    }

    /// <summary>
    /// Collects each message row for managerId and picks one at random. Random.Range with int
    /// bounds excludes the upper bound, so with three messages the index is 0, 1 or 2. With no rows
    /// a fixed placeholder text is returned rather than null.
    /// </summary>
    public string GetKadaiManagerMessage(int managerId)
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiManagerMessage> configKadaiManagerMessageList = database.ConfigKadaiSystem.configKadaiManagerMessage;
        List<string> messages = new List<string>();
        foreach(ConfigKadaiManagerMessage configMessage in configKadaiManagerMessageList)
        {
            if(configMessage.kadaiManagerId == managerId)
            {
                messages.Add(configMessage.message);
            }
        }
        if (messages.Count == 0)
        {
            return "NO MESSAGE IN MASTER DATA"; 
        }
        else
        {
            return messages[UnityEngine.Random.Range(0, messages.Count)];
        }
    }

    /// <summary>
    /// Stops at the first row whose id is 0, so rows after it never reach the lookup and
    /// GetConfigKadaiItemById reports them as not found.
    /// </summary>
    public void InitConfigKadaiItemById()
    {
        ConfigKadaiItemById = new Dictionary<int, ConfigKadaiItem>();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiItem> configKadaiItemList = database.ConfigKadaiSystem.configKadaiItem;
        foreach (ConfigKadaiItem configKadaiItem in configKadaiItemList)
        {
            if(configKadaiItem.id == 0)
            {
                break;
            }
            ConfigKadaiItemById.Add(configKadaiItem.id, configKadaiItem);
        }
    }

    /// <summary>
    /// Returns null, not an empty list, when no manager is loaded. Otherwise it keeps managers
    /// whose unlockWithDivision is at or below the current division id. At division 3, managers
    /// unlocking at 1, 2 and 3 pass and 4 does not. With includeCurrentManager false, the manager
    /// matching the loaded one is dropped.
    /// </summary>
    public List<ConfigKadaiManager> GetAvailableKadaiManagers(bool includeCurrentManager)
    {
        KadaiManager currentManager = GetCurrentKadaiManager();
        if (currentManager == null)
        {
            return null;
        }
        List<ConfigKadaiManager> resultList = new List<ConfigKadaiManager>();
        int currentDivision = MatchProxy.instance.GetCurrentDivisionId();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiManager> configKadaiManagerList = database.ConfigKadaiSystem.configKadaiManager;
        foreach (ConfigKadaiManager configKadaiManager in configKadaiManagerList)
        {
            if (configKadaiManager.unlockWithDivision <= currentDivision)
            {
                if (includeCurrentManager || configKadaiManager.id != currentManager.managerId)
                {
                    resultList.Add(configKadaiManager);
                }
            }
        }
        return resultList;
    }

    /// <summary>
    /// Keeps managers that unlock exactly at divisionId and skips those with the noContract
    /// contract type; the loaded manager serves only as a guard, and without one the result is
    /// null.
    /// </summary>
    public List<ConfigKadaiManager> GetUnlockKadaiManager(int divisionId)
    {
        KadaiManager currentManager = GetCurrentKadaiManager();
        if (currentManager == null)
        {
            return null;
        }
        List<ConfigKadaiManager> resultList = new List<ConfigKadaiManager>();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiManager> configKadaiManagerList = database.ConfigKadaiSystem.configKadaiManager;
        foreach (ConfigKadaiManager configKadaiManager in configKadaiManagerList)
        {
            if (configKadaiManager.unlockWithDivision == divisionId)
            {
                if (configKadaiManager.contractType == KadaiManagerContractType.noContract)
                {
                    continue;
                }
                resultList.Add(configKadaiManager);
            }
        }
        return resultList;
    }

    /// <summary>
    /// Builds the lookup on first use; an unknown id, including one past the id-0 cutoff, is logged
    /// and gives null.
    /// </summary>
    public ConfigKadaiItem GetConfigKadaiItemById(int id)
    {
        if (ConfigKadaiItemById == null)
        { 
            InitConfigKadaiItemById();
        }
        if (ConfigKadaiItemById.ContainsKey(id))
        {
            return ConfigKadaiItemById[id];
        }
        else
        {
            DebugUtils.Log("GetConfigKadaiItemById:Not found id. id=" + id);
        }
        return null;
    }

    /// <summary>
    /// Same id-0 cutoff as the item table: rows after the first zero id are left out.
    /// </summary>
    public void InitConfigKadaiItemRarityById()
    {
        ConfigKadaiItemRarityById = new Dictionary<int, ConfigKadaiItemRarity>();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigKadaiItemRarity> configKadaiItemRarityList = database.ConfigKadaiSystem.configKadaiItemRarity;
        foreach (ConfigKadaiItemRarity configKadaiItemRarity in configKadaiItemRarityList)
        {
            if (configKadaiItemRarity.id == 0)
            {
                break;
            }
            ConfigKadaiItemRarityById.Add(configKadaiItemRarity.id, configKadaiItemRarity);
        }
    }

    /// <summary>
    /// Indexed by each row's own id with no id-0 cutoff; a repeated id throws.
    /// </summary>
    public void InitConfigKadaiFilteryById()
    {
        ConfigKadaiFilteryById = new Dictionary<int, ConfigKadaiFilter> ();
        List<ConfigKadaiFilter> configKadaiFilterList = GetAllKadaiFilters();
        foreach (ConfigKadaiFilter configKadaiFilter in configKadaiFilterList)
        {
            ConfigKadaiFilteryById.Add(configKadaiFilter.id, configKadaiFilter);
        }
    }

    /// <summary>
    /// Builds the lookup on first use and returns null with a log line for an unknown rarity id.
    /// </summary>
    public ConfigKadaiItemRarity GetConfigKadaiItemRarityById(int id)
    {
        if (ConfigKadaiItemRarityById == null)
        {
            InitConfigKadaiItemRarityById();
        }
        if (ConfigKadaiItemRarityById.ContainsKey(id))
        {
            return ConfigKadaiItemRarityById[id];
        }
        else
        {
            DebugUtils.Log("GetConfigKadaiItemRarityById:Not found id. id=" + id);
        }
        return null;
    }

    /// <summary>
    /// Returns the whole item table, including rows past an id-0 row that the id lookup skips.
    /// </summary>
    public List<ConfigKadaiItem> GetConfigKadaiItems()
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        return database.ConfigKadaiSystem.configKadaiItem;
    }

    /// <summary>
    /// Follows each filter row for the manager to its item. An item id missing from the lookup adds
    /// a null entry, so the list length equals the manager's filter row count.
    /// </summary>
    public List<ConfigKadaiItem> GetConfigKadaiItemsForManager(int kadaiManagerId)
    {
        List<ConfigKadaiItem> configKadaiItems = new List<ConfigKadaiItem>();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        foreach (ConfigKadaiFilter filter in database.ConfigKadaiSystem.configKadaiFilter)
        {
            if (filter.kadaiManagerId == kadaiManagerId)
            {
                ConfigKadaiItem item = GetConfigKadaiItemById(filter.kadaiItemId);
                configKadaiItems.Add(item);
            }
        }
        return configKadaiItems;
    }

    /// <summary>
    /// Per-category counts of kadai items, filled for a manager's whole offering or for the
    /// currently active kadais.
    /// </summary>
    public struct KadaiManagerPrimaryParameter
    {
        public int PASS;
        public int DRIBBLE;
        public int SHOOT;
        public int DEFENSE;
        public int PHYSICAL;
        public int SPECIAL;
    }

    /// <summary>
    /// Counts the manager's items per category. CategoryALL and strings outside the constants are
    /// not counted, so the totals can sum to less than the item count. Items in categories 1, 1 and
    /// 3 give PASS 2 and SHOOT 1.
    /// </summary>
    public KadaiManagerPrimaryParameter GetKadaiManagerPrimaryParameter(int kadaiManagerId)
    {
        List<ConfigKadaiItem> configKadaiItems = GetConfigKadaiItemsForManager(kadaiManagerId);
        KadaiManagerPrimaryParameter retParamater = new KadaiManagerPrimaryParameter();
        retParamater.PASS = 0;
        retParamater.DRIBBLE = 0;
        retParamater.SHOOT = 0;
        retParamater.DEFENSE = 0;
        retParamater.PHYSICAL = 0;
        retParamater.SPECIAL = 0;
        foreach (ConfigKadaiItem configKadaiItem in configKadaiItems)
        {
            switch(configKadaiItem.category)
            {
                case CategoryPASS:
                    retParamater.PASS++;
                    break;
                case CategoryDRIBBLE:
                    retParamater.DRIBBLE++;
                    break;
                case CategorySHOOT:
                    retParamater.SHOOT++;
                    break;
                case CategoryDEFENSE:
                    retParamater.DEFENSE++;
                    break;
                case CategoryPHYSICAL:
                    retParamater.PHYSICAL++;
                    break;
                case CategorySPECIAL:
                    retParamater.SPECIAL++;
                    break;
            }
        }
        return retParamater;
    }

    /// <summary>
    /// Same id-0 cutoff as the item and rarity tables.
    /// </summary>
    public void InitConfigKadaiPlayerParameterRarity()
    {
        ConfigKadaiPlayerParameterRarity = new Dictionary<int, ConfigPlayerParameterRarity>();
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        List<ConfigPlayerParameterRarity> configPlayerParameterRarityList = database.ConfigKadaiSystem.configPlayerParameterRarity;
        foreach (ConfigPlayerParameterRarity configRarity in configPlayerParameterRarityList)
        {
            if (configRarity.id == 0)
            {
                break;
            }
            ConfigKadaiPlayerParameterRarity.Add(configRarity.id, configRarity);
        }
    }

    /// <summary>
    /// Builds the lookup on first use, then logs and returns null for an unknown id.
    /// </summary>
    public ConfigPlayerParameterRarity GetConfigKadaiPlayerParameterRarity(int id)
    {
        if(ConfigKadaiPlayerParameterRarity == null)
        {
            InitConfigKadaiPlayerParameterRarity();
        }

        if (ConfigKadaiPlayerParameterRarity.ContainsKey(id))
        {
            return ConfigKadaiPlayerParameterRarity[id];
        }
        else
        {
            DebugUtils.Log("GetConfigKadaiPlayerParameterRarity:Not found id. id=" + id);
        }
        return null;
    }

    /// <summary>
    /// Scans the manager's map of inventory id to kadai id list and returns the first inventory id
    /// whose list holds kadaiId. It returns -1 for a null manager, a null map or no match. If two
    /// lists hold the same id, dictionary enumeration order decides which player is returned.
    /// </summary>
    public int GetInvIdFromKadaiManager(KadaiManager manager, int kadaiId)
    {
        if(manager == null)
        {
            return -1;
        }

        if(manager.playersInvIdImpactedByManagerToKadaiList == null)
        {
            return -1;
        }

        foreach(KeyValuePair<int,List<int>> playerInvId in manager.playersInvIdImpactedByManagerToKadaiList)
        {
            int inventoryId = playerInvId.Key;
            for (int i = 0; i < playerInvId.Value.Count; i++)
            {
                if(playerInvId.Value[i] == kadaiId)
                {
                    return inventoryId;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Counts the map's keys, one per impacted inventory id, not the total of kadai ids across the
    /// lists.
    /// </summary>
    public int GetNumKadaisInCurrentKadaiManager()
    {
        KadaiManager manager = GetCurrentKadaiManager();
        if (manager == null)
        {
            return 0;
        }
        if (manager.playersInvIdImpactedByManagerToKadaiList == null)
        {
            return 0;
        }
        return manager.playersInvIdImpactedByManagerToKadaiList.Count;
    }


    /// <summary>
    /// Builds a fresh list for the current manager in a local that hides the currentKadaiList
    /// field, so the cached list is neither read nor changed. Each item id is resolved to a
    /// holder's Kadai through GetKadaiInfoFromPlayer. Items nobody holds, or not yet achieved, add
    /// nothing.
    /// </summary>
    public int GetNumFinishedKadais()
    {        
        Dictionary<int, ConfigKadaiFilter> currentKadaiList = KadaiProxy.instance.CreateKadaiListByManager(KadaiProxy.instance.currentKadaiManagerId);
        int numFinishedKadais = 0;
        foreach(KeyValuePair<int,ConfigKadaiFilter> kvp in currentKadaiList)
        {
            int kadaiId = kvp.Key;
            Kadai kadai = KadaiProxy.instance.GetKadaiInfoFromPlayer(kadaiId);
            if(kadai != null)
            {
                if(kadai.achieved)
                {
                    numFinishedKadais++;
                }
            }
        }
        return numFinishedKadais;
    }


    /// <summary>
    /// Turns drop results into entries, each with a fresh Kadai at xp 0 that is unachieved and
    /// active. kadaiId, rarity, type and slotId stay at their defaults. Both the item id and the
    /// inventory id must resolve, because their results are dereferenced.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisFromDroppedKadaiList(List<DroppedKadai> droppedKadais)
    {
        List<PlayerKadai> retList = new List<PlayerKadai>();
        // Null and empty input both give an empty list, never null.
        if( (droppedKadais == null) || (droppedKadais.Count == 0) )
        {
            return retList;
        }

        foreach(DroppedKadai droppedKadai in droppedKadais)
        {
            PlayerKadai playerKadai = new PlayerKadai();
            ConfigKadaiItem configKadaiItem = GetConfigKadaiItemById(droppedKadai.kadaiId);
            playerKadai.configKadaiItem = configKadaiItem;
            playerKadai.configKadaiItemRarity = KadaiProxy.instance.GetConfigKadaiItemRarityById(configKadaiItem.rarity);
            Player player = PlayerProxy.instance.GetLocalPlayer(droppedKadai.playerInvId);
            ConfigPlayer configPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
            Kadai kadai = new Kadai();
            playerKadai.player = player;
            playerKadai.position = configPlayer.position1;
            kadai.id = droppedKadai.kadaiId;
            kadai.xp = 0;
            kadai.achieved = false;
            playerKadai.kadai = kadai;
            playerKadai.isActive = true;
            playerKadai.isAchieved = false;
            retList.Add(playerKadai);
        }
        return retList;
    }

    /// <summary>
    /// Works like the dropped conversion, but xp and achieved come from the server result; achieved
    /// true gives isActive false and isAchieved true.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisFromUpgradedKadaiList(List<UpgradedKadai> upgradedKadais)
    {
        List<PlayerKadai> retList = new List<PlayerKadai>();
        if ((upgradedKadais == null) || (upgradedKadais.Count == 0))
        {
            return retList;
        }

        foreach (UpgradedKadai upgradedKadai in upgradedKadais)
        {
            PlayerKadai playerKadai = new PlayerKadai();
            ConfigKadaiItem configKadaiItem = GetConfigKadaiItemById(upgradedKadai.kadaiId);
            playerKadai.configKadaiItem = configKadaiItem;
            playerKadai.configKadaiItemRarity = KadaiProxy.instance.GetConfigKadaiItemRarityById(configKadaiItem.rarity);
            Player player = PlayerProxy.instance.GetLocalPlayer(upgradedKadai.playerInvId);
            ConfigPlayer configPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
            Kadai kadai = new Kadai();
            playerKadai.player = player;
            playerKadai.position = configPlayer.position1;
            kadai.id = upgradedKadai.kadaiId;
            kadai.xp = upgradedKadai.xp;
            kadai.achieved = upgradedKadai.achieved;
            playerKadai.kadai = kadai;
            playerKadai.isActive = !kadai.achieved;
            playerKadai.isAchieved = kadai.achieved;
            retList.Add(playerKadai);
        }
        return retList;
    }

    /// <summary>
    /// True only when kadaiId is a key of the player's kadaiSkills dictionary; a player without
    /// skills gives false.
    /// </summary>
    public bool IsUniqueAbility(Player player, int kadaiId)
    {
        if (player.kadaiSkills == null)
        {
            return false;
        }
        return player.kadaiSkills.ContainsKey(kadaiId);
    }
    
    /// <summary>
    /// Maps the primary parameter to its category string and keeps the entries whose type property
    /// equals it; any other parameter value keeps the CategoryPASS default.
    /// </summary>
    public List<KadaiProxy.PlayerKadai> GetPlayerKadaisFromKadaiManagerOfParameter(ConfigPlayerPrimaryParameter parameter, List<KadaiProxy.PlayerKadai> playerKadaiList)
    {
        string category = CategoryPASS;
        switch (parameter)
        {
            case ConfigPlayerPrimaryParameter.passing:
                category = CategoryPASS;
                break;
            case ConfigPlayerPrimaryParameter.dribbling:
                category = CategoryDRIBBLE;
                break;
            case ConfigPlayerPrimaryParameter.shooting:
                category = CategorySHOOT;
                break;
            case ConfigPlayerPrimaryParameter.defense:
                category = CategoryDEFENSE;
                break;
            case ConfigPlayerPrimaryParameter.physical:
                category = CategoryPHYSICAL;
                break;
        }
        return SortFilterHelper.FilterObjectsByProperty(playerKadaiList, "type", category);
    }

    /// <summary>
    /// Limits the cross-player merge to the items the manager's filter rows point to.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisFromKadaiManager(int managerId)
    {
        List<ConfigKadaiItem> configKadaiItems = GetConfigKadaiItemsForManager(managerId);
        return GetPlayerKadais(configKadaiItems);
    }

    /// <summary>
    /// Merges over the whole item table and ignores kadaiSkills.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisAll()
    {
        List<ConfigKadaiItem> configKadaiItems = GetConfigKadaiItems();
        return GetPlayerKadais(configKadaiItems);
    }

    /// <summary>
    /// Merges over the whole item table and also folds each player's kadaiSkills in as skill
    /// entries.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisAllWithSkills()
    {
        List<ConfigKadaiItem> configKadaiItems = GetConfigKadaiItems();
        return GetPlayerKadais(configKadaiItems, true);
    }

    /// <summary>
    /// Returns one entry per config item, plus one extra entry for each further player holding an
    /// item already taken, so an item held by three players appears three times. Entries for unheld
    /// items keep player and kadai null and isActive false.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadais(List<ConfigKadaiItem> configKadaiItems, bool bWithSkills = false)
    {
        Dictionary<int, PlayerKadai> cachedPlayerKadais = new Dictionary<int, PlayerKadai>();

        // cache all because upgraded kadais may come back non-sequentially 
        int loopingKadaiId = 0;
        foreach (ConfigKadaiItem configKadaiItem in configKadaiItems)
        {
            int kadaiId = configKadaiItem.id;
            PlayerKadai playerKadai = new PlayerKadai();
            playerKadai.isActive = false;
            playerKadai.isAchieved = false;
            playerKadai.configKadaiItem = configKadaiItem;
            playerKadai.configKadaiItemRarity = KadaiProxy.instance.GetConfigKadaiItemRarityById(configKadaiItem.rarity);
            playerKadai.kadaiId = kadaiId;
            playerKadai.rarity = configKadaiItem.rarity;
            playerKadai.position = 0;
            playerKadai.type = configKadaiItem.category;
            playerKadai.isSkill = false;
            // Add throws if the item list repeats an id.
            cachedPlayerKadais.Add(kadaiId, playerKadai);
            if (kadaiId > loopingKadaiId)
            {
                loopingKadaiId = kadaiId;
            }
        }

        Player[] players = PlayerProxy.instance.GetLocalPlayers(false);
        foreach (Player player in players)
        {
            // Players with nothing to merge are skipped; with bWithSkills, a player holding only
            // skills still takes part.
            if(bWithSkills == true)
            {
                if ((player.kadais == null) && (player.inTrainingKadai == null) && (player.kadaiSkills == null))
                {
                    continue;
                }
            }
            else
            {
                if ((player.kadais == null) && (player.inTrainingKadai == null))
                {
                    continue;
                }
            }
            // The copy keeps the training and skill keys added below out of the player's own
            // kadais dictionary.
            Dictionary<int,Kadai> collectiveKadais = (player.kadais != null) ? new Dictionary<int, Kadai>(player.kadais) : null;
            if (collectiveKadais == null)
            {
                collectiveKadais = new Dictionary<int, Kadai>();
            }

            if (player.inTrainingKadai != null)
            {
                // TRAINING_SLOT is -1, so the training kadai cannot clash with regular slot keys.
                collectiveKadais[TRAINING_SLOT] = player.inTrainingKadai;
            }

            if (bWithSkills && player.kadaiSkills != null)
            {
                // Skills get keys 1001, 1002 and so on in enumeration order, all at or above
                // KADAISKILL_BASE_SLOT so the slot step below can tell them apart; their original
                // kadaiSkills keys are not kept.
                int slotId = 1;
                foreach (KeyValuePair<int, Kadai> kvpKadai in player.kadaiSkills)
                {
                    collectiveKadais[KADAISKILL_BASE_SLOT + slotId] = kvpKadai.Value;
                    slotId++;
                }
            }

            //
            // player kadai dict may loop over kadai slot by index, but upgrade
            // might create a new kadai where the id is greater than the index.
            // so, refer to the kadai's own id and not loop index to make sure
            // that we place each kadai at the correct position.
            //
            foreach (KeyValuePair<int,Kadai> kvpKadai in collectiveKadais)
            {
                int loopId = kvpKadai.Value.id;
                int kadaiId = kvpKadai.Value.id;
                // Kadais whose id is not among the given config items are dropped, which is how a
                // manager-limited merge leaves out other items.
                if (!cachedPlayerKadais.ContainsKey(kadaiId))
                {
                    continue;
                }
                // playerKadai is a copy of the cached struct; the changes below reach the cache
                // only through the Add at the end of the loop.
                PlayerKadai playerKadai = cachedPlayerKadais[kadaiId];
                if (playerKadai.player != null)
                {
                    // this kadai is already held by another player so extend array
                    // and push it to the end of the master dict
                    ++loopingKadaiId;
                    loopId = loopingKadaiId;
                }
                else
                {
                    // we're replacing an existing entry so we
                    // need to remove the existing entry first
                    cachedPlayerKadais.Remove(kadaiId);
                }

                // A config player must exist for player.id, because position1 is read from it
                // directly.
                ConfigPlayer configPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
                playerKadai.player = player;
                playerKadai.position = configPlayer.position1;
                playerKadai.kadai = kvpKadai.Value;
                // Key 1001 gives isSkill true and slotId 1; the training key -1 takes the else
                // branch and keeps slotId -1.
                if (kvpKadai.Key >= KADAISKILL_BASE_SLOT)
                {
                    playerKadai.isSkill = true;
                    playerKadai.slotId = kvpKadai.Key - KADAISKILL_BASE_SLOT;
                }
                else
                {
                    playerKadai.isSkill = false;
                    playerKadai.slotId = kvpKadai.Key;
                }
                playerKadai.isActive = !kvpKadai.Value.achieved;
                playerKadai.isAchieved = kvpKadai.Value.achieved;
                // Goes in under the item id just removed or under a new overflow id, so this Add
                // does not collide with an existing key.
                cachedPlayerKadais.Add(loopId, playerKadai); 
            }
        }
        List<PlayerKadai> retList = new List<PlayerKadai>();
        // Follows dictionary enumeration, so the result is not guaranteed to be in item id order.
        foreach (KeyValuePair<int,PlayerKadai> kvp in cachedPlayerKadais)
        {
            retList.Add(kvp.Value);
        }
        return retList;
    }

    /// <summary>
    /// Requires a loaded manager, because its managerId is read without a null check.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisFromCurrentKadaiManager()
    {
        KadaiManager kadaiManager = GetCurrentKadaiManager();
        return GetPlayerKadaisFromKadaiManager(kadaiManager.managerId);
    }

    /// <summary>
    /// Builds an entry from one Kadai of one player without the cross-player merge. isActive, type
    /// and position stay at their defaults. The kadai id must resolve to a config item, because its
    /// rarity is read.
    /// </summary>
    private PlayerKadai MakePlayerKadai(int slotId, Kadai kadai, Player player)
    {
        PlayerKadai playerKadai = new PlayerKadai();
        ConfigKadaiItem configKadaiItem = GetConfigKadaiItemById(kadai.id);
        playerKadai.configKadaiItem = configKadaiItem;
        playerKadai.configKadaiItemRarity = KadaiProxy.instance.GetConfigKadaiItemRarityById(configKadaiItem.rarity);
        playerKadai.slotId = slotId;
        playerKadai.kadai = kadai;
        playerKadai.kadaiId = kadai.id;
        playerKadai.isAchieved = kadai.achieved;
        playerKadai.player = player;
        playerKadai.rarity = configKadaiItem.rarity;
        return playerKadai;
    }

    /// <summary>
    /// Regular kadais keep their dictionary key as slotId and the training kadai gets
    /// TRAINING_SLOT; skills are left out.
    /// </summary>
    public List<PlayerKadai> GetPlayerKadaisFromPlayer(Player player)
    {
        List<PlayerKadai> playerKadais = new List<PlayerKadai>();
        if(player.kadais != null)
        {
            foreach (KeyValuePair<int, Kadai> kvp in player.kadais)
            {
                playerKadais.Add(MakePlayerKadai(kvp.Key, kvp.Value, player));
            }
        }

        if(player.inTrainingKadai != null)
        {
            playerKadais.Add(MakePlayerKadai(TRAINING_SLOT, player.inTrainingKadai, player));
        }
        return playerKadais;
    }

    /// <summary>
    /// Skill entries use the raw kadaiSkills key as slotId, whereas GetPlayerKadais numbers them
    /// from KADAISKILL_BASE_SLOT + 1.
    /// </summary>
    public List<PlayerKadai> GetSkillsFromPlayer(Player player)
    {
        List<PlayerKadai> playerKadais = new List<PlayerKadai>();
        if(player.kadaiSkills != null)
        {
            foreach(KeyValuePair<int, Kadai> kvp in player.kadaiSkills)
            {
                PlayerKadai pk = MakePlayerKadai(kvp.Key, kvp.Value, player);
                pk.isSkill = true;
                playerKadais.Add(pk);
            }
        }
        return playerKadais;
    }

    /// <summary>
    /// Lists skills first, then regular and training kadais, keeping only achieved ones; an id that
    /// a player has both as a skill and as a kadai appears twice.
    /// </summary>
    public List<PlayerKadai> GetMasteredPlayerKadaisFromPlayer(Player player)
    {
		List<PlayerKadai> skills = GetSkillsFromPlayer(player);
        List<PlayerKadai> allKadais = new List<PlayerKadai>(skills);
        allKadais.AddRange(GetPlayerKadaisFromPlayer(player));
        List<PlayerKadai> retList = new List<PlayerKadai>();
        for (int i = 0; i < allKadais.Count; i++)
        {
            if (allKadais[i].isAchieved)
            {
                retList.Add(allKadais[i]);
            }
        }
        return retList;
    }

    /// <summary>
    /// Keyed by kadaiId, with the first entry kept; skills are listed first, so a skill wins over a
    /// regular kadai with the same id.
    /// </summary>
    public Dictionary<int, PlayerKadai> GetMasteredPlayerKadaisDictFromPlayer(Player player)
    {
        List<PlayerKadai> skills = GetSkillsFromPlayer(player);
        List<PlayerKadai> allKadais = new List<PlayerKadai>(skills);
        allKadais.AddRange(GetPlayerKadaisFromPlayer(player));
        Dictionary<int, PlayerKadai> retDict = new Dictionary<int, PlayerKadai>();
        for (int i = 0; i < allKadais.Count; i++)
        {
            if (allKadais[i].isAchieved)
            {
                if (retDict.ContainsKey(allKadais[i].kadaiId) == false)
                {
                    retDict.Add(allKadais[i].kadaiId, allKadais[i]);
                }
            }
        }
        return retDict;
    }
    private Kadai CreateEmptyKadai(int kadaiId)
    {
        Kadai kadai = new Kadai();
        kadai.achieved = false;
        kadai.id = kadaiId;
        kadai.xp = 0;
        return kadai;
    }

    /// <summary>
    /// Zero ids are skipped and a repeated id overwrites its own key, so columns 12, 0, 12 and 30
    /// give two entries.
    /// </summary>
    public Dictionary<int, Kadai> CreateEmptyKadaisFromConfigPlayer(ConfigPlayer configPlayer)
    {       
        List<int> kadaiIds = GetKadaiIdsFromConfigPlayer(configPlayer);
        Dictionary<int, Kadai> retdict = new Dictionary<int, Kadai>();
        for (int i = 0; i < kadaiIds.Count; i++)
        {
            if (kadaiIds[i] != 0)
            {
                retdict[kadaiIds[i]] = CreateEmptyKadai(kadaiIds[i]);
            }
        }
        return retdict;
    }

    /// <summary>
    /// Relies on an unfilled slot being a default struct with a null configKadaiItem.
    /// </summary>
    public bool HasTrainingKadai(PlayerKadaiSlots playerKadaiSlots)
    {
        return (playerKadaiSlots.slotTraining.configKadaiItem != null);
    }

    /// <summary>
    /// Slot ids 1 to 6 and TRAINING_SLOT map to their fields; any other id logs an error and still
    /// returns slot1.
    /// </summary>
    public PlayerKadai GetPlayerKadaiFromSlot(int slotId, PlayerKadaiSlots playerKadaiSlots)
    {
        switch (slotId)
        {
            case 1:
                return playerKadaiSlots.slot1;
            case 2:
                return playerKadaiSlots.slot2;
            case 3:
                return playerKadaiSlots.slot3;
            case 4:
                return playerKadaiSlots.slot4;
            case 5:
                return playerKadaiSlots.slot5;
            case 6:
                return playerKadaiSlots.slot6;
            case TRAINING_SLOT:
                return playerKadaiSlots.slotTraining;
            default:
                DebugUtils.LogError("Unsupported slot: " + slotId);
                return playerKadaiSlots.slot1;
        }
    }

    /// <summary>
    /// Searches the full merged list, rebuilt on every call, and returns the first entry with that
    /// item id. When several players hold the item, dictionary order decides which one comes back.
    /// A miss asserts and returns a default struct with null references.
    /// </summary>
    public PlayerKadai GetPlayerKadaiFromId(int id)
    {
        List<PlayerKadai> playerKadais = KadaiProxy.instance.GetPlayerKadaisAll();
        foreach(var playerKadai in playerKadais)
        {
            if(playerKadai.kadaiId == id)
            {
                return playerKadai;
            }
        }
        DebugUtils.Assert(false, "No kadai with id " + id);
        return new PlayerKadai();
    }

    /// <summary>
    /// Integer percent of xp over xpToActivate: 30 xp of 120 gives 3000 / 120 = 25, shown as 25%.
    /// Multiplying before dividing keeps precision, and the division truncates, so 119 of 120 shows
    /// 99%.
    /// </summary>
    public string GetKadaiProgressText(PlayerKadai playerKadai)
    {
        DebugUtils.Assert(playerKadai.configKadaiItemRarity.xpToActivate > 0, "need xp in rarity to make progress text");
        int progressAmount = (DECK_INDEX_MAX * playerKadai.kadai.xp) / playerKadai.configKadaiItemRarity.xpToActivate;
        return progressAmount.ToString() + "%";
    }

    /// <summary>
    /// Fills the slot fields from the entries passed in and takes counts, deck membership and
    /// parameters from the player, config player and rarity config; the config player and rarity
    /// config must both exist, because they are dereferenced.
    /// </summary>
    private PlayerKadaiSlots MakeSlotsFromPlayer(Player player, List<PlayerKadai> currentPlayerKadais)
    {
        PlayerKadaiSlots playerKadaiSlot = new PlayerKadaiSlots();
        ConfigPlayer configPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
        ConfigRarity configRarity = PlayerProxy.instance.GetConfigRarityForId(player.rarity);
        ConfigPlayerPositionSubGroup kadaiSubGroup = PlayerProxy.instance.GetSubGroup(configPlayer.position1);
        playerKadaiSlot.player = player;
        playerKadaiSlot.inventoryId = player.inventoryId;
        playerKadaiSlot.lastSlotAvailable = 1;
        int numKadaiRegular = (player.kadais != null) ? player.kadais.Count : 0;
        int numKadaiSkills = (player.kadaiSkills != null) ? player.kadaiSkills.Count : 0;
        int numKadaiTraining = (player.inTrainingKadai != null) ? 1 : 0;
        // Counted from the player's own dictionaries rather than from currentPlayerKadais, so the
        // value is the same whether the slots are built from skills or from kadais.
        playerKadaiSlot.numActiveSlots = numKadaiRegular + numKadaiSkills + numKadaiTraining;
        if (currentPlayerKadais != null && currentPlayerKadais.Count > 0)
        {
            foreach (PlayerKadai playerKadai in currentPlayerKadais)
            {
                if (playerKadai.kadai != null && playerKadai.slotId != TRAINING_SLOT)
                {
                    playerKadaiSlot.lastSlotAvailable++;
                }
                // Entries are placed by slotId; ids outside 1 to 6 and TRAINING_SLOT are dropped,
                // and a later entry with the same id replaces an earlier one.
                switch (playerKadai.slotId)
                {
                    case 1:
                        playerKadaiSlot.slot1 = playerKadai;
                        break;
                    case 2:
                        playerKadaiSlot.slot2 = playerKadai;
                        break;
                    case 3:
                        playerKadaiSlot.slot3 = playerKadai;
                        break;
                    case 4:
                        playerKadaiSlot.slot4 = playerKadai;
                        break;
                    case 5:
                        playerKadaiSlot.slot5 = playerKadai;
                        break;
                    case 6:
                        playerKadaiSlot.slot6 = playerKadai;
                        break;
                    case TRAINING_SLOT:
                        playerKadaiSlot.slotTraining = playerKadai;
                        break;
                    default:
                        break;
                }
            }
        }
        playerKadaiSlot.numKadaiSlot = configRarity.numKadaiSlot;
        int maxDecks = DeckProxy.instance.GetLocalDecksCount();
        int inventoryId = player.inventoryId;
        int currentDeck = 100; // put in non-existing deck
        // Decks are numbered from 1 up to the local deck count, and the first deck listing the
        // inventory id wins.
        for (int i = 1; i <= maxDecks; i++)
        {
            if (DeckProxy.instance.GetPlayerInvIdsFromDeck(DeckProxy.instance.GetLocalDeck(i)).Contains(inventoryId) == true)
            {
                currentDeck = i;
                break;
            }
        }
        playerKadaiSlot.inDeck = currentDeck;
        playerKadaiSlot.potentialRating = player.potentialRating;
        playerKadaiSlot.fifaId = configPlayer.fifaId;
        playerKadaiSlot.stars = configRarity.stars;
        playerKadaiSlot.level = player.level;
        playerKadaiSlot.limitbreaks = configRarity.limitbreaks;
        playerKadaiSlot.positionId = configPlayer.position1;
        // -1 when the player's position has no sub-group.
        playerKadaiSlot.positionGroupId = (kadaiSubGroup != null) ? kadaiSubGroup.id : -1;
        // Each primary parameter must be present in the dictionary, or the indexer throws.
        playerKadaiSlot.DRIBBLE = player.parameters.parameters[ConfigPlayerPrimaryParameter.dribbling];
        playerKadaiSlot.PASS = player.parameters.parameters[ConfigPlayerPrimaryParameter.passing];
        playerKadaiSlot.SHOOT = player.parameters.parameters[ConfigPlayerPrimaryParameter.shooting];
        playerKadaiSlot.DEFENSE = player.parameters.parameters[ConfigPlayerPrimaryParameter.defense];
        playerKadaiSlot.PHYSICAL = player.parameters.parameters[ConfigPlayerPrimaryParameter.physical];
        return playerKadaiSlot;
    }

    /// <summary>
    /// Builds the record from skills, so slot1 to slot6 hold skills by their kadaiSkills keys.
    /// </summary>
    public PlayerKadaiSlots GetSkillsForPlayer(Player player)
    {
        return MakeSlotsFromPlayer(player, GetSkillsFromPlayer(player));
    }
    public PlayerKadaiSlots GetPlayerKadaiSlotsForPlayer(Player player)
    {
        return MakeSlotsFromPlayer(player, GetPlayerKadaisFromPlayer(player));
    }

    /// <summary>
    /// Always returns four ids in column order, zeros included; CreateEmptyKadaisFromConfigPlayer
    /// filters the zeros out.
    /// </summary>
    public List<int> GetKadaiIdsFromConfigPlayer(ConfigPlayer configPlayer)
    {
        List<int> kadaiIds = new List<int>();
        kadaiIds.Add(configPlayer.kadaiSkillId1);
        kadaiIds.Add(configPlayer.kadaiSkillId2);
        kadaiIds.Add(configPlayer.kadaiSkillId3);
        kadaiIds.Add(configPlayer.kadaiSkillId4);
        return kadaiIds;
    }

    /// <summary>
    /// Returns one slot record per player, in input order.
    /// </summary>
    public List<PlayerKadaiSlots> GetAllPlayerKadaiSlots(Player[] players)
    {
        List<PlayerKadaiSlots> retList = new List<PlayerKadaiSlots>();
        foreach (Player player in players)
        {
            retList.Add(GetPlayerKadaiSlotsForPlayer(player));
        }
        return retList;
    }

    /// <summary>
    /// A non-positive expiration means no expiry and gives false; otherwise the current time from
    /// HttpSendRequest is compared against the converted expiration.
    /// </summary>
    public bool IsExpireCurrentHeadCoach()
    {
        KadaiManager kadaiManager = GetCurrentKadaiManager();
        if(kadaiManager == null)
        {
            return false;
        }
        if(kadaiManager.expiration <= 0)
        {
            return false;
        }
        DateTime dt = HttpSendRequest.GetCurrentDateTime();
        DateTime expireTime = HttpSendRequest.ConvertLongToDateTime(kadaiManager.expiration);
        if (dt > expireTime)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns a zero TimeSpan both for no expiration and for one already past.
    /// </summary>
    private TimeSpan CalcExpirationRemainTime(long expiration)
    {
        TimeSpan ts = new TimeSpan();
        if(expiration <= 0)
        {
            return ts;
        }
        DateTime dt = HttpSendRequest.GetCurrentDateTime();
        DateTime expireTime = HttpSendRequest.ConvertLongToDateTime(expiration);
        if(dt > expireTime)
        {
            return ts;
        }
        ts = expireTime - dt;
        return ts;
    }

    /// <summary>
    /// A zero remainder uses the none text. One day 5 hours 30 minutes formats days, hours and
    /// minutes as 1, 5 and 30, and 3 hours 10 minutes uses the hour format. Anything under an hour
    /// uses the minute format, so 40 seconds shows 0 minutes.
    /// </summary>
    public string CalcExpirationRemainString(long expiration)
    {
        TimeSpan ts = CalcExpirationRemainTime(expiration);
        if(ts == new TimeSpan())
        {
            return LocalizationProxy.instance.GetKey("HeadCoach.ExpirationRemainNone");
        }
        int totalDays = (int)ts.TotalDays;
        string strExpirationRemain = string.Empty;
        if (totalDays > 0)
        {
            string fmt = LocalizationProxy.instance.GetKey("HeadCoach.ExpirationRemainDay");
            strExpirationRemain = string.Format(fmt, totalDays, ts.Hours, ts.Minutes);
        }
        else if (ts.Hours > 0)
        {
            string fmt = LocalizationProxy.instance.GetKey("HeadCoach.ExpirationRemainHour");
            strExpirationRemain = string.Format(fmt, ts.Hours, ts.Minutes);
        }
        else
        {
            string fmt = LocalizationProxy.instance.GetKey("HeadCoach.ExpirationRemainMinutes");
            strExpirationRemain = string.Format(fmt, ts.Minutes);
        }
        return strExpirationRemain;
    }

    /// <summary>
    /// Returns null at the first missing link in the game work, user and players chain, so callers
    /// need only one null check.
    /// </summary>
    public KadaiManager GetCurrentKadaiManager()
    {
        if(GameWork.instance == null)
        {
            return null;
        }
        if(GameWork.instance.FoxUser == null)
        {
            return null;
        }
        if(GameWork.instance.FoxUser.players == null)
        {
            return null;
        }
        return GameWork.instance.FoxUser.players.kadaiManager;
    }

    /// <summary>
    /// Returns 0 with no manager, the same value IsExpireCurrentHeadCoach treats as no expiry.
    /// </summary>
    public long GetCurrentKadaiManagerExpire()
    {
        KadaiManager kadaiManager = GetCurrentKadaiManager();
        if(kadaiManager == null)
        {
            return 0;
        }
        return kadaiManager.expiration;
    }

    /// <summary>
    /// Returns 0 when the database is not loaded.
    /// </summary>
    public int GetDefaultKadaiManagerId()
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        if(database == null)
        {
            return 0;
        }
        return database.ConfigUser.configInitialUser.defaultKadaiManagerId;
    }

    /// <summary>
    /// Inventory ids of 0 or below, including the -1 not-found value, give null.
    /// </summary>
    public Kadai GetKadaiInfoFromPlayer(int kadaiId)
    {
        KadaiManager manager = GetCurrentKadaiManager();
        int playerInvId = GetInvIdFromKadaiManager(manager, kadaiId);
        if(playerInvId <= 0)
        {
            return null;
        }

        Player player = PlayerProxy.instance.GetLocalPlayer(playerInvId);
        return GetKadaiFromPlayerKadais(player, kadaiId);
    }

    /// <summary>
    /// Matches on the Kadai's own id rather than its slot key, and searches only regular kadais,
    /// not the training kadai or skills.
    /// </summary>
    public Kadai GetKadaiFromPlayerKadais(Player player, int kadaiId)
    {
        if(player == null)
        {
            return null;
        }
        if(player.kadais == null)
        {
            return null;
        }
        foreach(KeyValuePair<int,Kadai> kvp in player.kadais)
        {
            if(kvp.Value.id == kadaiId)
            {
                return kvp.Value;
            }
        }
        return null;
    }

    public void RequestChangeManager()
    {
        ChangeKadaiManagerInDto param = new ChangeKadaiManagerInDto();
        param.newManagerId = selectedManagerId;
        // Sends the id last set through SelectedManagerId; the result arrives through requestCompleted
        // or requestFailed.
        httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.change_manager, param, null);
    }

    /// <summary>
    /// The training slot is sent as slot 0 and regular slots as their own id; player and kadai must
    /// both be set, so entries for unheld items cannot be sent.
    /// </summary>
    public void DeleteKadaiFromSlot(PlayerKadai playerKadai)
    {
        DeleteKadaiFromSlotInDto param = new DeleteKadaiFromSlotInDto();
        param.data = new List<KadaiSlotData>();
        KadaiSlotData kadaiSlotData = new KadaiSlotData();
        kadaiSlotData.kadaiId = playerKadai.kadai.id;   // might be duplicated with playerKadai.kadaiId.
        kadaiSlotData.playerInvId = playerKadai.player.inventoryId;
        kadaiSlotData.slotId = (playerKadai.slotId == TRAINING_SLOT) ? 0 : playerKadai.slotId;
        param.data.Add(kadaiSlotData);
        httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.delete_kadai_from_slot, param, null);
    }

    /// <summary>
    /// A type without a case returns an empty string.
    /// </summary>
    public string GetKadaiManagerTypeString(KadaiManagerType kadaiManagerType)
    {
        string strType = string.Empty;
        switch(kadaiManagerType)
        {
            case KadaiManagerType.pass:
                strType = LocalizationProxy.instance.GetKey("Kadai.PASS");
                break;
            case KadaiManagerType.dribble:
                strType = LocalizationProxy.instance.GetKey("Kadai.DRIBBLE");
                break;
            case KadaiManagerType.shoot:
                strType = LocalizationProxy.instance.GetKey("Kadai.SHOOT");
                break;
            case KadaiManagerType.defense:
                strType = LocalizationProxy.instance.GetKey("Kadai.DEFENSE");
                break;
            case KadaiManagerType.physical:
                strType = LocalizationProxy.instance.GetKey("Kadai.PHYSICAL");
                break;
            case KadaiManagerType.combination:
                strType = LocalizationProxy.instance.GetKey("Kadai.COMBINATION");
                break;
            case KadaiManagerType.potential:
                strType = LocalizationProxy.instance.GetKey("Kadai.POTENTIAL");
                break;
            case KadaiManagerType.special:
                strType = LocalizationProxy.instance.GetKey("Kadai.SPECIAL");
                break;
            case KadaiManagerType.legend:
                strType = LocalizationProxy.instance.GetKey("Kadai.LEGEND");
                break;
        }
        return strType;
    }

    /// <summary>
    /// Counts only regular kadais, so a player with just a training kadai or skills gives false.
    /// </summary>
    public bool PlayerHasKadai(Player player)
    {
        if (player.kadais == null)
        {
            return false;
        }
        return (player.kadais.Count > 0);
    }

    /// <summary>
    /// Counts held, unachieved entries of the manager's items, including the extra entries for
    /// further holders.
    /// </summary>
    public int GetRemainNotAchievedKadaiNum(int managerId)
    {
        List<PlayerKadai> playerKadais = GetPlayerKadaisFromKadaiManager(managerId);
        int retCount = 0;
        if (playerKadais != null)
        {
            for (int i = 0, num = playerKadais.Count; i < num; i++)
            {
                if (playerKadais[i].player != null)
                {
                    if (playerKadais[i].isAchieved == false)
                    {
                        retCount++;
                    }
                }
            }
        }
        return retCount;
    }

    /// <summary>
    /// Returns 0 with no manager loaded.
    /// </summary>
    public int GetRemainNotAchievedKadaiNumFromCurrentKadaiManager()
    {
        KadaiManager kadaiManager = GetCurrentKadaiManager();
        if (kadaiManager == null)
        {
            return 0;
        }
        return GetRemainNotAchievedKadaiNum(kadaiManager.managerId);
    }

    /// <summary>
    /// Counts the manager's items no player holds, since GetPlayerKadais leaves player null only on
    /// those entries.
    /// </summary>
    public int GetRemainKadaiNum(int managerId)
    {
        List<PlayerKadai> playerKadais = GetPlayerKadaisFromKadaiManager(managerId);
        int retCount = 0;
        if(playerKadais != null)
        {
            for (int i = 0, num = playerKadais.Count; i < num; i++)
            {
                if (playerKadais[i].player == null)
                {
                    retCount++;
                }
            }
        }
        return retCount;
    }

    /// <summary>
    /// Returns 0 with no manager loaded.
    /// </summary>
    public int GetRemainKadaiNumFromCurrentKadaiManager()
    {
        KadaiManager kadaiManager = GetCurrentKadaiManager();
        if (kadaiManager == null)
        {
            return 0;
        }
        return GetRemainKadaiNum(kadaiManager.managerId);
    }

    /// <summary>
    /// Counts the result of GetPlayerActiveKadais, which rebuilds the full merge on every call.
    /// </summary>
    public int GetPlayerActiveKadaisNum()
    {
        List<PlayerKadai> playerKadais = GetPlayerActiveKadais();
        if(playerKadais == null)
        {
            return 0;
        }
        return playerKadais.Count;
    }

    /// <summary>
    /// Includes skills; unheld items are never returned, since their isActive stays false.
    /// </summary>
    public List<PlayerKadai> GetPlayerActiveKadais()
    {
        List<PlayerKadai> playerKadais = GetPlayerKadaisAllWithSkills();
        if (playerKadais == null)
        {
            return null;
        }
        List<PlayerKadai> retList = new List<PlayerKadai>();
        for (int i = 0, num = playerKadais.Count; i < num; i++)
        {
            if (playerKadais[i].isActive)
            {
                retList.Add(playerKadais[i]);
            }
        }
        return retList;
    }

    /// <summary>
    /// The struct is declared without new, which compiles because every field is assigned before it
    /// is read. Entries without a config item and CategoryALL items are not counted.
    /// </summary>
    public KadaiManagerPrimaryParameter GetActiveKadaiPrimaryParameter()
    {
        List<PlayerKadai> playerKadais = GetPlayerActiveKadais();
        KadaiManagerPrimaryParameter retParamater;
        retParamater.PASS = 0;
        retParamater.DRIBBLE = 0;
        retParamater.SHOOT = 0;
        retParamater.DEFENSE = 0;
        retParamater.PHYSICAL = 0;
        retParamater.SPECIAL = 0;
        if (playerKadais == null)
        {
            return retParamater;
        }
        for (int i = 0, num = playerKadais.Count; i < num; i++)
        {
            if(playerKadais[i].configKadaiItem == null)
            {
                continue;
            }
            switch(playerKadais[i].configKadaiItem.category)
            {
                case CategoryPASS:
                    retParamater.PASS++;
                    break;
                case CategoryDRIBBLE:
                    retParamater.DRIBBLE++;
                    break;
                case CategorySHOOT:
                    retParamater.SHOOT++;
                    break;
                case CategoryDEFENSE:
                    retParamater.DEFENSE++;
                    break;
                case CategoryPHYSICAL:
                    retParamater.PHYSICAL++;
                    break;
                case CategorySPECIAL:
                    retParamater.SPECIAL++;
                    break;
            }
        }
        return retParamater;
    }

    /// <summary>
    /// Returns null rather than an empty list when no story matches, because the list is created
    /// only on the first match; it is also null when the database or its tables are missing.
    /// </summary>
    public List<ConfigChallengeStory> GetChallengeStoryByManagerId(int managerId)
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        if(database == null)
        {
            return null;
        }
        if(database.ConfigKadaiSystem != null && database.ConfigKadaiSystem.configChallengeStory != null)
        {
            List<ConfigChallengeStory> retList = null;
            for(int i = 0, num = database.ConfigKadaiSystem.configChallengeStory.Count; i < num; i++)
            {
                if(database.ConfigKadaiSystem.configChallengeStory[i].managerId == managerId)
                {
                    if (retList == null)
                    {
                        retList = new List<ConfigChallengeStory>();
                    }
                    retList.Add(database.ConfigKadaiSystem.configChallengeStory[i]);
                }
            }
            return retList;
        }
        return null;
    }

    /// <summary>
    /// Returns 0 when the database or the power config is missing.
    /// </summary>
    public int GetChallengeFullPower()
    {
        ServerMasterDatabase database = ServerMasterData.GetDatabase();
        if (database == null)
        {
            return 0;
        }
        if (database.ConfigKadaiSystem != null && database.ConfigKadaiSystem.configChallengePower != null)
        {
            return database.ConfigKadaiSystem.configChallengePower.full;
        }
        return 0;
    }

    public struct TEST
    {
        public int kadaiId;
    }
}
