/*
 * Turns player, rarity, team, league, nationality and position master data from the server
 * database into id-keyed tables. It then answers questions about the signed-in user's owned
 * players, decks and coaches, and assembles the body, head, hair, uniform and kit data a match
 * player model needs. InitPlayersById fills most tables and is also run lazily by the player and
 * rarity getters, while the position tables are built on first use by GetSubGroup and
 * GetGroupForId. Owned players and decks are read live from the GameWork singleton's user data.
 * ResetProxy drops the tables so later lookups rebuild them, and new-player flags persist in
 * PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;
using FOX3api;
using NorroLin;

/// <summary>
/// Instances are made through Create, which also sets up the HTTP request helper; other code here
/// reaches the live instance through SingletonMono&lt;PlayerProxy&gt;.instance.
/// </summary>
public class PlayerProxy : BaseProxy<PlayerProxy> {

    public int MIN_PLAYER_LEVEL = 1;

    /// <summary>
    /// Overwritten from the rebirth parameters' maxRebirth in InitPlayersById, and stays 0 until
    /// then.
    /// </summary>
    public int MAX_REBIRTH_LEVEL = 0; // number of times the player can be rebirthed - this serves as max rebirth level
    /// <summary>
    /// Raised to the highest stars value across all rarity rows in InitPlayersById and never
    /// lowered, so a repeated init keeps the larger of the old and new maxima.
    /// </summary>
    public int MAX_STARS_LEVEL = 0;  // 5 stars, 4 stars, etc

    /// <summary>
    /// Static, so the value read from highRarityPlayer in InitPlayersById is shared by every
    /// instance; IsRarePlayer compares star counts against it with &gt;=.
    /// </summary>
    public static int WARNING_RARITY_LEVEL = 3; // 3, 4, or 5 stars

    /// <summary>
    /// Null until InitPlayersById runs, and GetPlayerByConfigId uses that null to trigger the
    /// build.
    /// </summary>
    public Dictionary<int, ConfigPlayer> PlayersById;
    /// <summary>
    /// Null until InitPlayersById runs, and GetConfigRarityForId uses that null to trigger the
    /// build.
    /// </summary>
    public Dictionary<int, ConfigRarity> configRaritiesById;

    /// <summary>
    /// These position tables are filled on first use by GetSubGroup and GetGroupForId, not by
    /// InitPlayersById.
    /// </summary>
    Dictionary<int, ConfigPlayerPositionSubGroup> ConfigPlayerPositionSubGroupBySubGroupId;
    Dictionary<int, ConfigPlayerPosition> ConfigPlayerPositionByPositionId;
    Dictionary<int, ConfigPlayerPositionGroup> ConfigPlayerPositionGroupById;
    /// <summary>
    /// Maps a group id to its subgroup ids; built once by GetGroupsAndSubGroupsMap and kept until
    /// ResetProxy.
    /// </summary>
    Dictionary<int, List<int>> GroupSubGroupMap;

    /// <summary>
    /// Filled by InitPlayersById; the name getters check for null and return an empty string
    /// instead of building these tables.
    /// </summary>
    Dictionary<int, ConfigPlayerLeague> configPlayerLeagueById;
    Dictionary<int, ConfigPlayerTeam> configPlayerTeamById;
    Dictionary<int, ConfigPlayerNationality> configPlayerNationalityById;
    Dictionary<int, ConfigSelectionInfo> configSelectionInfoById;

    /// <summary>
    /// Filled through the indexer, so a repeated growth type id keeps the last row instead of
    /// throwing.
    /// </summary>
    Dictionary<int, ConfigGrowthType> configGrowthTypeById;

    /// <summary>
    /// Highest param1Max through param5Max over all config players, keyed by primary parameter;
    /// reset to zero at the start of each init so an account with no players still reads 0.
    /// </summary>
    Dictionary<ConfigPlayerPrimaryParameter, int> maxValues = new Dictionary<ConfigPlayerPrimaryParameter, int>();

    /// <summary>
    /// Config ids whose item type is one of the coach types; a List, so each Contains is a linear
    /// scan.
    /// </summary>
    List<int> coachIds;

    /// <summary>
    /// Largest rarity 'to' value divided by 100; a row with to = 150 gives 1.5.
    /// </summary>
    public float MAX_RARITY_COEF = 0;

    /// <summary>
    /// Makes SetNewPlayerValues run its bulk reset only once per instance; ResetProxy does not
    /// clear it.
    /// </summary>
    private bool newPlayersSet = false;

    /// <summary>
    /// Both prefabs are loaded from the bundle on first request and reused afterwards.
    /// </summary>
    private GameObject keeperPrefab;
    private GameObject playerPrefab;

    /// <summary>
    /// Set true only at the very end of a complete InitPlayersById; the early return on a zero id
    /// leaves it unchanged.
    /// </summary>
    public bool isReady {
        get;
        private set;
    }

    /// <summary>
    /// Adds the component and runs InitProxy so the HTTP helper exists before any request is sent;
    /// adding the component directly would skip that step.
    /// </summary>
    public static PlayerProxy Create(GameObject go) {
        PlayerProxy proxy = go.AddComponent<PlayerProxy>();
        proxy.InitProxy();
        return proxy;
    }

    protected override void InitProxy() {
        // Responses to requests sent through httpSendRequest are routed to OnHttpSuccess and
        // OnHttpFailed.
        HttpSendRequest.Options options = new HttpSendRequest.Options(0);
        httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }

    /// <summary>
    /// Classifies by the master-data item type alone, so it works before InitPlayersById; the int
    /// overload depends on coachIds instead.
    /// </summary>
    public static bool isPlayerCoach(ConfigPlayer configPlayer)
    {
        // describe a coach as their primary position is:
        // TECHNICO 1
        // TECHNICO 2
        // TECHNICO 3
        // TECHNICO 4
        // TECHNICO OFENSIVOS
        switch (configPlayer.playerItemType)
        {
            case ConfigPlayerItemType.Coach1:
            case ConfigPlayerItemType.Coach2:
            case ConfigPlayerItemType.Coach3:
            case ConfigPlayerItemType.Coach4:
            case ConfigPlayerItemType.CoachOfensive:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Looks the config id up in coachIds, which InitPlayersById fills; unlike
    /// GetNonPlayerCoachPlayers this overload does not build the tables itself.
    /// </summary>
    public bool isPlayerCoach(int configPlayerId)
    {
        DebugUtils.Assert(coachIds.Count > 0, "InitPlayersById must be called before isPlayerCoach");
        return coachIds.Contains(configPlayerId);
    }

    /// <summary>
    /// Builds the player, coach, league, team, nationality, selection, rarity and growth tables in
    /// one pass over the master database. It also computes the skill, star and rarity maxima and
    /// copies several client thresholds into static fields. Getters call it lazily when their table
    /// is null, and calling it again replaces each table with a fresh one.
    /// </summary>
    public void InitPlayersById()
    {
        ProfilerUtility.BeginSample("InitPlayersById");

        // initialize these to 0 - in case we have 0 players (guest account, etc)
        maxValues[ConfigPlayerPrimaryParameter.param1] = 0;
        maxValues[ConfigPlayerPrimaryParameter.param2] = 0;
        maxValues[ConfigPlayerPrimaryParameter.param3] = 0;
        maxValues[ConfigPlayerPrimaryParameter.param4] = 0;
        maxValues[ConfigPlayerPrimaryParameter.param5] = 0;

        // Fresh tables on every run, so a repeated call does not hit duplicate-key errors from
        // Add.
        PlayersById = new Dictionary<int, ConfigPlayer>();
        coachIds = new List<int>();
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        // Maxima are gathered in an int-keyed scratch dictionary and copied into maxValues only
        // after the loop, so a run that stops early leaves maxValues at the zeros just written.
        Dictionary<int, int> skillMaxValues = new Dictionary<int, int>();
        skillMaxValues[(int)ConfigPlayerPrimaryParameter.param1] = 0;
        skillMaxValues[(int)ConfigPlayerPrimaryParameter.param2] = 0;
        skillMaxValues[(int)ConfigPlayerPrimaryParameter.param3] = 0;
        skillMaxValues[(int)ConfigPlayerPrimaryParameter.param4] = 0;
        skillMaxValues[(int)ConfigPlayerPrimaryParameter.param5] = 0;

        foreach (ConfigPlayer cp in db.ConfigPlayers.configPlayer) {
            // An id of 0 is treated as data that did not deserialize; the method returns at once,
            // leaving PlayersById partly filled, the later tables untouched and isReady unset.
            if (cp.id == 0) {
                DebugUtils.LogWarning("players are not properly serialized!  Temporary fix is to delete VersionData.bin and log in again");
                return;
            }

            if (isPlayerCoach(cp))
            {
                coachIds.Add(cp.id);
            }

            // Each player can only raise the running maxima, never lower them.
            SetSkillsMaxValues(cp, skillMaxValues);
            // Dictionary.Add throws on a repeated key, so config player ids must be unique in the
            // master data.
            PlayersById.Add(cp.id, cp);
        }

        // Copy the finished maxima into the enum-keyed table that GetMaxSkillValueOverall reads.
        maxValues[ConfigPlayerPrimaryParameter.param1] = skillMaxValues[(int)ConfigPlayerPrimaryParameter.param1];
        maxValues[ConfigPlayerPrimaryParameter.param2] = skillMaxValues[(int)ConfigPlayerPrimaryParameter.param2];
        maxValues[ConfigPlayerPrimaryParameter.param3] = skillMaxValues[(int)ConfigPlayerPrimaryParameter.param3];
        maxValues[ConfigPlayerPrimaryParameter.param4] = skillMaxValues[(int)ConfigPlayerPrimaryParameter.param4];
        maxValues[ConfigPlayerPrimaryParameter.param5] = skillMaxValues[(int)ConfigPlayerPrimaryParameter.param5];

        configPlayerLeagueById = new Dictionary<int, ConfigPlayerLeague>();
        foreach (ConfigPlayerLeague cpl in db.ConfigPlayers.configPlayerLeague) {
            configPlayerLeagueById.Add (cpl.id, cpl);
        }

        configPlayerTeamById = new Dictionary<int, ConfigPlayerTeam>();
        foreach (ConfigPlayerTeam cpt in db.ConfigPlayers.configPlayerTeam) {
            configPlayerTeamById.Add (cpt.id, cpt);
        }

        configPlayerNationalityById = new Dictionary<int, ConfigPlayerNationality>();
        foreach (ConfigPlayerNationality cpn in db.ConfigPlayers.configPlayerNationality) {
            configPlayerNationalityById.Add (cpn.id, cpn);
        }

        // Selection info is optional in the database; when it is absent no table is built here and
        // GetSelectionInfo falls back to its warning path.
        if (db.ConfigPlayers.configSelectionInfo != null)
        {
            configSelectionInfoById = new Dictionary<int, ConfigSelectionInfo>();
            foreach (ConfigSelectionInfo csi in db.ConfigPlayers.configSelectionInfo) {
                configSelectionInfoById.Add (csi.id, csi);
            }
        }

        configRaritiesById = new Dictionary<int, ConfigRarity>();
        foreach (ConfigRarity cr in db.ConfigCardTable.configRarity) {
            // Running maximum of stars; rows with 3, 5 and 4 stars leave 5.
            MAX_STARS_LEVEL             = (cr.stars > MAX_STARS_LEVEL) ? cr.stars : MAX_STARS_LEVEL;
            // Running maximum of to/100f; rows with to = 80 and to = 120 leave 1.2.
            MAX_RARITY_COEF             = ((cr.to/100f) > MAX_RARITY_COEF) ? (cr.to/100f) : MAX_RARITY_COEF;
            configRaritiesById.Add (cr.id, cr);
        }

        configGrowthTypeById = new Dictionary<int, ConfigGrowthType>();
        foreach (ConfigGrowthType cgt in db.ConfigCardTable.configGrowthType) {
            configGrowthTypeById[cgt.id] = cgt;
        }

        // Client thresholds are copied into static fields so other code can read them without the
        // database; EvolutionProxy's kadai threshold is also set here.
        WARNING_RARITY_LEVEL = db.ConfigGame.configClientParams.highRarityPlayer;

        MAX_REBIRTH_LEVEL = db.ConfigTraining.configRebirthParameters.maxRebirth;

        EvolutionProxy.WARNING_KADAI_RARITY_LEVEL = db.ConfigGame.configClientParams.highRarityKadai;

        ProfilerUtility.EndSample();

        // Reached only after every table and threshold above is in place.
        isReady = true;
    }

    /// <summary>
    /// Compares the subgroup of the formation slot with the subgroups of the player's first four
    /// listed positions, and any single match gives the right-position status. A slot id of -1
    /// marks the bench and returns the substitute status before any lookup.
    /// </summary>
    public PositionStatus GetPlayerPositionStatus(Player player, int positionId) {

        if (positionId == -1) {
            return PositionStatus.PLAYER_IN_SUB_POSITION; //only substitutes
        }

        int formationSubgroupId = GetSubGroup(positionId).id;

        ConfigPlayer configPlayer = GetPlayerByConfigId(player.id);
        // Entries holding -1 are skipped by the > -1 test below.
        int[] positions = new int[] {configPlayer.position1, configPlayer.position2, configPlayer.position3, configPlayer.position4};
        foreach (int position in positions) {
            if (position > -1 && GetSubGroup(position).id == formationSubgroupId) {
                return PositionStatus.PLAYER_IN_RIGHT_POSITION;
            }
        }

        return PositionStatus.PLAYER_OUT_OF_POSITION;
    }

    public enum PositionStatus {
        PLAYER_IN_RIGHT_POSITION,
        PLAYER_IN_SUB_POSITION,
        PLAYER_OUT_OF_POSITION
    }

    /// <summary>
    /// Scales each primary parameter by the formation multiplier for the player's position status
    /// and rounds up; 73 with a multiplier of 0.8 gives 58.4, which becomes 59.
    /// </summary>
    public PlayerStats GetPlayerStatsInPosition(Player player, int positionId) {
        PositionStatus positionStatus = GetPlayerPositionStatus(player, positionId);

        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        ConfigFormationParameters configFormationParams = db.ConfigFormation.configFormationParameters;
        // Each of the three statuses maps to its own configured multiplier below; 1 is only the
        // starting value.
        float statMult = 1f;
        switch (positionStatus) {
            case PositionStatus.PLAYER_IN_RIGHT_POSITION:
                statMult = configFormationParams.primaryPositionMatchMult;
                break;
            case PositionStatus.PLAYER_IN_SUB_POSITION:
                statMult = configFormationParams.subMult;
                break;
            case PositionStatus.PLAYER_OUT_OF_POSITION:
                statMult = configFormationParams.noMatchMult;
                break;
        }

        PlayerStats positionStats = new PlayerStats();
        positionStats.parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();
        foreach (ConfigPlayerPrimaryParameter skill in player.parameters.parameters.Keys) {
            // Math.Ceiling rounds any fractional product up before the conversion to int.
            positionStats.parameters[skill] = Convert.ToInt32(Math.Ceiling(player.parameters.parameters[skill] * statMult));
        }

        // The sums and sub-parameters are copied from the player unchanged, so paramsSum is the
        // unscaled total and can differ from the sum of the scaled values.
        positionStats.paramsSum = player.parameters.paramsSum;
        positionStats.subParams = player.parameters.subParams;
        positionStats.subParamsSum = player.parameters.subParamsSum;

        return positionStats;
    }

    protected override void DestroyProxy() {

    }

    /// <summary>
    /// Drops the tables so the lazy getters rebuild them from the database on next use. maxValues,
    /// the growth-type table, the MAX_ fields, the static thresholds, isReady, the loaded prefabs
    /// and newPlayersSet keep their values.
    /// </summary>
    protected override void ResetProxy() {
        PlayersById = null;
        configRaritiesById = null;
        ConfigPlayerPositionSubGroupBySubGroupId = null;
        ConfigPlayerPositionByPositionId = null;
        ConfigPlayerPositionGroupById = null;
        GroupSubGroupMap = null;
        configPlayerLeagueById = null;
        configPlayerTeamById = null;
        configPlayerNationalityById = null;
        configSelectionInfoById = null;
        coachIds = null;
    }

    /// <summary>
    /// An unknown id also logs a warning, through GetPlayerByConfigId.
    /// </summary>
    public bool IsConfigPlayer(int id) {
        return (GetPlayerByConfigId(id) != null);
    }

    /// <summary>
    /// Builds the tables on first use, then returns the row, or null with a warning when the id is
    /// unknown.
    /// </summary>
    public ConfigPlayer GetPlayerByConfigId(int configPlayerId) {

        if (PlayersById == null) {
            InitPlayersById ();
        }

        if (PlayersById.ContainsKey (configPlayerId)) {
            return PlayersById [configPlayerId];
        }

        DebugUtils.LogWarning("The player is not found: configPlayerId=" + configPlayerId);
        return null;
    }

    /// <summary>
    /// An unknown id fails the debug assertion and returns null, so callers that read .stars
    /// straight away, such as IsRarePlayer and GetPlayersWithStars, need a valid rarity id.
    /// </summary>
    public ConfigRarity GetConfigRarityForId(int id) {

        if (configRaritiesById == null) {
            InitPlayersById ();
        }

        if (configRaritiesById.ContainsKey (id)) {
            return configRaritiesById [id];
        }

        DebugUtils.Assert (false, "The rarity is not found: id=" + id);
        return null;
    }

    /// <summary>
    /// The result has the same length and order as the input, with null entries where a player's
    /// config id is unknown.
    /// </summary>
    public ConfigPlayer[] GetConfigPlayersFromPlayers(Player[] players) {
        ConfigPlayer[] configPlayers = new ConfigPlayer[players.Length];
        for (int ii = 0; ii < players.Length; ii++) {
            configPlayers[ii] = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(players[ii].id);
        }
        return configPlayers;
    }

    /// <summary>
    /// The name is an id field of the config player followed by its photoVersion, or that id alone
    /// when photoVersion is null or empty; with photoVersion "b" the id text gets a trailing b. A
    /// null player gives null.
    /// </summary>
    public string GetImageNameForPlayer(ConfigPlayer player) {
        if (player == null) {
            return null;
        }
        string photoVersion = string.IsNullOrEmpty(player.photoVersion) ? string.Empty : player.photoVersion;
        return player.fifaId + photoVersion;
    }

    public string GetImageNameForPlayerId(int id) {
        return GetImageNameForPlayer(GetPlayerByConfigId(id));
    }

    /// <summary>
    /// Collects each distinct config id across the user's inventory, so three owned copies of
    /// config id 10 give a single 10; List.Contains makes this quadratic in the number of owned
    /// players.
    /// </summary>
    public List<int> GetAllPlayersConfigIds() {
        List<int> ids = new List<int>();
        foreach (Player player in SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId.Values) {
            if (!ids.Contains(player.id)) {
                ids.Add(player.id);
            }
        }

        return ids;
    }

    /// <summary>
    /// The output keeps the input order, and an inventory id the user does not own gives a null
    /// entry.
    /// </summary>
    public Player[] GetLocalPlayersWithInventoryIds(List<int> inventoryIds) {
        Player[] localPlayers = new Player[inventoryIds.Count];
        int index = 0;
        foreach (int inventoryId in inventoryIds) {
            localPlayers[index] = GetLocalPlayer(inventoryId);
            index++;
        }
        return localPlayers;
    }

    public Player GetLocalPlayer(int inventoryId) {
        return GetUsersPlayer(SingletonMono<GameWork>.instance.FoxUser.players, inventoryId);
    }

    public bool IsLocalPlayer(int inventoryId) {
        return SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId.ContainsKey(inventoryId);
    }

    /// <summary>
    /// Works on any Players snapshot, not only the local user's, which IsLevelUp relies on to
    /// compare two snapshots.
    /// </summary>
    public Player GetUsersPlayer(Players players, int inventoryid) {
        if (players.playersByInventoryId.ContainsKey(inventoryid)) {
            return players.playersByInventoryId[inventoryid];
        }

        return null;
    }

    public int GetNumLocalPlayers() {
        return SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId.Values.Count;
    }

    /// <summary>
    /// Keeps input order; see IsMaxLevelPlayer for the exact test.
    /// </summary>
    public List<Player> GetMaxLevelPlayers(Player[] players) {
        List<Player> maxLevelPlayers = new List<Player>();
        for (int ii = 0; ii < players.Length; ii++) {
            if (IsMaxLevelPlayer(players[ii])) {
                maxLevelPlayers.Add(players[ii]);
            }
        }
        return maxLevelPlayers;
    }

    /// <summary>
    /// Relies on coachIds, so InitPlayersById must already have run.
    /// </summary>
    public Player[] GetCoachPlayers(Player[] players) {
        List<Player> coachPlayers = new List<Player>();
        for (int ii = 0; ii < players.Length; ii++) {
            if (isPlayerCoach(players[ii].id)) {
                coachPlayers.Add(players[ii]);
            }
        }
        return coachPlayers.ToArray();
    }

    /// <summary>
    /// Builds the tables first if coachIds is null, then keeps players whose config id is not a
    /// coach id, in input order.
    /// </summary>
    public Player[] GetNonPlayerCoachPlayers(Player[] players) {
        List<Player> nonCoachPlayers = new List<Player>();

        if (coachIds == null) {
            InitPlayersById();
        }

        for (int ii = 0; ii < players.Length; ii++) {
            if (!coachIds.Contains(players[ii].id)) {
                nonCoachPlayers.Add(players[ii]);
            }
        }
        return nonCoachPlayers.ToArray();
    }

    /// <summary>
    /// Copies the owned players in the inventory dictionary's enumeration order; with
    /// includeCoaches false the coaches are removed through GetNonPlayerCoachPlayers.
    /// </summary>
    public Player[] GetLocalPlayers(bool includeCoaches = true) {
        Player[] localPlayers = new Player[GetNumLocalPlayers()];
        SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId.Values.CopyTo(localPlayers, 0);

        if (!includeCoaches) {
            return GetNonPlayerCoachPlayers(localPlayers);
        }

        return localPlayers;
    }

    /// <summary>
    /// Starting players come first, in the key order of the deck's position dictionary, followed by
    /// any substitutes; nothing is deduplicated, so a player listed in both appears twice.
    /// </summary>
    public Player[] GetLocalPlayersInDeck(int deckId) {
        Deck deck = SingletonMono<GameWork>.instance.FoxUser.players.decks[deckId];
        List<Player> players = new List<Player>();
        foreach (int inventoryId in deck.playersInvIdToPositions.Keys) {
            players.Add(SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId[inventoryId]);
        }
        if (deck.substitutesByInvId != null) {
            foreach (int inventoryId in deck.substitutesByInvId) {
                players.Add(SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId[inventoryId]);
            }
        }
        return players.ToArray();
    }

    /// <summary>
    /// Pairs a deck position with the inventory id holding it so the pairs can be sorted by
    /// position.
    /// </summary>
    private class PosIdAndInvId {
        public int positionId;
        public int inventoryId;
    }
    /// <summary>
    /// Comparison by subtraction: negative, zero or positive as a's position id is smaller than,
    /// equal to or larger than b's; the Biggest version swaps the operands to sort in descending
    /// order.
    /// </summary>
    private int CompareByPositionIdSmallest(PosIdAndInvId a, PosIdAndInvId b) {
        return a.positionId - b.positionId;
    }
    private int CompareByPositionIdBiggest(PosIdAndInvId a, PosIdAndInvId b) {
        return b.positionId - a.positionId;
    }

    /// <summary>
    /// Returns the deck's starting players ordered by position id from largest to smallest, without
    /// substitutes. With topCaptain the captain is placed first and skipped in the ordered pass, so
    /// it is not added twice.
    /// </summary>
    public Player[] GetLocalRegularPlayersInDeck(int deckId, bool topCaptain)
    {
        Deck deck = SingletonMono<GameWork>.instance.FoxUser.players.decks[deckId];
        List<PosIdAndInvId> posIdAndInvIds = new List<PosIdAndInvId>();
        foreach (KeyValuePair<int,int> pair in deck.playersInvIdToPositions)
        {
            PosIdAndInvId posIdAndInvId = new PosIdAndInvId();
            posIdAndInvId.inventoryId = pair.Key;
            posIdAndInvId.positionId = pair.Value;
            posIdAndInvIds.Add(posIdAndInvId);
        }
        // Positions 3, 11 and 7 come out as 11, 7, 3; List.Sort is not stable, so players sharing
        // a position id may come out in any order.
        posIdAndInvIds.Sort(CompareByPositionIdBiggest); // largest position like technical comes first
        List<Player> players = new List<Player>();
        if (topCaptain)
        {
            // The captain is taken from the inventory by captainInvId whether or not it is among
            // the deck's starting entries.
            players.Add(SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId[deck.captainInvId]);
        }
        for (int i=0; i<posIdAndInvIds.Count; i++)
        {
            int inventoryId = posIdAndInvIds[i].inventoryId;
            if (topCaptain && (deck.captainInvId==inventoryId))
            {
                continue;
            }
            players.Add(SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId[inventoryId]);
        }
        return players.ToArray();
    }

    /// <summary>
    /// Uses the config player's own teamId as the club team, so in club mode the uniform is that
    /// player's team. A missing player logs an error and returns the default struct, whose
    /// IsInitialized is false because its prefab is null.
    /// </summary>
    public PlayerModelData GetPlayerModelData(bool isOwn, int configPlayerId, MatchDef.Side side, bool isGoalie, UniformMode uniformMode) {
        ConfigPlayer configPlayer = GetPlayerByConfigId(configPlayerId);
        if (configPlayer == null) {
            DebugUtils.LogError ("Player not found : " + configPlayerId);
            return default(PlayerModelData);
        }
        return GetPlayerModelData(isOwn, configPlayer, configPlayer.teamId, side, isGoalie, uniformMode);
    }

    /// <summary>
    /// Same as the overload above, but the caller chooses the team used in club mode.
    /// </summary>
    public PlayerModelData GetPlayerModelData(bool isOwn, int configPlayerId, int captainTeamID, MatchDef.Side side, bool isGoalie, UniformMode uniformMode) {
        ConfigPlayer configPlayer = GetPlayerByConfigId(configPlayerId);
        if (configPlayer == null) {
            DebugUtils.LogError ("Player not found : " + configPlayerId);
            return default(PlayerModelData);
        }
        return GetPlayerModelData(isOwn, configPlayer, captainTeamID, side, isGoalie, uniformMode);
    }

    /// <summary>
    /// Picks the prefab by the goalie flag, takes body, head and hair from the config player, then
    /// takes uniform and kit from the team id that GetTeamId picks for the uniform mode.
    /// </summary>
    private PlayerModelData GetPlayerModelData(bool isOwn, ConfigPlayer configPlayer, int captainTeamID, MatchDef.Side side, bool isGoalie, UniformMode uniformMode) {
        GameObject playerPrefab = null;
        if (isGoalie) {
            playerPrefab = GetOrLoadKeeperPrefab();
        } else {
            playerPrefab = GetOrLoadPlayerPrefab();
        }
        PlayerBodyModelData bodyData = new PlayerBodyModelData(configPlayer.bodyTexture, playerPrefab);

        PlayerHeadModelData headData = new PlayerHeadModelData(configPlayer.headModel, configPlayer.headTexture);

        // The hair colour is stored in RGBA form in the master data and converted to a Unity Color
        // here.
        PlayerHairModelData hairData = new PlayerHairModelData(configPlayer.hairTexture, configPlayer.hairModel, FOX3api.MasterDataUtility.RGBAToColor(configPlayer.hairColor));

        // One team id feeds both the uniform lookup and the kit lookup, so both come from the same
        // team.
        int teamId = GetTeamId(isOwn, captainTeamID, uniformMode);
        PlayerUniformModelData uniformData = GetPlayerUniformModelData(teamId, side, isGoalie);

        ClientKit kit = FindClientKit(teamId, isGoalie, side);

        return new PlayerModelData(
            configPlayer.playerJerseyName,
            configPlayer.teamJerseyNumber,
            configPlayer.isUnique,
            bodyData,
            headData,
            hairData,
            uniformData,
            kit
        );
    }

    /// <summary>
    /// Loaded from the bundle on the first call and cached in the field; later calls return the
    /// cached prefab.
    /// </summary>
    private GameObject GetOrLoadKeeperPrefab() {
        if (null == keeperPrefab) {
            keeperPrefab = BundleResource.Load<GameObject> ("Init/MatchBundles/Players/Prefabs/JuegoKeeperShorts.prefab");
        }
        return keeperPrefab;
    }

    private GameObject GetOrLoadPlayerPrefab() {
        if (null == playerPrefab) {
            playerPrefab = BundleResource.Load<GameObject> ("Init/MatchBundles/Players/Prefabs/JuegoPlayer.prefab");
        }
        return playerPrefab;
    }

    /// <summary>
    /// Home goalies get the keeper kit and home outfield players the home kit; every away player,
    /// goalie or not, gets the away kit.
    /// </summary>
    private ClientKit FindClientKit(int teamID, bool isGoalie, MatchDef.Side side) {
        ClientTeamKit clientTeamKit = ServerMasterDatabaseExtensions.GetClientTeamKit(ServerMasterData.GetDatabase(), teamID);

        if (side == MatchDef.Side.Home) {
            if(isGoalie) {
                return clientTeamKit.ClientKits[ConfigKitType.Keeper];
            }
            return clientTeamKit.ClientKits[ConfigKitType.Home];
        } else {
            return clientTeamKit.ClientKits[ConfigKitType.Away];
        }
    }

    /// <summary>
    /// Fixed team ids used instead of a club when the uniform mode is Bib or the other non-club
    /// mode; GetTeamId picks between them by own versus rival side.
    /// </summary>
    public struct OriginalUniformTeamIds {
        public static int EAUniformOwnTeam = 1000001;
        public static int EAUniformRivalTeam = 1000002;
        public static int ExhibitionBibOwnTeam = 1000003;
        public static int ExhibitionBibRivalTeam = 1000004;
    }

    public struct PlayerType {
        public const int NORMAL_ACTION_SHOT = 0;
        public const int BUNDES_SHOT = 1;
        public const int HEAD_SHOT = 2;
    }

    /// <summary>
    /// Non-club modes pick one of the fixed ids by own versus rival, and club mode passes
    /// captainTeamID through; any other mode fails the assertion and returns -1.
    /// </summary>
    private int GetTeamId(bool isOwn, int captainTeamID, UniformMode mode) {
        switch (mode) {
            case UniformMode.Bib:
                if (isOwn) {
                    return OriginalUniformTeamIds.ExhibitionBibOwnTeam;
                }
                return OriginalUniformTeamIds.ExhibitionBibRivalTeam;
            case UniformMode.EA:
                if (isOwn) {
                    return OriginalUniformTeamIds.EAUniformOwnTeam;
                }
                return OriginalUniformTeamIds.EAUniformRivalTeam;
            case UniformMode.Club:
                    return captainTeamID;
        }

        DebugUtils.Assert(false, "Unknown mode:" + mode);
        return -1;
    }

    public enum UniformMode {
        Bib,
        EA,
        Club
    }

    /// <summary>
    /// Exhibition matches use bibs, the other listed match types use club kits, and an unlisted
    /// type fails the assertion and falls back to Bib.
    /// </summary>
    public UniformMode GetUniformMode(MatchProxy.MatchTypes matchTypes){
        switch (matchTypes) {
            case MatchProxy.MatchTypes.Exhibition:
                return UniformMode.Bib;
            case MatchProxy.MatchTypes.QuestLeague:
            case MatchProxy.MatchTypes.Friendly:
            case MatchProxy.MatchTypes.Special:
            case MatchProxy.MatchTypes.Pvp:
            case MatchProxy.MatchTypes.Divergence:
                return UniformMode.Club;
        }

        DebugUtils.Assert(false, "Unknown matchTypes:" + matchTypes);
        return UniformMode.Bib;
    }

    /// <summary>
    /// Starts from the team's goalie-home values and, for outfield players, replaces every value
    /// except the glove texture with the home or away set for the side. A goalie therefore gets the
    /// goalie-home set on either side, and outfield players keep the goalie glove path. Colour
    /// strings go through TryParseColor, and the case and placement strings through ToEnum.
    /// </summary>
    private PlayerUniformModelData GetPlayerUniformModelData(int teamId, MatchDef.Side side, bool isGoalie) {
        ConfigPlayerTeam team = GetConfigPlayerTeam(teamId);

        var jerseyTexture = team.goalieHomeJerseyTexture;
        var shortsTexture = team.goalieHomeShortsTexture;
        var shoesTexture = team.goalieHomeShoeTexture;
        var crestTexture = team.goalieHomeCrestTexture;
        var gloveTexture = team.goalieHomeGloveTexture;
        string jerseyNameFont = team.goalieJerseyNameFont;
        string jerseyNameFontColor = team.goalieJerseyNameFontColor;
        string jerseyNameFontCase = team.goalieJerseyNameFontCase;
        string jerseyNumberBackFont = team.goalieJerseyNumberBackFont;
        string jerseyNumberBackFontColor = team.goalieJerseyNumberBackFontColor;
        string jerseyNumberFrontFont = team.goalieJerseyNumberFrontFont;
        string jerseyNumberFrontFontColor = team.goalieJerseyNumberFrontFontColor;
        string jerseyNumberFrontPlacement = team.goalieJerseyNumberFrontPlacement;
        string shortsNumberFont = team.goalieShortsNumberFont;
        string shortsNumberFontColor = team.goalieShortsNumberFontColor;
        string shortsNumberPlacement = team.goalieShortsNumberPlacement;

        if (!isGoalie) {
            if (side == MatchDef.Side.Home) {
                jerseyTexture = team.homeJerseyTexture;
                shortsTexture = team.homeShortsTexture;
                shoesTexture = team.homeShoeTexture;
                crestTexture = team.homeCrestTexture;
                jerseyNameFont = team.homeJerseyNameFont;
                jerseyNameFontColor = team.homeJerseyNameFontColor;
                jerseyNameFontCase = team.homeJerseyNameFontCase;
                jerseyNumberBackFont = team.homeJerseyNumberBackFont;
                jerseyNumberBackFontColor = team.homeJerseyNumberBackFontColor;
                jerseyNumberFrontFont = team.homeJerseyNumberFrontFont;
                jerseyNumberFrontFontColor = team.homeJerseyNumberFrontFontColor;
                jerseyNumberFrontPlacement = team.homeJerseyNumberFrontPlacement;
                shortsNumberFont = team.homeShortsNumberFont;
                shortsNumberFontColor = team.homeShortsNumberFontColor;
                shortsNumberPlacement = team.homeShortsNumberPlacement;
            } else {
                jerseyTexture = team.awayJerseyTexture;
                shortsTexture = team.awayShortsTexture;
                shoesTexture = team.awayShoeTexture;
                crestTexture = team.awayCrestTexture;
                jerseyNameFont = team.awayJerseyNameFont;
                jerseyNameFontColor = team.awayJerseyNameFontColor;
                jerseyNameFontCase = team.awayJerseyNameFontCase;
                jerseyNumberBackFont = team.awayJerseyNumberBackFont;
                jerseyNumberBackFontColor = team.awayJerseyNumberBackFontColor;
                jerseyNumberFrontFont = team.awayJerseyNumberFrontFont;
                jerseyNumberFrontFontColor = team.awayJerseyNumberFrontFontColor;
                jerseyNumberFrontPlacement = team.awayJerseyNumberFrontPlacement;
                shortsNumberFont = team.awayShortsNumberFont;
                shortsNumberFontColor = team.awayShortsNumberFontColor;
                shortsNumberPlacement = team.awayShortsNumberPlacement;
            }
        }

        return new PlayerUniformModelData() {
            TeamID = teamId,
            JerseyTexturePath = jerseyTexture,
            ShortsTexturePath = shortsTexture,
            ShoesTexturePath = shoesTexture,
            CrestTexturePath = crestTexture,
            GloveTexturePath = gloveTexture,
            JerseyNameFont = jerseyNameFont,
            JerseyNameFontColor = TryParseColor(jerseyNameFontColor),
            JerseyNumberBackFont = jerseyNumberBackFont,
            JerseyNumberBackFontColor = TryParseColor(jerseyNumberBackFontColor),
            JerseyNumberFrontFont = jerseyNumberFrontFont,
            JerseyNumberFrontFontColor = TryParseColor(jerseyNumberFrontFontColor),
            ShortsNumberFont = shortsNumberFont,
            ShortsNumberFontColor = TryParseColor(shortsNumberFontColor),
            JerseyNameFontCase = jerseyNameFontCase.ToEnum<PlayerJerseyNameFontCase>(),
            JerseyNumberFrontPlacement = jerseyNumberFrontPlacement.ToEnum<PlayerJerseyFrontNumberPlacement>(),
            ShortsNumberPlacement = shortsNumberPlacement.ToEnum<PlayerShortsNumberPlacement>(),
        };
    }

    /// <summary>
    /// Everything a match player model needs, returned by value; default(PlayerModelData) is the
    /// not-found result of GetPlayerModelData.
    /// </summary>
    public struct PlayerModelData {
        public string Name;
        public int UniformNumber;
        public bool IsUnique;
        public PlayerBodyModelData BodyData;
        public PlayerHeadModelData HeadData;
        public PlayerHairModelData HairData;
        public PlayerUniformModelData UniformData;
        public ClientKit Kit;

        public PlayerModelData(
            string name,
            int uniformNumber,
            bool isUnique,
            PlayerBodyModelData bodyData,
            PlayerHeadModelData headData,
            PlayerHairModelData hairData,
            PlayerUniformModelData uniformData,
            ClientKit kit
        ) {
            Name = name;
            UniformNumber = uniformNumber;
            IsUnique = isUnique;
            BodyData = bodyData;
            HeadData = headData;
            HairData = hairData;
            UniformData = uniformData;
            Kit = kit;
        }

        /// <summary>
        /// True only when the prefab, head model path, jersey texture and kit are all set, so it is
        /// false for the default value returned for a missing player.
        /// </summary>
        public bool IsInitialized() {
            return
                null != BodyData.Prefab
                && !string.IsNullOrEmpty(HeadData.ModelPath)
                && !string.IsNullOrEmpty(UniformData.JerseyTexturePath)
                && null != Kit
            ;
        }
    }

    public struct PlayerBodyModelData {
        public string TexturePath;
        public GameObject Prefab;

        public PlayerBodyModelData(string texturePath, GameObject prefab) {
            TexturePath = texturePath;
            Prefab = prefab;
        }
    }

    public struct PlayerHeadModelData {
        public string ModelPath;
        public string TexturePath;

        public PlayerHeadModelData(string modelPath, string texturePath) {
            ModelPath = modelPath;
            TexturePath = texturePath;
        }
    }

    public struct PlayerHairModelData {
        public string TexturePath;
        public string GeometryPath;
        public Color Tint;

        public PlayerHairModelData(string texturePath, string geometryPath, Color tint) {
            TexturePath = texturePath;
            GeometryPath = geometryPath;
            Tint = tint;
        }
    }

    /// <summary>
    /// Parses "r,g,b" or "r,g,b,a" with components in 0 to 255; any other number of comma-separated
    /// parts gives white.
    /// </summary>
    public static Color TryParseColor(string strColor) {
        var parts = strColor.Split(',');
        var len = parts.Length;
        if (len != 3 && len != 4) {
            return Color.white;
        }

        // With three parts alpha is never parsed and stays 255, so "32,192,235" gives an opaque
        // colour.
        var r = 255;
        var g = 255;
        var b = 255;
        var a = 255;

        int.TryParse(parts[0], out r);
        int.TryParse(parts[1], out g);
        int.TryParse(parts[2], out b);
        if (len == 4) {
            int.TryParse(parts[3], out a);
        }
        // Each value is cast to byte, so inputs are expected to lie within 0 to 255.
        return new Color32((byte)r, (byte)g, (byte)b, (byte)a);
    }

    public struct PlayerUniformModelData {
        public int TeamID;
        public string JerseyTexturePath;
        public string ShortsTexturePath;
        public string ShoesTexturePath;
        public string CrestTexturePath;
        public string GloveTexturePath;
        public string JerseyNameFont;
        public Color JerseyNameFontColor;
        public PlayerJerseyNameFontCase JerseyNameFontCase;
        public string JerseyNumberBackFont;
        public Color JerseyNumberBackFontColor;
        public PlayerJerseyFrontNumberPlacement JerseyNumberFrontPlacement;
        public string JerseyNumberFrontFont;
        public Color JerseyNumberFrontFontColor;
        public PlayerShortsNumberPlacement ShortsNumberPlacement;
        public string ShortsNumberFont;
        public Color ShortsNumberFontColor;
    }

    /// <summary>
    /// Gives an empty string when the position or its subgroup is missing from the master data.
    /// </summary>
    public string GetPositionShortName(int positionId) {
        ConfigPlayerPositionSubGroup subGroup = GetSubGroup(positionId);
        if (subGroup == null) {
            return string.Empty;
        } else {
            return subGroup.shortName;
        }
    }

    /// <summary>
    /// Checks all five listed positions and returns true on the first one in the goalkeeper group;
    /// a null player is not a goalkeeper.
    /// </summary>
    public bool IsGoalKeeperByConfigPlayer(ConfigPlayer configPlayer) {
        if (configPlayer == null) {
            return false;
        }

        if (IsGoalKeeperByPositionId(configPlayer.position1)) {
            return true;
        }

        if (IsGoalKeeperByPositionId(configPlayer.position2)) {
            return true;
        }

        if (IsGoalKeeperByPositionId(configPlayer.position3)) {
            return true;
        }

        if (IsGoalKeeperByPositionId(configPlayer.position4)) {
            return true;
        }

        if (IsGoalKeeperByPositionId(configPlayer.position5)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Goalkeeper here means the position's subgroup belongs to the group with id 4; a position
    /// without master data gives false.
    /// </summary>
    public bool IsGoalKeeperByPositionId(int positionId) {
        ConfigPlayerPositionSubGroup subGroup = GetSubGroup(positionId);
        if (subGroup == null) {
            return false;
        }

        ConfigPlayerPositionGroup group = GetGroupForId(subGroup.groupId);
        if (group.id == 4) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Maps a position to its subgroup, then to that subgroup's group id.
    /// </summary>
    public int GetGroupIdForPositionId(int positionId) {
        ConfigPlayerPositionSubGroup subGroup = GetSubGroup(positionId);
        ConfigPlayerPositionGroup group = GetGroupForId(subGroup.groupId);
        return group.id;
    }

    /// <summary>
    /// Group ids 1 to 4 each get a fixed RGB colour written as 0 to 255 values divided by 255, so
    /// 32/255 is about 0.125; any other group id gives opaque black.
    /// </summary>
    public Color GetPositionColor(int positionId) {
        int groupId = GetGroupIdForPositionId(positionId);
        switch (groupId) {
            case 1:
                return new Color(32f/255f, 192f/255f, 235f/255f, 1);
            case 2:
                return new Color(139f/255f, 228f/255f, 0, 1);
            case 3:
                return new Color(242f/255f, 229f/255f, 28f/255f, 1);
            case 4:
                return new Color(232f/255f, 44f/255f, 42f/255f, 1);
        }
        return new Color(0, 0, 0, 1);
    }

    public string GetGroupShortName(int groupId) {
        ConfigPlayerPositionGroup group = GetGroupForId(groupId);
        if (group == null) {
            return string.Empty;
        } else {
            return group.shortName;
        }
    }

    /// <summary>
    /// Both counts read the database lists directly rather than the cached tables.
    /// </summary>
    public int GetSubGroupsAmount() {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigFormation.configPlayerPositionSubGroup.Count;
    }

    public int GetGroupsAmount() {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigFormation.configPlayerPositionGroup.Count;
    }

    /// <summary>
    /// Built on first call and cached until ResetProxy. The database's group list is reversed in
    /// place before the walk, so groups are inserted in the reversed order, each with its subgroup
    /// ids in database order.
    /// </summary>
    public Dictionary<int, List<int>> GetGroupsAndSubGroupsMap() {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        if (GroupSubGroupMap == null) {
            GroupSubGroupMap = new Dictionary<int, List<int>>();
            db.ConfigFormation.configPlayerPositionGroup.Reverse();
            foreach (ConfigPlayerPositionGroup group in db.ConfigFormation.configPlayerPositionGroup) {
                List<int> subGroupAray = new List<int>();
                // Scans every subgroup once per group, matching on groupId.
                foreach (ConfigPlayerPositionSubGroup subGroup in db.ConfigFormation.configPlayerPositionSubGroup) {
                    if (subGroup.groupId == group.id) {
                        subGroupAray.Add(subGroup.id);
                    }
                }
                GroupSubGroupMap.Add(group.id, subGroupAray);
            }
        }
        return GroupSubGroupMap;
    }

    /// <summary>
    /// Builds the group table on first use; an unknown id returns null without a warning.
    /// </summary>
    public ConfigPlayerPositionGroup GetGroupForId(int groupId) {

        if (ConfigPlayerPositionGroupById == null) {
            ServerMasterDatabase db = ServerMasterData.GetDatabase();
            ConfigPlayerPositionGroupById = new Dictionary<int, ConfigPlayerPositionGroup>();
            foreach (ConfigPlayerPositionGroup group in db.ConfigFormation.configPlayerPositionGroup) {
                ConfigPlayerPositionGroupById.Add(group.id, group);
            }
        }

        if (!ConfigPlayerPositionGroupById.ContainsKey(groupId)) {
            return null;
        }

        return ConfigPlayerPositionGroupById[groupId];
    }

    /// <summary>
    /// Resolves the position id to its position row, then that row's subGroupId to the subgroup;
    /// for position 7 with subGroupId 3 it returns subgroup 3. Both tables are built on first use,
    /// and a missing position or subgroup logs a warning and returns null.
    /// </summary>
    public ConfigPlayerPositionSubGroup GetSubGroup(int positionId) {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();

        if (ConfigPlayerPositionByPositionId == null) {
            ConfigPlayerPositionByPositionId = new Dictionary<int, ConfigPlayerPosition>();
            foreach (ConfigPlayerPosition position in db.ConfigFormation.configPlayerPosition) {
                ConfigPlayerPositionByPositionId.Add(position.id, position);
            }
        }

        if (ConfigPlayerPositionSubGroupBySubGroupId == null) {
            ConfigPlayerPositionSubGroupBySubGroupId = new Dictionary<int, ConfigPlayerPositionSubGroup>();
            foreach (ConfigPlayerPositionSubGroup subGroup in db.ConfigFormation.configPlayerPositionSubGroup) {
                ConfigPlayerPositionSubGroupBySubGroupId.Add(subGroup.id, subGroup);
            }
        }

        if (!ConfigPlayerPositionByPositionId.ContainsKey(positionId)) {
            DebugUtils.LogWarning("No position master data for position id " + positionId);
            return null;
        }

        if (!ConfigPlayerPositionSubGroupBySubGroupId.ContainsKey(ConfigPlayerPositionByPositionId[positionId].subGroupId)) {
            DebugUtils.LogWarning("No subgroup position master data for position id " + positionId);
            return null;
        }

        int subGroupId = ConfigPlayerPositionByPositionId[positionId].subGroupId;

        return ConfigPlayerPositionSubGroupBySubGroupId[subGroupId];
    }

    /// <summary>
    /// Starting inventory ids followed by substitutes when present; duplicates are kept.
    /// </summary>
    private List<int> PlayerInventoryIdsInDeck(Deck deck) {
        List<int> inventoryIds = new List<int>();
        inventoryIds.AddRange(deck.playersInvIdToPositions.Keys);
        if (deck.substitutesByInvId != null) {
            inventoryIds.AddRange(deck.substitutesByInvId);
        }
        return inventoryIds;
    }

    private List<int> PlayerInventoryIdsInLocalDeck(int deckId) {
        return PlayerInventoryIdsInDeck(SingletonMono<GameWork>.instance.foxUser.players.decks[deckId]);
    }

    /// <summary>
    /// Indexes decks 1 through Count rather than walking the keys, so it expects the decks to be
    /// keyed that way; a player in several decks appears once per deck.
    /// </summary>
    private List<int> PlayerInventoryIdsInLocalDecks() {
        int numDecks = SingletonMono<GameWork>.instance.foxUser.players.decks.Count;
        List<int> inventoryIds = new List<int>();
        for (int deckIndex = 1; deckIndex <= numDecks; deckIndex++) {
            inventoryIds.AddRange(PlayerInventoryIdsInLocalDeck(deckIndex));
        }
        return inventoryIds;
    }

    /// <summary>
    /// Matches by inventory id, so another owned copy of the same config player does not count.
    /// </summary>
    public bool IsPlayerInLocalDeck(Player player) {
        return PlayerInventoryIdsInLocalDecks().Contains(player.inventoryId);
    }

    /// <summary>
    /// Collects each distinct player across all decks, using the localPlayersInDecks field as
    /// scratch. The returned array is a separate copy, so the Clear on the next call does not
    /// change it; duplicates are removed with List.Contains on the Player objects.
    /// </summary>
    public Player[] GetLocalPlayersInDecks() {
        localPlayersInDecks.Clear();
        foreach (int deckId in SingletonMono<GameWork>.instance.foxUser.players.decks.Keys) {
            foreach (Player player in GetLocalPlayersInDeck(deckId)) {
                if (!localPlayersInDecks.Contains(player)) {
                    localPlayersInDecks.Add(player);
                }
            }
        }
        return localPlayersInDecks.ToArray();
    }

    /// <summary>
    /// Scratch list for GetLocalPlayersInDecks, cleared at the start of each call.
    /// </summary>
    List<Player> localPlayersInDecks = new List<Player>();

    /// <summary>
    /// Owned players whose inventory id is in no deck; coaches are dropped when includeCoaches is
    /// false.
    /// </summary>
    public Player[] GetLocalPlayersNotInDecks(bool includeCoaches) {
        List<int> inventoryIdsInDecks = PlayerInventoryIdsInLocalDecks();
        List<Player> localPlayersNotInDecks = new List<Player>();
        Player[] localPlayers = GetLocalPlayers(includeCoaches);
        foreach (Player player in localPlayers) {
            if (!inventoryIdsInDecks.Contains(player.inventoryId)) {
                localPlayersNotInDecks.Add(player);
            }
        }
        return localPlayersNotInDecks.ToArray();
    }

    /// <summary>
    /// Owned players not in the given deck, always without coaches; it reads coachIds directly, so
    /// InitPlayersById must have run.
    /// </summary>
    public FOX3api.Player[] GetLocalPlayersNotInDeck(Deck deck) {
        List<int> inventoryIdsInDeck = PlayerInventoryIdsInDeck(deck);
        List<Player> localPlayersNotInDeck = new List<Player>();
        Player[] localPlayers = GetLocalPlayers();
        foreach (Player player in localPlayers) {
            if (!inventoryIdsInDeck.Contains(player.inventoryId) && !coachIds.Contains(player.id)) {
                localPlayersNotInDeck.Add(player);
            }
        }
        return localPlayersNotInDeck.ToArray();
    }

    /// <summary>
    /// Non-coach owned players whose first listed position belongs to groupId; a groupId of 0 or
    /// below returns all non-coach players unfiltered.
    /// </summary>
    public FOX3api.Player[] GetLocalPlayersWithGroupId(int groupId) {

        FOX3api.Player[] localPlayers = SingletonMono<PlayerProxy>.instance.GetLocalPlayers(false);

        if (groupId <= 0) {
            return localPlayers;
        }

        List<FOX3api.Player> filteredLocalPlayers = new List<FOX3api.Player>();
        for (int ii=0; ii<localPlayers.Length; ii++) {
            FOX3api.Player localPlayer = localPlayers[ii];
            FOX3api.ConfigPlayer configLocalPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(localPlayer.id);
            int localPlayerGroupId = GetGroupIdForPositionId(configLocalPlayer.position1);
            if (localPlayerGroupId == groupId) {
                filteredLocalPlayers.Add(localPlayer);
            }
        }

        return filteredLocalPlayers.ToArray();
    }

    /// <summary>
    /// Config ids in input order, with duplicates kept.
    /// </summary>
    public List<int> GetConfigIdsForPlayers(Player[] players) {
        List<int> configIds = new List<int>();
        foreach (Player player in players) {
            configIds.Add(player.id);
        }
        return configIds;
    }

    /// <summary>
    /// Gives null with a warning when the team table has not been built or lacks the id; it does
    /// not trigger InitPlayersById.
    /// </summary>
    public ConfigPlayerTeam GetConfigPlayerTeam(int teamId) {
        if (configPlayerTeamById != null && configPlayerTeamById.ContainsKey (teamId)) {
            return configPlayerTeamById [teamId];
        } else {
            DebugUtils.LogWarning("No master data for team id: " + teamId);
        }

        return null;
    }

    /// <summary>
    /// These name getters return an empty string with a warning when their table is null or lacks
    /// the id, and none of them trigger InitPlayersById.
    /// </summary>
    public string GetPlayerLeagueName(int leagueId) {
        if (configPlayerLeagueById != null && configPlayerLeagueById.ContainsKey (leagueId)) {
            return configPlayerLeagueById [leagueId].name;
        } else {
            DebugUtils.LogWarning("No master data for league id: " + leagueId);
        }

        return string.Empty;
    }

    public string GetPlayerClubName(int clubId) {
        if (configPlayerTeamById != null && configPlayerTeamById.ContainsKey (clubId)) {
            return configPlayerTeamById [clubId].name;
        } else {
            DebugUtils.LogWarning("No master data for club id: " + clubId);
        }

        return string.Empty;
    }

    public string GetPlayerNationalityName(int nationalityId) {
        if (configPlayerNationalityById != null && configPlayerNationalityById.ContainsKey (nationalityId)) {
            return configPlayerNationalityById [nationalityId].name;
        } else {
            DebugUtils.LogWarning("No master data for nationality id: " + nationalityId);
        }

        return string.Empty;
    }

    /// <summary>
    /// Gives null with a warning when no selection table was built or the id is unknown.
    /// </summary>
    public ConfigSelectionInfo GetSelectionInfo(int selectionId) {
        if (configSelectionInfoById != null && configSelectionInfoById.ContainsKey (selectionId)) {
            return configSelectionInfoById [selectionId];
        } else {
            DebugUtils.LogWarning("No master data for selection id: " + selectionId);
        }

        return null;
    }

    /// <summary>
    /// Builds a level 0 Player carrying the given rarity; fields not set here keep their defaults.
    /// </summary>
    public Player ConvertConfigPlayerToPlayer(ConfigPlayer configPlayer, int rarity) {
        Player player = new Player() {
            level = 0,
            id = configPlayer.id,
            rarity = rarity
        };
        return player;
    }

    /// <summary>
    /// Copies level, parameters, config id and rarity from the reward; fields not set here keep
    /// their defaults.
    /// </summary>
    public Player ConvertPlayerRewardToPlayer(PlayerReward playerReward) {
        Player player = new Player() {
            level = playerReward.level,
            parameters = playerReward.parameters,
            id = playerReward.playerId,
            rarity = playerReward.rarity
        };
        return player;
    }

    /// <summary>
    /// A present with a rarityId of 0 or below is logged and given rarity 1, so later rarity
    /// lookups still find a row.
    /// </summary>
    public Player ConverPresentToPlayer(Present present) {
        Player player = new Player();
        player.level = present.level;
        player.id = present.itemId;

        if (present.rarityId > 0) {
            player.rarity = present.rarityId;
        } else {
              DebugUtils.LogWarning("Player present doesn't have rarity set: " + present.itemId);
              player.rarity = 1;
        }

        return player;
    }

    /// <summary>
    /// Filters the raw database list rather than PlayersById, so it works before InitPlayersById.
    /// </summary>
    public List<ConfigPlayer> GetConfigPlayersWithPictures() {
        ServerMasterDatabase db  = ServerMasterData.GetDatabase();
        List<ConfigPlayer> configPlayers = db.ConfigPlayers.configPlayer;
        List<ConfigPlayer> configPlayersWithPictures = new List<ConfigPlayer>();

        foreach (ConfigPlayer configPlayer in configPlayers) {
            if (configPlayer.hasPicture) {
                configPlayersWithPictures.Add(configPlayer);
            }
        }
        return configPlayersWithPictures;
    }

    public bool IsBoostPlayer(FOX3api.Player player) {
        return (player.boost != null);
    }

    /// <summary>
    /// A player is rare when its rarity's stars reach WARNING_RARITY_LEVEL; with the threshold at
    /// 3, a 3-star player counts and a 2-star one does not.
    /// </summary>
    public bool IsRarePlayer(FOX3api.Player player) {
        ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);
        int stars = rarity.stars;
        return stars >= WARNING_RARITY_LEVEL;
    }

    /// <summary>
    /// Compares one inventory id across two snapshots and is true only when the level strictly
    /// grew, for example from 4 to 5.
    /// </summary>
    public bool IsLevelUp(Players previousPlayers, Players currentPlayers, int inventoryId) {
        DebugUtils.Assert(previousPlayers != null, "previous players is null");
        DebugUtils.Assert(currentPlayers != null, "current players is null");
        Player previousPlayer = GetUsersPlayer(previousPlayers, inventoryId);
        Player currentPlayer = GetUsersPlayer(currentPlayers, inventoryId);
        return (previousPlayer.level < currentPlayer.level);
    }

    /// <summary>
    /// Forwards the last sent command and the response to requestCompleted when a listener is
    /// attached.
    /// </summary>
    private void OnHttpSuccess(FOX3api.BaseDto param) {
        DebugUtils.Log("PlayerProxy:OnHttpSuccess");
        if (requestCompleted != null) {
            requestCompleted(httpSendRequest.lastCommand, param);
        }
    }

    /// <summary>
    /// Failures are only logged; requestCompleted is not called.
    /// </summary>
    private void OnHttpFailed(FOX3api.BaseDto param) {
        DebugUtils.LogError("PlayerProxy:OnHttpFailed");
    }

    /// <summary>
    /// The flag lives in PlayerPrefs under inventoryId_configId_rarity_new, for example
    /// "57_1203_3_new". A player with no stored key is marked new on its first query and reported
    /// as new; because rarity is part of the key, a rarity change gives a key with no stored flag.
    /// </summary>
    public bool IsNewPlayer(Player player) {
        string key = player.inventoryId.ToString() + "_" + player.id.ToString() + "_" + player.rarity.ToString() + "_" + "new";

        if (!PlayerPrefs.HasKey(key)) {
            SetPlayerAsNew(player, true);
        }

        return PlayerPrefs.GetInt(key) != 0;
    }

    /// <summary>
    /// Marks every currently owned player as not new once per instance, so only players without a
    /// stored key later report as new on their first IsNewPlayer call.
    /// </summary>
    public void SetNewPlayerValues() {
        if (newPlayersSet == true) {
            return;
        }

        Player[] players = GetLocalPlayers();
        int numberOfPlayers = players.Length;

        for (int i = 0; i < numberOfPlayers; i++) {
            SetPlayerAsNew(players[i], false);
        }

        newPlayersSet = true;
    }

    /// <summary>
    /// The key must match the format built in IsNewPlayer, or the two will read and write different
    /// entries.
    /// </summary>
    public void SetPlayerAsNew(Player player, bool value) {
        int intValue = value == true ? 1 : 0;

        string key = player.inventoryId.ToString() + "_" + player.id.ToString() + "_" + player.rarity.ToString() + "_" + "new";
        PlayerPrefs.SetInt(key, intValue);
    }

    /// <summary>
    /// Uses the indexer directly, so the table must have been built by InitPlayersById and the id
    /// must exist.
    /// </summary>
    public ConfigGrowthType GetConfigGrowthType(int growthTypeId) {
        return configGrowthTypeById[growthTypeId];
    }

    /// <summary>
    /// Max level means the level equals the rarity's maxLevel exactly.
    /// </summary>
    public bool IsMaxLevelPlayer(FOX3api.Player player) {
        return GetConfigRarityForId(player.rarity).maxLevel == player.level;
    }

    /// <summary>
    /// Exact star match, not at-or-above, so stars = 4 skips 5-star players.
    /// </summary>
    public FOX3api.Player[] GetPlayersWithStars(int stars, bool includeCoaches = true) {
        FOX3api.Player[] localPlayers = GetLocalPlayers(includeCoaches);
        List<FOX3api.Player> filteredPlayers = new List<FOX3api.Player>();

        for (int ii = 0; ii < localPlayers.Length; ii++) {
            ConfigRarity rarity = GetConfigRarityForId(localPlayers[ii].rarity);
            if (rarity.stars == stars) {
                filteredPlayers.Add(localPlayers[ii]);
            }
        }

        Player[] players = new Player[filteredPlayers.Count];
        filteredPlayers.CopyTo(players);
        return players;
    }

    // a player without a potential rating falls back to the initial rating of its master data
    public int GetPlayerFinalRating(FOX3api.Player player) {
        // A potentialRating of 0 or below uses the config player's initialRating, for example 72,
        // in its place.
        return player.potentialRating <= 0 ? GetPlayerByConfigId(player.id).initialRating : player.potentialRating;
    }

    // find the maximum possible skill value over all players for all 5 skills
    private void SetSkillsMaxValues(FOX3api.ConfigPlayer configPlayer, Dictionary<int, int> skillMaxValues) {
        // Each line keeps the larger of the running value and this player's maximum; with
        // param1Max of 80, 95 and 90 over three players the result is 95.
        int skillParameter = (int)ConfigPlayerPrimaryParameter.param1;
        skillMaxValues[skillParameter] = (skillMaxValues[skillParameter] <= configPlayer.param1Max) ? configPlayer.param1Max : skillMaxValues[skillParameter];

        skillParameter = (int)ConfigPlayerPrimaryParameter.param2;
        skillMaxValues[skillParameter] = (skillMaxValues[skillParameter] <= configPlayer.param2Max) ? configPlayer.param2Max : skillMaxValues[skillParameter];

        skillParameter = (int)ConfigPlayerPrimaryParameter.param3;
        skillMaxValues[skillParameter] = (skillMaxValues[skillParameter] <= configPlayer.param3Max) ? configPlayer.param3Max : skillMaxValues[skillParameter];

        skillParameter = (int)ConfigPlayerPrimaryParameter.param4;
        skillMaxValues[skillParameter] = (skillMaxValues[skillParameter] <= configPlayer.param4Max) ? configPlayer.param4Max : skillMaxValues[skillParameter];

        skillParameter = (int)ConfigPlayerPrimaryParameter.param5;
        skillMaxValues[skillParameter] = (skillMaxValues[skillParameter] <= configPlayer.param5Max) ? configPlayer.param5Max : skillMaxValues[skillParameter];
    }

    // get the maximum of the given skill, over all players
    public int GetMaxSkillValueOverall(ConfigPlayerPrimaryParameter type) {
        // Reads the table filled by InitPlayersById, whose zero initialisation puts all five
        // primary parameters in place once that method has run.
        return maxValues[type];
    }

    // determines whether a given player has any kadai at or above a given rarity
    public bool PlayerHasRarityKadai(FOX3api.Player player, int kadaiLevel) {
        // check the skill kadai first:
        foreach (KadaiProxy.PlayerKadai kadai in SingletonMono<KadaiProxy>.instance.GetSkillsFromPlayer(player)) {
            // The >= test counts a kadai exactly at kadaiLevel, and returning on the first hit
            // skips the second search.
            if (kadai.configKadaiItemRarity.stars >= kadaiLevel) {
                return true;
            }
        }

        // check the "normal" kadai next:
        foreach (KadaiProxy.PlayerKadai kadai in SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromPlayer(player)) {
            if (kadai.configKadaiItemRarity.stars >= kadaiLevel) {
                return true;
            }
        }

        return false;
    }
}
