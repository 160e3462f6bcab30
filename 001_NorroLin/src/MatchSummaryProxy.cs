using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using Torravan;
using NorroLin;
using NorroLin.MatchSummary;

/// <summary>
/// Substitutions during a match: the changes being made on the substitution screen, the ones
/// saved to send before the next summary, and the ones already applied in this match.
/// </summary>
public class MatchSummaryProxy : BaseProxy<MatchSummaryProxy>
{
	/// <summary>
	/// Substitutions allowed in a match until the server says otherwise.
	/// </summary>
	private const int MAX_SUBSTITUTIONS = 3;

	private int remainingSubs = MAX_SUBSTITUTIONS;

	/// <summary>
	/// All substitutions applied in this match, in to out (inventory ids); null outside a match.
	/// </summary>
	private Dictionary<int, int> allSubstitutedPlayers;
	private Dictionary<int, int> lastSubstitutedPlayers = new Dictionary<int, int>();
	private Dictionary<int, int> oldPositionsToNewPositions = new Dictionary<int, int>();

	/// <summary>
	/// The lineup of the match after the applied substitutions.
	/// </summary>
	private Dictionary<int, Deck> currentMatchDecks;

	/// <summary>
	/// The chosen deck as the match began. From the first substitution's answer to the end answer
	/// the chosen deck is the match's lineup (currentMatchDecks), which the match reads.
	/// </summary>
	private Deck chosenDeckBeforeSubs;

	// Being edited on the substitution screen.
	private Dictionary<int, Deck> pendingDecks;
	private HashSet<int> onField = new HashSet<int>();
	private List<int> newcomers = new List<int>();
	private List<int> leavers = new List<int>();
	private PlayerChangeData pendingPlayerChangeData = new PlayerChangeData();

	// Saved by the screen's next button, sent before the next summary.
	private DeckChangeInDto savedDeckChange;
	private Deck savedDeck;
	private Dictionary<int, int> savedPairs;

	public bool IsFormationChanged { get; private set; }

	public Dictionary<int, int> AllSubstitutedPlayers
	{
		get { return allSubstitutedPlayers; }
	}

	/// <summary>
	/// The substitutions saved for the next send, in to out, for the summary to swap and show.
	/// </summary>
	public Dictionary<int, int> LastSubstitutedPlayers
	{
		get { return lastSubstitutedPlayers; }
	}

	/// <summary>
	/// Position changes of the players that stayed on the pitch, old position to new one.
	/// </summary>
	public Dictionary<int, int> OldPositionsToNewPositions
	{
		get { return oldPositionsToNewPositions; }
	}

	public PlayerChangeData PendingPlayerChangeData
	{
		get { return pendingPlayerChangeData; }
	}

	public static MatchSummaryProxy Create(GameObject go)
	{
		MatchSummaryProxy proxy = go.AddComponent<MatchSummaryProxy>();
		proxy.InitProxy();
		return proxy;
	}

	protected override void InitProxy()
	{
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
	}

	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}

	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log("MatchSummaryProxy:OnHttpSuccess");
		SubstitutePlayersOutDto dto = param as SubstitutePlayersOutDto;
		if (dto != null)
		{
			remainingSubs = dto.remainingSubs;
			lastSubstitutedPlayers = savedPairs ?? new Dictionary<int, int>();
			if (allSubstitutedPlayers == null)
			{
				allSubstitutedPlayers = new Dictionary<int, int>();
			}
			foreach (var pair in lastSubstitutedPlayers)
			{
				allSubstitutedPlayers[pair.Key] = pair.Value;
			}
			if (savedDeck != null)
			{
				currentMatchDecks = SingletonMono<DeckProxy>.instance.CloneDecks(new Dictionary<int, Deck> { { savedDeck.deckId, savedDeck } });
				if (chosenDeckBeforeSubs == null)
				{
					chosenDeckBeforeSubs = SingletonMono<MatchProxy>.instance.GetChosenDeck();
				}
				SingletonMono<MatchProxy>.instance.SetChosenDeck(currentMatchDecks[savedDeck.deckId]);
			}
			savedDeckChange = null;
			savedDeck = null;
			savedPairs = null;
			ResetPendingSubs();
		}
		if (requestCompleted != null)
		{
			requestCompleted(httpSendRequest.lastCommand, param);
		}
	}

	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.Log("MatchSummaryProxy:OnHttpFailed");
		if (requestFailed != null)
		{
			requestFailed(param);
		}
	}

	/// <summary>
	/// Starts the substitutions of a new match.
	/// </summary>
	public void BeginSubstututions()
	{
		remainingSubs = MAX_SUBSTITUTIONS;
		allSubstitutedPlayers = new Dictionary<int, int>();
		lastSubstitutedPlayers = new Dictionary<int, int>();
		oldPositionsToNewPositions = new Dictionary<int, int>();
		currentMatchDecks = null;
		chosenDeckBeforeSubs = null;
		savedDeckChange = null;
		savedDeck = null;
		savedPairs = null;
		IsFormationChanged = false;
		ResetPendingSubs();
	}

	/// <summary>
	/// Prepares the decks the substitution screen edits, from the lineup of the match so far.
	/// </summary>
	public void CreateSubstututionsIfNotSet()
	{
		if (pendingDecks != null)
		{
			return;
		}
		DeckProxy deckProxy = SingletonMono<DeckProxy>.instance;
		Dictionary<int, Deck> source = currentMatchDecks ?? deckProxy.GetChosenLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId);
		pendingDecks = deckProxy.CloneDecks(source);
		onField = new HashSet<int>();
		foreach (Deck deck in pendingDecks.Values)
		{
			if (deck != null && deck.playersInvIdToPositions != null)
			{
				onField.UnionWith(deck.playersInvIdToPositions.Keys);
			}
		}
		newcomers = new List<int>();
		leavers = new List<int>();
		pendingPlayerChangeData = new PlayerChangeData();
	}

	public Dictionary<int, Deck> GetPendingDeckChanges()
	{
		CreateSubstututionsIfNotSet();
		return pendingDecks;
	}

	/// <summary>
	/// Drops the changes of the substitution screen that were not saved.
	/// </summary>
	public void ResetPendingSubs()
	{
		pendingDecks = null;
		onField = new HashSet<int>();
		newcomers = new List<int>();
		leavers = new List<int>();
		pendingPlayerChangeData = new PlayerChangeData();
	}

	/// <summary>
	/// Records one swap of the screen: playerIn goes on, playerOut goes off. A swap of two players
	/// already on the pitch only changes positions.
	/// </summary>
	public PlayerChangeData UpdateSubstitutions(Player playerIn, Player playerOut)
	{
		CreateSubstututionsIfNotSet();
		int inId = playerIn.inventoryId;
		int outId = playerOut.inventoryId;
		if (onField.Contains(outId) && !onField.Contains(inId))
		{
			onField.Remove(outId);
			onField.Add(inId);
			if (newcomers.Contains(outId)) newcomers.Remove(outId); else leavers.Add(outId);
			if (leavers.Contains(inId)) leavers.Remove(inId); else newcomers.Add(inId);
		}
		pendingPlayerChangeData = new PlayerChangeData();
		pendingPlayerChangeData.InPlayerInventoryIds.AddRange(newcomers);
		pendingPlayerChangeData.OutPlayerInventoryIds.AddRange(leavers);
		return pendingPlayerChangeData;
	}

	public int GetRemainingSubstitutions()
	{
		return Mathf.Max(0, remainingSubs - newcomers.Count);
	}

	public bool IsSubsAvailable()
	{
		return GetRemainingSubstitutions() > 0;
	}

	/// <summary>
	/// True for a player coming on in the changes being made.
	/// </summary>
	public bool IsPlayerAdded(int inventoryId)
	{
		return newcomers.Contains(inventoryId);
	}

	/// <summary>
	/// True for a player of a substitution already applied in this match, on or off.
	/// </summary>
	public bool IsPlayerSubbed(int inventoryId)
	{
		return allSubstitutedPlayers != null && (allSubstitutedPlayers.ContainsKey(inventoryId) || allSubstitutedPlayers.ContainsValue(inventoryId));
	}

	/// <summary>
	/// Saves the screen's changes, to be sent before the next summary.
	/// </summary>
	public void SavePendingSubs(DeckChangeInDto deckChange, Deck deck)
	{
		savedDeckChange = deckChange;
		savedDeck = deck;
		savedPairs = new Dictionary<int, int>();
		for (int i = 0; i < leavers.Count && i < newcomers.Count; i++)
		{
			savedPairs[newcomers[i]] = leavers[i];
		}
		lastSubstitutedPlayers = savedPairs;

		DeckProxy deckProxy = SingletonMono<DeckProxy>.instance;
		Deck before = (currentMatchDecks != null && deck != null && currentMatchDecks.ContainsKey(deck.deckId))
			? currentMatchDecks[deck.deckId]
			: deckProxy.GetLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId);
		oldPositionsToNewPositions = new Dictionary<int, int>();
		if (before != null && before.playersInvIdToPositions != null && deck != null && deck.playersInvIdToPositions != null)
		{
			foreach (var pair in before.playersInvIdToPositions)
			{
				int newPosition;
				if (deck.playersInvIdToPositions.TryGetValue(pair.Key, out newPosition))
				{
					oldPositionsToNewPositions[pair.Value] = newPosition;
				}
			}
			if (deckChange != null && deckChange.formationId != before.formationId)
			{
				IsFormationChanged = true;
			}
		}
	}

	public bool IsDeckChanged()
	{
		return savedDeckChange != null;
	}

	/// <summary>
	/// Sends the saved changes, applied from the given scenario on.
	/// </summary>
	public void SendSubsToServer(int scenarioId)
	{
		SubstitutePlayersInDto request = new SubstitutePlayersInDto();
		request.scenarioId = scenarioId;
		if (savedDeckChange != null)
		{
			request.captainInvId = savedDeckChange.captainInvId;
			request.formationId = savedDeckChange.formationId;
			request.playersInvIdToPositions = savedDeckChange.playersInvIdToPositions;
			request.substitutesByInvId = savedDeckChange.substitutesByInvId;
		}
		httpSendRequest.Send<SubstitutePlayersOutDto>(HttpCommand.substitute_players, request);
	}

	public void ResetLastSubstitutedPlayers()
	{
		lastSubstitutedPlayers = new Dictionary<int, int>();
	}

	/// <summary>
	/// Writes the substitutions of the finished match into the chosen local deck, the one the
	/// match began with.
	/// </summary>
	public void ReplaceDeckSubstitutePlayers()
	{
		if (allSubstitutedPlayers == null)
		{
			return;
		}
		if (chosenDeckBeforeSubs != null)
		{
			SingletonMono<MatchProxy>.instance.SetChosenDeck(chosenDeckBeforeSubs);
			chosenDeckBeforeSubs = null;
		}
		SingletonMono<DeckProxy>.instance.SubstituteUserDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId, allSubstitutedPlayers);
		allSubstitutedPlayers = null;
	}

	public void ReplaceOpponentDeckSubstitutePlayers(List<OpponentSub> opponentSubs)
	{
		Deck deck = SingletonMono<MatchProxy>.instance.GetOpponentDeck();
		if (deck == null || opponentSubs == null)
		{
			return;
		}
		SingletonMono<DeckProxy>.instance.SubstituteOpponentDeck(deck, opponentSubs);
	}

	/// <summary>
	/// Stamina left of a player in the running match summary; full when none runs.
	/// </summary>
	public static int GetRemainingStamina(MatchDef.TeamSide side, int inventoryId)
	{
		MatchSummaryManager manager = SingletonMono<MatchSummaryManager>.instance;
		if (manager == null)
		{
			return 100;
		}
		return manager.GetPlayerStamina(side, inventoryId);
	}
}
