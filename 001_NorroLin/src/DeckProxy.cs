using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

using PositionId = System.Int32;
using SlotId = System.Int32;
using InventoryId = System.Int32;
using ConfigId = System.Int32;
using System.Linq;

public class DeckProxy : BaseProxy<DeckProxy>
{
	private int editingDeckId;

	private int previewDeckId;
	private Deck previewDeck;

	/// <summary>
	/// The decks before the current edit/view session
	/// Used to detect changes and revert when required
	/// </summary>
	private Dictionary<int, Deck> decksBeforeEdit = null;

	/// <summary>
	/// The decks during the current edit/view session
	/// </summary>
	private Dictionary<int, Deck> decksDuringEdit = null;

	// constructor
	public DeckProxy()
	{
    }


		public Deck PreviewDeck
		{
        get {return previewDeck;}
		}

		/// <summary>
		/// Get/Set deck id that we are currently viewing/editing
		/// </summary>
		public int EditingDeckId
		{
			set
			{
				DebugUtils.Log($"Editing deck {value}");
				editingDeckId = value;
			}
			get
			{
				return editingDeckId;
			}
		}

	/// <summary>
	/// Creates new DeckProxy on supplied GameObject and initialises it
	/// </summary>
	/// <param name="go">GameObject to create DeckProxy on</param>
	/// <returns>the DeckProxy</returns>
	public static DeckProxy Create(GameObject go)
	{
		// add component so is MonoBehaviour and so can do asynch calls
		DeckProxy proxy = go.AddComponent<DeckProxy>();

		// this will initialise the proxy 
		proxy.InitProxy();

		// return proxy just created
		return proxy;
	}

    /// <summary>
    /// Called from base once httpsendrequest gameobject is set up
    /// </summary>
	protected override void InitProxy()
	{
        // add HTTP send and retrieve component to deck game object
        HttpSendRequest.Options httpOptions = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed , httpOptions);
		// Deck 1 is the default deck being edited until a caller sets another one.
		editingDeckId = 1;
	}

    /// <summary>
    /// Gets the size of decks used in game 
    /// (assumed to be consistent for all decks)
    /// </summary>
    /// <returns>Max number of players for a deck</returns>
	public int GetLocalMaxDeckSize()
	{
		return SingletonMono<GameWork>.instance.FoxUser.players.maxDeckSize;
	}

	/// <summary>
	/// Get number of decks from user
	/// </summary>
	/// <returns></returns>
	public int GetLocalDecksCount(){
		return GetLocalDecks().Count;
	}

	/// <summary>
	/// Gets decks stored on device
	/// </summary>
	/// <returns>Dictionary containing the decks by deck id</returns>
	public Dictionary<int, Deck> GetLocalDecks()
	{
		return SingletonMono<GameWork>.instance.FoxUser.players.decks;
	}

	/// <summary>
	/// Makes a copy of the deck. The dictionaries and the substitutes list are new instances, so
	/// editing the copy does not change the original. Stats are copied deeply only when both
	/// parameters and subParams are non-null; otherwise the same deckStats reference is shared.
	/// </summary>
	public Deck CloneDeck(Deck deck){

		Deck result = new Deck();
		result.captainInvId = deck.captainInvId;
		result.deckId = deck.deckId;
		if (deck.deckStats.parameters != null && deck.deckStats.subParams != null)
		{
			result.deckStats = new PlayerStats()
			{
				parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>(deck.deckStats.parameters),
				paramsSum = deck.deckStats.paramsSum,
				subParams = new Dictionary<ConfigPlayerSubParameter, int>(deck.deckStats.subParams),
				subParamsSum = deck.deckStats.subParamsSum
			};
		} else
		{
			result.deckStats = deck.deckStats;
		}
		result.formationId = deck.formationId;
		result.playerPositionCoefficientsByInvId = new Dictionary<int, float>(deck.playerPositionCoefficientsByInvId);
		result.playersInvIdToPositions = new Dictionary<int, int>(deck.playersInvIdToPositions);
		result.substitutesByInvId = new List<int>(deck.substitutesByInvId);
		result.playerInvIdByJerseyNumber = new Dictionary<int, int>(deck.playerInvIdByJerseyNumber);
		result.tactic = deck.tactic;
		result.teamRating = deck.teamRating;
		return result;
	}

	public Dictionary<int, Deck> CloneDecks(Dictionary<int, Deck> decks){
		Dictionary<int, Deck> result = new Dictionary<int, Deck>();
		foreach (var kvPair in decks){
			Deck originalDeck = kvPair.Value;
			Deck deckClone = CloneDeck(originalDeck);
			result.Add(kvPair.Key, deckClone);
		}
		return result;
	}


	/// <summary>
	/// Returns the keys of decks in decks2 that differ from the matching deck in decks1. If either
	/// dictionary is null, the list is empty. Every key in decks2 must also exist in decks1, or the
	/// indexer throws.
	/// </summary>
	public List<int> ChangedDecks(Dictionary<int, Deck> decks1, Dictionary<int, Deck> decks2) {
		List<int> result = new List<int>();
        if (decks1 == null || decks2 == null)
        {
            return result;
        }
		foreach (var kvPair in decks2){
			Deck deck2 = kvPair.Value;
			Deck deck1 = decks1[kvPair.Key];
			if (deck2.captainInvId != deck1.captainInvId){
				result.Add(kvPair.Key);
				continue;
			}
			if (deck2.deckId != deck1.deckId){
				result.Add(kvPair.Key);
				continue;
			}
			if (deck2.formationId != deck1.formationId){
				result.Add(kvPair.Key);
				continue;
			}
			// Only players that are in deck2 are checked here. A player who exists only in deck1
			// is not noticed by this loop.
			foreach (var pi in deck2.playersInvIdToPositions){
				if (!result.Contains(kvPair.Key) && !deck1.playersInvIdToPositions.ContainsKey(pi.Key)){
					result.Add(kvPair.Key);
					break;
				}
				if (!result.Contains(kvPair.Key) && pi.Value != deck1.playersInvIdToPositions[pi.Key]){
					result.Add(kvPair.Key);
					break;
				}
			}
			// The substitute check is a one-way membership test. Order and duplicates are ignored,
			// so reordering the bench does not count as a change.
			foreach(var invId in deck2.substitutesByInvId){
				if (!result.Contains(kvPair.Key) && !deck1.substitutesByInvId.Contains(invId)){
					result.Add(kvPair.Key);
					break;
				}
			}
		}
		return result;
	}

	public List<int> LocallyChangedDecks(Dictionary<int, Deck> decks) {
		return ChangedDecks(decksBeforeEdit, decks);
	}

	/// <summary>
	/// Reports false when no copy was taken before the edit, that is, before CopyLocalDecks has
	/// run.
	/// </summary>
	public bool HasLocalChange(Dictionary<int, Deck> decks) {

		if (decksBeforeEdit == null) {
			return false; }
		// code for if not null
		List<int> changedDecks = LocallyChangedDecks(decks);
		return changedDecks.Count > 0;
	}




	// functions that are specific to this proxy
	public Dictionary<Player, int> AllLocalPlayersInDeckAndPosition(Deck deck){
		Dictionary<Player, int> result = new Dictionary<Player, int>();
		foreach (KeyValuePair<int, int> pair in deck.playersInvIdToPositions) {
			Player player = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(pair.Key);
			result.Add(player, pair.Value);
		}
		foreach (InventoryId invId in deck.substitutesByInvId) {
			Player player = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(invId);
			result.Add(player, -1);
		}
		return result;
	}

	/// <summary>
	/// Builds a copy of the deck with p1 and p2 exchanged; the input deck is never modified. A
	/// position of -1 means the player is on the bench.
	/// </summary>
	public Deck DeckAfterSwap(Deck deck, Player p1, int p1Position, Player p2, int p2Position, bool useLocalBaseStats){
		Deck newDeck = CloneDeck(deck);
		PlayerStats player1InP1 = SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(p1, p1Position);
		PlayerStats player1InP2 = SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(p1, p2Position);
		PlayerStats player2InP2 = SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(p2, p2Position);
		PlayerStats player2InP1 = SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(p2, p1Position);
		PlayerStats deckStats = LocalBaseDeckStats(deck);
        PlayerStats playerStats = new PlayerStats();

		// True when p1 is given as a bench player (-1) but is not actually in the substitutes
		// list. In that case the bench is left alone on p1's side, so a player from outside the
		// deck can be swapped in.
		bool swapOutOfSubs = p1Position == -1 && !deck.substitutesByInvId.Contains(p1.inventoryId);
		// When p1 is on the bench, p2 takes p1's bench slot. The Contains check keeps the
		// substitutes list free of duplicates.
		if (p1Position == -1){
			if (!swapOutOfSubs){
				newDeck.substitutesByInvId.Remove(p1.inventoryId);
				if (!newDeck.substitutesByInvId.Contains(p2.inventoryId)){
					newDeck.substitutesByInvId.Add(p2.inventoryId);
				}
			}
		} else{
			// When p1 is in the starting line-up, p2 takes over p1's position id. The indexer
			// assignment overwrites any entry p2 already had, which stops the same player
			// appearing twice.
			newDeck.playersInvIdToPositions.Remove(p1.inventoryId);
			newDeck.playersInvIdToPositions[p2.inventoryId] = p1Position;
		}
		// This is the mirror of the p1 step, and it runs after it, so p1's new position wins if
		// both keys collide. When both players are bench players (-1), the substitutes list ends
		// up holding both of them.
		if (p2Position == -1){
			newDeck.substitutesByInvId.Remove(p2.inventoryId);
			if (!newDeck.substitutesByInvId.Contains(p1.inventoryId)){
				newDeck.substitutesByInvId.Add(p1.inventoryId);
			}
		} else{
			newDeck.playersInvIdToPositions.Remove(p2.inventoryId);
			// p1 moves into p2's old position. If p2 was on the bench, this step is skipped and p1
			// is added to the bench instead.
			newDeck.playersInvIdToPositions[p1.inventoryId] = p2Position;
		}
        
        // Incremental stats: each parameter is the base total, minus both players' values in their
        // old positions, plus their values in the new ones. Example: base Power 500, p1 is 60 at
        // P1 and 50 at P2, p2 is 40 at P2 and 45 at P1. The result is 500 + 50 - 60 + 45 - 40 =
        // 495.
        playerStats.parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();
        // The keys are taken from player1InP1, so the other three stat sets and the deck stats
        // must contain every one of those keys, or the lookup throws.
        foreach (ConfigPlayerPrimaryParameter param in player1InP1.parameters.Keys)
        {
            int p1p1 = player1InP1.parameters[param];
            int p1p2 = player1InP2.parameters[param];
            int p2p2 = player2InP2.parameters[param];
            int p2p1 = player2InP1.parameters[param];
            playerStats.parameters[param] = deckStats.parameters[param] + p1p2 - p1p1 + p2p1 - p2p2;
        }
        // The sums and sub-parameters are carried over unchanged from the old deck. They are not
        // recalculated for the swap.
        playerStats.paramsSum = deck.deckStats.paramsSum;
        playerStats.subParams = deck.deckStats.subParams;
        playerStats.subParamsSum = deck.deckStats.subParamsSum;
        // With useLocalBaseStats set, the stats are recalculated from scratch over the whole new
        // deck, and the incremental result above is thrown away.
        newDeck.deckStats = useLocalBaseStats ? LocalBaseDeckStats(newDeck) : playerStats;

        // The tactic has to be worked out after the players are moved, because it is based on who
        // is in the new deck.
        newDeck.tactic = DeckTacticAfterSwap(newDeck);
        
        return newDeck;
	}

	/// <summary>
	/// Style triangle: POWER beats TECHNIQUE, TECHNIQUE beats SPEED, and SPEED beats POWER. Any
	/// tactic other than BALANCED beats BALANCED. A mirror match is never a win.
	/// </summary>
	public bool IsWinStyle(ConfigTactic ownTactic, ConfigTactic opponentTactic){
		if (ownTactic == opponentTactic){
			return false;
		}
		if (opponentTactic == ConfigTactic.BALANCED){
			return true;
		}
		switch (ownTactic){
        case ConfigTactic.POWER:
            if (opponentTactic == ConfigTactic.TECHNIQUE){
				return true;
			}
			break;
        case ConfigTactic.TECHNIQUE:
            if (opponentTactic == ConfigTactic.SPEED){
				return true;
			}
			break;
        case ConfigTactic.SPEED:
            if (opponentTactic == ConfigTactic.POWER){
				return true;
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Counts, per team id, the deck players who have a Team bonus. A player with several Team
	/// entries is counted once for each entry.
	/// </summary>
	public Dictionary<int, int> CalcTeamIdToPlayerCounts(Deck deck, Players players){
		var result = new Dictionary<int, int>(); 
		if (deck.playerBonusTypesByInvId != null){
			foreach(var kvPair in deck.playerBonusTypesByInvId){
				int invId = kvPair.Key;
				var bonusTypeList = kvPair.Value;
				int bonusTypeListLength = bonusTypeList.Count;
				for (int i = 0; i < bonusTypeListLength; ++i){
					if (bonusTypeList[i] == ConfigPlayerBonusEventType.Team){
						Player player = SingletonMono<PlayerProxy>.instance.GetUsersPlayer(players, invId);
						if (player != null){
							ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
							if (configPlayer != null){
								if (!result.ContainsKey(configPlayer.teamId)){
									result.Add(configPlayer.teamId, 0);
								}
								result[configPlayer.teamId]++;
							}

						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Adds up tactic points from every kadai and kadai skill across the line-up and the bench. A
	/// tactic is chosen only if it is strictly highest and reaches its threshold, so any tie
	/// results in BALANCED. Example: power 30, speed 30, technique 10 gives BALANCED even when 30
	/// meets the threshold.
	/// </summary>
	public ConfigTactic DeckTacticAfterSwap(Deck deck){
		int powerTotal = 0;
		int techniqueTotal = 0;
		int speedTotal = 0;
		foreach(var kvPair in AllLocalPlayersInDeckAndPosition(deck)){
            var player = kvPair.Key;
			if (player.kadaiSkills != null){
                foreach (var kvP1 in player.kadaiSkills){
					var balanceToTacticMap = DeckTacticPointsForKadai(kvP1.Value.id);
                    powerTotal += balanceToTacticMap[ConfigTactic.POWER];
                    techniqueTotal += balanceToTacticMap[ConfigTactic.TECHNIQUE];
                    speedTotal += balanceToTacticMap[ConfigTactic.SPEED];
                }
            }
            if (player.kadais != null) {
                foreach (var kvP2 in player.kadais) {
					var balanceToTacticMap = DeckTacticPointsForKadai(kvP2.Value.id);
					powerTotal += balanceToTacticMap[ConfigTactic.POWER];
					techniqueTotal += balanceToTacticMap[ConfigTactic.TECHNIQUE];
					speedTotal += balanceToTacticMap[ConfigTactic.SPEED];
				}
			}
		}
		int powerThreshold = GetTeamTactic(ConfigTactic.POWER).threshold;
		int techniqueThreshold = GetTeamTactic(ConfigTactic.TECHNIQUE).threshold;
		int speedThreshold = GetTeamTactic(ConfigTactic.SPEED).threshold;
		bool powerAboveOtherTactics = powerTotal > techniqueTotal && powerTotal > speedTotal;
		bool techniqueAboveOtherTactics = techniqueTotal > powerTotal && techniqueTotal > speedTotal;
		bool speedAboveOtherTactics = speedTotal > techniqueTotal && speedTotal > powerTotal;

        // Use the respective tactic if it is above the threshold and is the strongest
        if (powerAboveOtherTactics && (powerTotal >= powerThreshold))
        {
            return ConfigTactic.POWER;
        }

        if (techniqueAboveOtherTactics && (techniqueTotal >= techniqueThreshold))
        {
            return ConfigTactic.TECHNIQUE;
        }

        if (speedAboveOtherTactics && (speedTotal >= speedThreshold))
        {
            return ConfigTactic.SPEED;
        }

        return ConfigTactic.BALANCED;
	}

    /// <summary>
    /// Use to check if a new deck is the same as the old one, but with positions substituted, as opposed to new players set.
    /// </summary>
    /// <param name="deck1">Old deck</param>
    /// <param name="deck2">New deck (same player set as old deck incl. substitutes, but also includes positions)</param>
    /// <returns>Only returns if deck still has same players (positions and tactic not taken into account)</returns>
	public bool IsDeckSamePlayers(Deck deck1, Deck deck2)  {

	    // null check
	    if (deck1 == null || deck2 == null)
	    {
	        return false;
	    }

		// first check that players list is the same
		foreach (var p1 in deck1.playersInvIdToPositions)
		{
            // check for new player
            if (!deck2.playersInvIdToPositions.ContainsKey(p1.Key))
            {
                return false;
            }
            
		}

        // check substitutes
        foreach (int sub in deck1.substitutesByInvId)
        {
            if (!deck2.substitutesByInvId.Contains(sub))
            {
                return false;
            }
        }

		return true;
	}

	private static bool IsBonusInDeckForPlayer(Deck deck, Player player){
		if (deck.playerBonusTypesByInvId == null){
			return false;
		}
		if (!deck.playerBonusTypesByInvId.ContainsKey(player.inventoryId) || deck.playerBonusTypesByInvId[player.inventoryId].Count == 0){
			return false;
		}
		return true;
	}

	public bool IsLimitedSupportingPlayer(Deck deck, Player player){
		if (!IsBonusInDeckForPlayer(deck, player)){ return false;}
        foreach (ConfigPlayerBonusEventType bonusType in deck.playerBonusTypesByInvId[player.inventoryId])
		{
			switch(bonusType){
            case ConfigPlayerBonusEventType.TimeLimitedSupport:
            case ConfigPlayerBonusEventType.PurchaseLimitedSupport:
            case ConfigPlayerBonusEventType.ScoutingLimitedSupport:
                return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Returns the first bonus type in the list that maps to a status. Types with no case here are
    /// skipped.
    /// </summary>
    public static PlayerItemEnums.BonusStatus GetBonusEventTypeForPlayerInDeck(Deck deck, Player player)
    {
        if(!IsBonusInDeckForPlayer(deck, player))
        {
            return PlayerItemEnums.BonusStatus.DISABLED;
        }

        foreach(ConfigPlayerBonusEventType bonusType in deck.playerBonusTypesByInvId[player.inventoryId])
        {
			switch (bonusType)
            {
                case ConfigPlayerBonusEventType.Team:
                    return PlayerItemEnums.BonusStatus.TEAM;
                case ConfigPlayerBonusEventType.League:
                    return PlayerItemEnums.BonusStatus.LEAGUE;
                case ConfigPlayerBonusEventType.Country:
                    return PlayerItemEnums.BonusStatus.NATIONAL;
                case ConfigPlayerBonusEventType.PurchaseLimited:
                case ConfigPlayerBonusEventType.ScoutingLimited:
                case ConfigPlayerBonusEventType.TimeLimited:
                    return PlayerItemEnums.BonusStatus.LIMITED;
            }
        }

        return PlayerItemEnums.BonusStatus.DISABLED;
    }

	//functions that are private
	private Dictionary<ConfigTactic, int> DeckTacticPointsForKadai(int configKadaiId){

        Dictionary<ConfigTactic, int> result = new Dictionary<ConfigTactic, int>();

        // Search ConfigKadaiDefinition and use parameters to search for a pattern
        ConfigKadaiItem kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(configKadaiId);
        // If the rarity id is not in config, or there is no tactic point for this trigger action
        // and star pair, a null dereference follows.
        ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(kadaiItem.rarity);
        int stars = rarity.stars;
        ConfigPlayerPrimaryParameter triggerAction = kadaiItem.triggerAction;
        ConfigTacticPoint tacticPoint = GetTacticPoint(triggerAction, stars);
        result[ConfigTactic.BALANCED] = tacticPoint.balance;
        result[ConfigTactic.POWER] = tacticPoint.power;
        result[ConfigTactic.SPEED] = tacticPoint.speed;
        result[ConfigTactic.TECHNIQUE] = tacticPoint.technique;
        return result;
    }

	

	private ConfigTeamTactic GetTeamTactic(ConfigTactic tactic){
		ServerMasterDatabase db = ServerMasterData.GetDatabase();
		foreach (ConfigTeamTactic teamTactic in db.ConfigTeamStrategy.configTeamTactic) {
			if (teamTactic.tactic == tactic) {
					return teamTactic;
			}
		}
		// The assert reports config data that is missing. In that case callers receive null and
		// will throw when they read threshold.
		DebugUtils.Assert(false, "No team tactic found for " + tactic.ToString());
		return null;
	}

	private ConfigTacticPoint GetTacticPoint(ConfigPlayerPrimaryParameter triggerAction, int stars){
		ServerMasterDatabase db = ServerMasterData.GetDatabase();
		foreach (ConfigTacticPoint tacticPoint in db.ConfigTeamStrategy.configTacticPoint) {
			if (tacticPoint.kadaiType == triggerAction && tacticPoint.stars == stars)
			{
				return tacticPoint;
			}
		}
		DebugUtils.Assert(false, "No tactic point found for " + triggerAction.ToString() + " " + stars.ToString());
		return null;
	}

    /// <summary>
    /// Substitutes user deck with substitutes (in official decks only)
    /// </summary>
    /// <param name="deckId">Deck to substitute deck in</param>
    /// <param name="substitutedPairs">Dictionary with entries (out) - InvId of replaced player, (in) - InvId of substituted player</param>
    public void SubstituteUserDeck(int deckId, Dictionary<int, int> substitutedPairs)
    {
        // Substitutions are applied directly to the stored local deck, with no copy made first.
        var deck = GetLocalDeck(deckId);

        foreach (var pair in substitutedPairs)
        {
            int inPlayerInvId = pair.Key;
            // Each key is passed as the incoming player and each value as the outgoing one.
            int outPlayerInvId = pair.Value;
            SubstituteDeck(deck, inPlayerInvId, outPlayerInvId);
        }
	}

	public void SubstituteOpponentDeck(Deck deck, List<OpponentSub> substitutedPairs){
		for (int i = 0, c = substitutedPairs.Count; i < c; ++i){
			var pair = substitutedPairs[i];
			int inPlayerInvId = pair.inInvId;
			int outPlayerInvId = pair.outInvId;
			SubstituteDeck(deck, inPlayerInvId, outPlayerInvId);
		}
	}

	/// <summary>
	/// The incoming player takes the outgoing player's position, and the outgoing player joins the
	/// bench. The outgoing player must be in the line-up; if not, the indexer throws after the
	/// assert.
	/// </summary>
	private void SubstituteDeck(Deck deck, int inPlayerInvId, int outPlayerInvId) {
		Torravan.DebugUtils.Assert(deck.playersInvIdToPositions.ContainsKey(outPlayerInvId), "Unknown player: outPlayerInvId=" + outPlayerInvId);
		int outPlayerPosition = deck.playersInvIdToPositions[outPlayerInvId];

		deck.playersInvIdToPositions.Remove(outPlayerInvId);
		// Add throws if the incoming player already holds a position in this deck.
		deck.playersInvIdToPositions.Add(inPlayerInvId, outPlayerPosition);
		deck.substitutesByInvId.Remove(inPlayerInvId);
		deck.substitutesByInvId.Add(outPlayerInvId);
	}

	public void CopyLocalDecks(){
		// Takes a deep snapshot, so later edits to the local decks leave the baseline that changes
		// are detected against unchanged.
		decksBeforeEdit = CloneDecks(GetLocalDecks());
	}

	public void RestoreLocalDecks(){
		if (decksBeforeEdit != null) {
            // The snapshot object itself becomes the live decks. Later edits to the live decks
            // will therefore also change decksBeforeEdit, unless CopyLocalDecks is called again.
            SingletonMono<GameWork>.instance.FoxUser.players.decks = decksBeforeEdit;
		}
	}

	public void SetEditingDecks(Dictionary<int, Deck> decks){
		decksDuringEdit = decks;
	}

	public void SetEditingDeck(Deck editedDeck){
		DebugUtils.Assert(decksDuringEdit != null, "Need to set decksDuringEdit before accessing it");
		// The copy comes from the stored local deck with the same id. The fields of editedDeck
		// itself are not copied.
		foreach (var kvp in GetLocalDecks()){
			var deck = kvp.Value;
			if (deck.deckId == editedDeck.deckId){
				decksDuringEdit[deck.deckId] = CloneDeck(deck);
			}
		}
	}

	/// <summary>
	/// Returns a copy of the in-edit decks and clears them, so every edit session needs
	/// SetEditingDecks again. With no edit session running, it takes a fresh snapshot and returns
	/// the live local decks.
	/// </summary>
	public Dictionary<int, Deck> GetEditingDecksAndReset(){
		if (decksDuringEdit != null){
			var result = CloneDecks(decksDuringEdit);
			decksDuringEdit = null;
			return result;
		}
		CopyLocalDecks();
		return GetLocalDecks();
	}

	public Dictionary<int, Deck> GetDeckInDict(Deck deck) {
        Dictionary<int, Deck> deckDict = new Dictionary<int, Deck>();
        // The deck is always stored under key 1, whatever its own deckId is.
        deckDict.Add(1, deck);
        return deckDict;
	}

	public Dictionary<int, Deck> GetChosenLocalDeck(int deckId){
		return GetDeckInDict(GetLocalDeck(deckId));
	}

	public Deck GetLocalDeck(int deckId){
		return GetLocalDecks()[deckId];
	}

	public Deck GetLocalDeckBeforeEdit(int deckId){
		return decksBeforeEdit[deckId];
	}

	/// <summary>
	/// Get the dictionary of local players that stores a player key to the player value, where the
	/// key is the player's inventory id and the value is a player object
	/// </summary>
	/// <returns></returns>
	public Dictionary<int, Player> GetLocalPlayersByInvId()
	{
		return SingletonMono<GameWork>.instance.FoxUser.players.playersByInventoryId;
	}


	protected override void DestroyProxy()
	{
	}

	protected override void ResetProxy()
	{
	}

	private int positionInFormation(int positionId, int[] positions){
		for (int i = 0, c = positions.Length; i < c; ++i){
			if (positions[i] == positionId){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Pairs positions slot by slot. The old formation's Nth position maps to the new formation's
	/// Nth position, for all 11 slots. Add throws if a formation lists the same position id twice.
	/// A missing old formation is not asserted and causes a null dereference.
	/// </summary>
	public static Dictionary<int, int> RetrieveOldPositionsToNewPositions(int oldFormationId, int newFormationId){
		var db = ServerMasterData.GetDatabase();
		var formations = db.ConfigFormation.configFormationDefinition;
		ConfigFormationDefinition newFormation = null;
		ConfigFormationDefinition oldFormation = null;
		for (int i = 0, c = formations.Count; i < c; ++i)
		{
			ConfigFormationDefinition formation = formations[i];
			if (formation.id == oldFormationId)
			{
				oldFormation = formation;
			}
			if (formation.id == newFormationId)
			{
				newFormation = formation;
			}
			if (oldFormation != null && newFormation != null)
			{
				break;
			}
		}
		DebugUtils.Assert(newFormation != null, "formation exists for formation id " + newFormationId);
		Dictionary<int, int> oldPositionsToNew = new Dictionary<int, int>();
		oldPositionsToNew.Add(oldFormation.position1Id, newFormation.position1Id);
		oldPositionsToNew.Add(oldFormation.position2Id, newFormation.position2Id);
		oldPositionsToNew.Add(oldFormation.position3Id, newFormation.position3Id);
		oldPositionsToNew.Add(oldFormation.position4Id, newFormation.position4Id);
		oldPositionsToNew.Add(oldFormation.position5Id, newFormation.position5Id);
		oldPositionsToNew.Add(oldFormation.position6Id, newFormation.position6Id);
		oldPositionsToNew.Add(oldFormation.position7Id, newFormation.position7Id);
		oldPositionsToNew.Add(oldFormation.position8Id, newFormation.position8Id);
		oldPositionsToNew.Add(oldFormation.position9Id, newFormation.position9Id);
		oldPositionsToNew.Add(oldFormation.position10Id, newFormation.position10Id);
		oldPositionsToNew.Add(oldFormation.position11Id, newFormation.position11Id);
		return oldPositionsToNew;

	}

	/// <summary>
	/// Changes the deck passed in, in place, and returns it. The stats are recalculated because a
	/// player's stats depend on their position.
	/// </summary>
	public Deck UpdateFormationIdsInLocalDeck(Deck deck, int formationId, ConfigTactic tactic){
		//tactic isn't used
		var oldPositionsToNew = RetrieveOldPositionsToNewPositions(deck.formationId, formationId);
		deck.formationId = formationId;
		Dictionary<int, int> newInvIdsToPositions = new Dictionary<int, int>();
		foreach (var kp in deck.playersInvIdToPositions){
			DebugUtils.Assert(oldPositionsToNew.ContainsKey(kp.Value), "player position exists in the formation definition");
			int positionId = kp.Value;
			var newPositionId = oldPositionsToNew[positionId];
			// The result replaces playersInvIdToPositions directly.
			newInvIdsToPositions[kp.Key] = newPositionId;
		}
		deck.playersInvIdToPositions = newInvIdsToPositions;
        deck.deckStats = LocalBaseDeckStats(deck);
		return deck;
	}


    /// <summary>
    /// Send the deck to the server to calculate a new deck based on the converted attributes.
    /// The deck must already be assigned on the server and the deckId must be provided
    /// in the optimizeDeck object
    /// </summary>
    /// <param name="deckId">the id of the deck to optimize</param>
	public void AutoDeck(int deckId) {
		var optimizeDeck = new OptimizeDeckInDto();
		optimizeDeck.deckId = deckId;
		optimizeDeck.type = OptimizationType.CONVERTED_ATTRIBUTES;
        this.httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.auto_formation, optimizeDeck);
	}

    /// <summary>
    /// Always copies deck 1 and sends it to the server as a new deck. The position map and the
    /// bench list are sent by reference, not copied.
    /// </summary>
    public void CopyDeck() {
        DeckBaseInDto deckCopy = new DeckBaseInDto();
        Deck localDeck = GetLocalDeck(1);
        deckCopy.captainInvId = localDeck.captainInvId;
        deckCopy.formationId = localDeck.formationId;
        deckCopy.playersInvIdToPositions = localDeck.playersInvIdToPositions;
        deckCopy.substitutesByInvId = localDeck.substitutesByInvId;
        this.httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.add_deck, deckCopy);
    }

    /// <summary>
    /// Retrieves the formation View for the deck's playing formation
    /// </summary>
    /// <param name="deck">deck with the player positions in it</param>
    /// <returns>ConfigFormationDefinition View</returns>
	public ConfigFormationDefinition GetDeckFormationDefinition(Deck deck) {
		var db = ServerMasterData.GetDatabase();
        int formationId = deck.formationId; // 11 position formation ids start at 1
        DebugUtils.Assert(db.ConfigFormation.configFormationDefinition.Count >= formationId, "formation id must be less than total number of formations");
        DebugUtils.Assert(formationId > 0, "formation id must be at least 1");
        // formationId - 1 because index starts at 0
        return db.ConfigFormation.configFormationDefinition[formationId - 1];
	}

    /// <summary>
    /// Retrieves the formation position ids for the deck's current formation
    /// </summary>
    /// <param name="deck">deck with player positions set</param>
    /// <returns>list of 11 position ids</returns>
	public List<int> GetStartingPlayerPositionIds(Deck deck) {
		ConfigFormationDefinition formation = GetDeckFormationDefinition(deck);
		return new List<int>() {
		    formation.position1Id,
		    formation.position2Id,
		    formation.position3Id,
		    formation.position4Id,
		    formation.position5Id,
		    formation.position6Id,
		    formation.position7Id,
		    formation.position8Id,
		    formation.position9Id,
		    formation.position10Id,
		    formation.position11Id
		};
	}

    /// <summary>
    /// Retrieves the inventory ids of the positions for the deck's current formation
    /// </summary>
    /// <param name="deck">deck with player positions assigned</param>
    /// <returns>list of 11 inventory ids</returns>
	public List<int> GetStartingPlayerInventoryIds(Deck deck) {
        List<int> playerInventoryIds = new List<int>();
        // Every starting position must be filled, or the lookup throws KeyNotFoundException.
        Dictionary<int, int> playerPositionIdsById = SingletonMono<DeckProxy>.instance.ConvertPlayerPositionIdToInvIds(deck);
        List<int> startingPositions = GetStartingPlayerPositionIds(deck);
        for(int i=0, size=startingPositions.Count; i < size; i++)
        {
            int positionId = startingPositions[i];
            int playerInventoryId = playerPositionIdsById[positionId];
            playerInventoryIds.Add(playerInventoryId);
        }
        return playerInventoryIds;
	}

	public string GetDeckName(Deck deck){
		return "Deck " + deck.deckId;
	}

	/// <summary>
	/// The bonus is floored before it is added. Example: base 75 at 10% gives 75 + floor(7.5) = 82.
	/// </summary>
	public int StatBonusNumber(int baseValue, float bonusPercent){
		return baseValue + (int) Mathf.Floor(baseValue * bonusPercent / 100.0f);
	}

	/// <summary>
	/// Every bonus effect must contain the parameter, or the indexer throws.
	/// </summary>
	private int TotalBonusEffect(Deck deck, ConfigPlayerPrimaryParameter parameter){
		var enumerator = deck.playerBonusEffectsByInvId.GetEnumerator();
		int result = 0;
		while (enumerator.MoveNext()){
			result += enumerator.Current.Value.parameters[parameter];
		}
		return result;
	}

	/// <summary>
	/// Removes all players' bonus effects from each deck stat. Example: Power 520 with bonuses of
	/// 12 and 8 gives 500.
	/// </summary>
	public PlayerStats DeckStatsWithoutTacticBonus(Deck deck){
		PlayerStats result = new PlayerStats();
		result.parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();

		var enumerator = deck.deckStats.parameters.GetEnumerator();
		while (enumerator.MoveNext()){
			ConfigPlayerPrimaryParameter parameter = enumerator.Current.Key;
			int value = deck.deckStats.parameters[parameter];
			result.parameters[parameter] = value - TotalBonusEffect(deck, parameter);
		}
		return result;
	}

	/// <summary>
	/// Adds up all five primary parameters over every player in the deck, bench players included,
	/// who are given position -1. Sums and sub-parameters are left unset.
	/// </summary>
	public PlayerStats LocalBaseDeckStats(Deck deck){
		int power = 0;
		int technique = 0;
		int speed = 0;
		int defense = 0;
		int goalkeeping = 0;

		PlayerProxy playerProxy = SingletonMono<PlayerProxy>.instance;
		foreach (var pair in AllLocalPlayersInDeckAndPosition(deck)){
			Player player = pair.Key;
			PlayerStats playerStats = playerProxy.GetPlayerStatsInPosition(player, pair.Value);
			power += playerStats.parameters[ConfigPlayerPrimaryParameter.Power];
			technique += playerStats.parameters[ConfigPlayerPrimaryParameter.Technique];
			speed += playerStats.parameters[ConfigPlayerPrimaryParameter.Speed];
			defense += playerStats.parameters[ConfigPlayerPrimaryParameter.Defense];
			goalkeeping += playerStats.parameters[ConfigPlayerPrimaryParameter.Goalkeeping];
		}
        PlayerStats playerParameters = new PlayerStats();
		playerParameters.parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();
		playerParameters.parameters[ConfigPlayerPrimaryParameter.Power] = power;
		playerParameters.parameters[ConfigPlayerPrimaryParameter.Technique] = technique;
		playerParameters.parameters[ConfigPlayerPrimaryParameter.Speed] = speed;
		playerParameters.parameters[ConfigPlayerPrimaryParameter.Defense] = defense;
		playerParameters.parameters[ConfigPlayerPrimaryParameter.Goalkeeping] = goalkeeping;
		return playerParameters;
	}

	public string GetDeckTacticsText(ConfigTactic tactic){
		switch(tactic){
        case ConfigTactic.POWER:
        case ConfigTactic.TECHNIQUE:
        case ConfigTactic.SPEED:
        case ConfigTactic.BALANCED:
            return SingletonMono<LocalizationProxy>.instance.GetKey("MatchAdvertise.Style." + tactic.ToString());
			default:
				DebugUtils.LogWarning("No tactic string found for " + tactic.ToString());
				return tactic.ToString();
		}
	}

    public void ChangeDeckPreview(List<DeckChangeInDto> deckChangeInDtoList, int deckId){
		var enumerator = deckChangeInDtoList.GetEnumerator();
		DeckChangeInDto changeForDeckId = null;
		while (enumerator.MoveNext()){
			if (enumerator.Current.deckId == deckId){
				changeForDeckId = enumerator.Current;
				break;
			}
		}
		Torravan.DebugUtils.Assert(changeForDeckId != null, "no deck dto found for deck id " + deckId);
		// Stored here so that FinishPreview can choose the matching deck from the server's reply.
		previewDeckId = deckId;
		httpSendRequest.Send<ViewOnlySingleFoxUserOutDto>(HttpCommand.change_formation_preview, changeForDeckId);
    }
	/// <summary>
	/// Keeps the previewed deck from the server's reply. It runs before the registered callback, so
	/// PreviewDeck is already up to date when that callback runs.
	/// </summary>
	private void FinishPreview(ViewOnlySingleFoxUserOutDto viewOnlySingleFoxUserOutDto){
		var enumerator = viewOnlySingleFoxUserOutDto.foxUser.players.decks.GetEnumerator();
		while (enumerator.MoveNext()){
			if (enumerator.Current.Key == previewDeckId){
				previewDeck = enumerator.Current.Value;
				return;
			}			
		}
		DebugUtils.Assert(false, "No deck for " + previewDeckId + " returned from preview");
	}


    public void ChangeDeck(DeckChangeInDto deckChangeInDto) {
        httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.change_formation, deckChangeInDto);
    }

	/// <summary>
	/// Adds each parameter across all players' bonus effects. A parameter that appears in no effect
	/// is left out.
	/// </summary>
	public Dictionary<ConfigPlayerPrimaryParameter, int> GetBonusEffectsForDeck(Deck deck){
		Dictionary<ConfigPlayerPrimaryParameter, int> result = new Dictionary<ConfigPlayerPrimaryParameter, int>();
		var bonusEffects = deck.playerBonusEffectsByInvId;
		var bonusEffectsEnumerator = bonusEffects.GetEnumerator();
		while(bonusEffectsEnumerator.MoveNext()){
			var bonusEffect = bonusEffectsEnumerator.Current;
			var paramsEnumerator = bonusEffect.Value.parameters.GetEnumerator();
			while (paramsEnumerator.MoveNext()){
				var pair = paramsEnumerator.Current;
				if (!result.ContainsKey(pair.Key)){
					result[pair.Key] = pair.Value;
				} else {
					result[pair.Key] += pair.Value;
				}
			}
		}
		return result;
	}

    /// <summary>
    /// Invokes onSuccess from the gameObject that holds this proxy
    /// </summary>
    /// <param name="param">dto that was returned from the server or null if no return type required</param>
	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log("DeckProxy:OnHttpSuccess");

        // lastCommand identifies which request this reply belongs to, so the preview is only
        // picked up for change_formation_preview.
        if (httpSendRequest.lastCommand == HttpCommand.change_formation_preview){
            FinishPreview(param as ViewOnlySingleFoxUserOutDto);
        }

        // invoke the registered callback - doing it this way rather than create
        // and broadcast a message means we can be sure that only the object
        // that has made the request will receive a callback rather than
        // every object that is listening to on success messages
        if (this.requestCompleted != null)
		{
			this.requestCompleted(httpSendRequest.lastCommand, param);
		}
	}


    /// <summary>
    /// Invokes onFail from the gameObject that holds this proxy
    /// </summary>
    /// <param name="param">dto that was returned from the server or null if none returned</param>
	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.LogError("DeckProxy:OnHttpFailed");
		if (this.requestFailed != null)
		{
			this.requestFailed(param);
		}
	}

	/// <summary>
	/// Retrieves a list of player inv ids from the provided deck
	/// </summary>
	/// <param name="deck">deck to extract player ids from</param>
	/// <returns>list of inventory ids</returns>
	public List<int> GetPlayerInvIdsFromDeck(Deck deck)
	{
        List<int> playerIds = new List<int>();

		// super defensive code. we shouldn't need to check these
		if (deck != null)
		{
			if (deck.playersInvIdToPositions != null)
			{
				foreach (KeyValuePair<int, int> pair in deck.playersInvIdToPositions)
				{
					playerIds.Add(pair.Key);
				}
			}

			if (deck.substitutesByInvId != null)
			{
				for (int i=0, size=deck.substitutesByInvId.Count; i < size; i++)
				{
                    playerIds.Add(deck.substitutesByInvId[i]); 
				}
			}
		}

        return playerIds;
	}

    public List<Player> GetSubstitutesPlayers(Deck deck){
        List<Player> players = new List<Player>();
        if (deck.substitutesByInvId != null){
            for (int i = 0, count = deck.substitutesByInvId.Count; i < count; i++){
                int invId = deck.substitutesByInvId[i];
                Player player = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(invId);
                players.Add(player);
            }
        }
        return players;
    }

    /// <summary>
    /// Retrieves the potential team rating for the supplied deck. The deck must have its current 
    /// stats populated within it (Normally populated when we call GetDeck which will be
    /// the case when we are viewing a team )
    /// </summary>
    /// <param name="deck">deck to calculate rating for (must have the deckStats object populated)</param>
    /// <returns>team rating</returns>
    public int GetDeckPotentialRating(Deck deck)
    {
		var db = ServerMasterData.GetDatabase();
		float coefficient = db.ConfigGame.configClientParams.teamRatingCoefficient;

		DebugUtils.Assert(deck != null, "deck is null");
        DebugUtils.Assert(deck.deckStats.parameters != null, "deck.deckStats.parameters is null");
        DebugUtils.Assert(coefficient > 0.0f, "teamRatingCoefficient must be greater than 0 for potential rating to work");

        Dictionary<ConfigPlayerPrimaryParameter, int> deckStats = deck.deckStats.parameters;
        int power = deckStats[ConfigPlayerPrimaryParameter.Power];
        int technique = deckStats[ConfigPlayerPrimaryParameter.Technique];
        int speed = deckStats[ConfigPlayerPrimaryParameter.Speed];
        int defense = deckStats[ConfigPlayerPrimaryParameter.Defense];
        int goalkeeping = deckStats[ConfigPlayerPrimaryParameter.Goalkeeping];
        int totalSumValue = power + technique + speed + defense + goalkeeping;

        // Rating is the sum of the five primary stats divided by the coefficient, rounded to the
        // nearest integer. Example: total 1000 with coefficient 4.0 gives 250. The coefficient
        // must be positive.
        int teamRating = Mathf.RoundToInt(totalSumValue / coefficient);
        return teamRating;
    }
    
    /// <summary>
    /// Change from PlayerInvId --> PositionId to PositionId --> PlayerInvId 
    /// </summary>
    /// <param name="deck">current deck with player inventory ids assigned</param>    
    /// <returns>list of position ids </returns>
    public Dictionary<int, int> ConvertPlayerPositionIdToInvIds(Deck deck)
    {
        // Add throws if two players share the same position id.
        Dictionary<int, int> invIdsById = new Dictionary<int, int>();

        foreach (KeyValuePair<int, int> pair in deck.playersInvIdToPositions)
        {
            invIdsById.Add(pair.Value, pair.Key);
        }

        return invIdsById;
    }

    public int GetInventoryIdByPositionId(Deck deck, int positionId)
    {
        foreach (KeyValuePair<int, int> pair in deck.playersInvIdToPositions)
        {
            if (pair.Value == positionId)
            {
                return pair.Key;
            }
        }
        // -1 means no player holds this position.
        return -1;
    }
    
}
