/*
 * Keeps the client-side state for one match from its start request to its end request: the
 * selected match type, the chosen deck, the opponent data for each type, and the league quest
 * status that official matches read. Callers set matchType and the matching opponent or id fields,
 * then call StartMatch, which snapshots the user and sends the start request for that type, and
 * later call one of the End methods with the score and a callback. Every request goes through the
 * single httpSendRequest built in InitProxy. Its responses reach OnHttpSuccess, which files them
 * by exact type into StartMatchOutDto or EndMatchOutDto and then calls requestCompleted if one is
 * set. The chosen deck id, special stage id and PvP league id persist in PlayerPrefs, and the play
 * speed index persists through UserData.
 */
using System.Collections.Generic;
using FOX3api;
using UnityEngine;
using Torravan;
using System.Linq;
using NorroLin;

public class MatchProxy : BaseProxy<MatchProxy>
{
    /// <summary>
    /// Multipliers chosen through MatchPlaySpeedIndex. Valid indices are 0 to 2, and both the
    /// getter and the setter clamp into that range.
    /// </summary>
    public static readonly float[] MatchPlaySpeeds = new float[] { 1f, 2f, 4f };
    /// <summary>
    /// PlayerPrefs key for the last special stage id, written by SetSpecialMatchStageId and read
    /// back by Reset.
    /// </summary>
    private const string SPECIA_MATCH_STAGE_ID = "SpecialMatchStageID";
    /// <summary>
    /// PlayerPrefs key for the PvP league id, written by SetPvpMatchLeagueId and read back by
    /// Reset.
    /// </summary>
    private const string PVP_MATCH_LEAGUE_ID = "PvpMatchLeagueID";
    /// <summary>
    /// PlayerPrefs key behind ChosenDeckId. The value survives restarts and is shared by every
    /// match type.
    /// </summary>
    private const string CHOSEN_DECK_ID_KEY = "MatchProxy.CHOSEN_DECK_ID";

    #region Public Variables
    /// <summary>
    /// Chooses the opponent source, start command and end command in the switch statements below.
    /// GetCurrentMatchTypeName has header text only for QuestLeague and Exhibition.
    /// </summary>
    public enum MatchTypes
    {
        QuestLeague,
        Exhibition,
        Friendly,
        Special,
        Pvp,
        Divergence
    }

    /// <summary>
    /// Clone of the chosen local decks, taken by SaveCurrentUserData just before each start request
    /// is sent.
    /// </summary>
    private Dictionary<int, Deck> startMatchCopy;
    public Dictionary<int, Deck> StartMatchCopy
    {
        get { return startMatchCopy; }
        set { startMatchCopy = value; }
    }

    private Dictionary<int, Deck> endMatchCopy;
    public Dictionary<int, Deck> EndMatchCopy
    {
        get
        {
            // Until a copy is assigned, the getter falls back to the live chosen local deck.
            // Readers therefore get current decks instead of null, but they are not a snapshot.
            if (endMatchCopy != null)
            {
                return endMatchCopy;
            }
            return SingletonMono<DeckProxy>.instance.GetChosenLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId);
        }
        set { endMatchCopy = value; }
    }

    public int ChosenDeckId
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so both "never set" and a stored 0
            // become deck 1. For example, a fresh install yields 1, and after the setter stores 3
            // the getter yields 3.
            int chosenDeckId = PlayerPrefs.GetInt(CHOSEN_DECK_ID_KEY);
            if (chosenDeckId == 0)
                chosenDeckId = 1;
            return chosenDeckId;
        }
        set
        {
            PlayerPrefs.SetInt(CHOSEN_DECK_ID_KEY, value);
        }
    }

    /// <summary>
    /// Read by every per-type switch in this class. Set it before StartMatch, before the opponent
    /// lookups and before the End calls, because each of them branches on it.
    /// </summary>
    private MatchTypes _matchType;
    public MatchTypes matchType
    {
        get { return _matchType; }
        set { _matchType = value; }
    }

    /// <summary>
    /// Restored from PlayerPrefs by Reset. SetSpecialMatchStageId sets it together with
    /// specialMatchOpponent and matchType.
    /// </summary>
    public int specialMatchStageId;// use json id
    /// <summary>
    /// Opponent for Special matches. The Special branches of GetOpponentPlayersByInvId and
    /// GetOpponentDecks dereference it directly, so it must be set before those calls.
    /// </summary>
    public PublicUser specialMatchOpponent;

    /// <summary>
    /// League id sent in both the PvP start and end requests. It is the only match identifier those
    /// requests carry.
    /// </summary>
    public int pvpMatchLeagueId;

    /// <summary>
    /// Official league match currently picked. Its opponent feeds every QuestLeague branch, and
    /// ResumeOfficialDivisionMatch fills it from the sorted match list.
    /// </summary>
    private DivisionOfficialMatch _selectQuestLeagueMatch;
    public DivisionOfficialMatch selectQuestLeagueMatch
    {
        get { return _selectQuestLeagueMatch; }
        set { _selectQuestLeagueMatch = value; }
    }

    /// <summary>
    /// Opponent for exhibition matches. Unlike the other modes, the lookups check it for null
    /// before reading its players.
    /// </summary>
    public PublicUser exhibitionOpponent;
    /// <summary>
    /// The match, story and turn ids below are copied into the exhibition start request. Match and
    /// story ids are also copied into the exhibition end request.
    /// </summary>
    public int exhibitionMatchId;
    public int exhibitionStoryId;
    public int exhibitionTurnNo;

    /// <summary>
    /// Event id sent in the divergence start and end requests. divergenceOpponent supplies that
    /// mode's opponent data.
    /// </summary>
    public int divergenceEventId;
    public PublicUser divergenceOpponent;

    public int MatchPlaySpeedIndex
    {
        get
        {
            // The getter clamps without rewriting the stored value. For example, stored -1 reads
            // as 0, stored 5 reads as 2 and stored 1 reads as 1.
            int index = SingletonMono<UserData>.instance.matchPlaySpeedIndex;
            if (index < 0)
            {
                return 0;
            }
            if (MatchPlaySpeeds.Length <= index)
            {
                return MatchPlaySpeeds.Length - 1;
            }
            return index;
        }
        set
        {
            // Clamps the same way as the getter before storing, so an out-of-range request
            // persists as the nearest valid index. For example, setting 7 stores 2.
            int newIndex = value;
            if (newIndex < 0)
            {
                newIndex = 0;
            }
            else if (MatchPlaySpeeds.Length <= newIndex)
            {
                newIndex = MatchPlaySpeeds.Length - 1;
            }
            SingletonMono<UserData>.instance.matchPlaySpeedIndex = newIndex;

            // save
            SingletonMono<UserData>.instance.Save(false);
        }
    }

    private FOX3api.StartMatchOutDto startMatchOutDto;
    public FOX3api.StartMatchOutDto StartMatchOutDto
    {
        get { return startMatchOutDto; }
        set
        {
            // Assigning the start response also applies its stadium and lighting to MatchWork
            // through SetStadiumSetting. OnHttpSuccess relies on this side effect for every kind
            // of start response.
            startMatchOutDto = value;
            SetStadiumSetting(startMatchOutDto);
        }
    }

    /// <summary>
    /// Last end-of-match response of any end type, kept as BaseDto. LastUpgradedKadaiList and
    /// LastDroppedKadaiList cast it back to the type they need.
    /// </summary>
    private BaseDto endMatchOutDto;

    public BaseDto EndMatchOutDto
    {
        get { return endMatchOutDto; }
        set { endMatchOutDto = value; }
    }

    /// <summary>
    /// Request body of the most recent quest status request, rebuilt on every RequestQuestStatus
    /// call.
    /// </summary>
    public GetQuestStatusInDto getQuestStatusInDto;

    private GetQuestStatusOutDto _getQuestStatusOutDto;
    public GetQuestStatusOutDto getQuestStatusOutDto
    {
        get { return _getQuestStatusOutDto; }
        set
        {
            // Every assignment re-sorts officialMatches in place by config id, so index lookups
            // and ResumeOfficialDivisionMatch always see ascending id order.
            _getQuestStatusOutDto = value;

            // リストをソート
            PostProcGetQuestStatus();
        }
    }

    public ConfigChallengeStory selectedChallengeStory;

    /// <summary>
    /// Holds the status object that was current when a QuestLeague end response arrived, so it can
    /// be compared with a later refresh. OnHttpFailed nulls it on any failed request.
    /// </summary>
    public GetQuestStatusOutDto PrevGetQuestStatusOutDto;
    /// <summary>
    /// These two flags guard RequestQuestStatusIfNoneAvailable. A successful status response sets
    /// completed and clears requesting, while StartMatch, ResumeOfficialDivisionMatch's callback
    /// and any failure clear both so the next call fetches again.
    /// </summary>
    public bool completedQuestStatus;
    public bool isRequestQuestStatus;
    public bool isVisibledKadaiStatusAnimation;

    private DialogOk dialog;

    /// <summary>
    /// EndOfficialDivisionMatch resets this to None before sending its request.
    /// </summary>
    public GradeResultMode GradeResult;

    public enum GradeResultMode
    {
        None,
        Normal,
        Stay,
        Up,
        Down,
        UpLeague,
        DownLeague,
    }

    #endregion

    /// <summary>
    /// Mapped onto the Match.resume flag of each end request. ResumeOfficialDivisionMatch sends ON,
    /// and the other callers default to OFF.
    /// </summary>
    public enum ResumeMode
    {
        OFF = 0,
        ON = 1
    }

    #region Proxy Functions
    public static MatchProxy Create(GameObject go)
    {
        // The component is added first, and InitProxy then builds the request sender, so the proxy
        // can send as soon as Create returns.
        MatchProxy proxy = go.AddComponent<MatchProxy>();
        proxy.InitProxy();
        return proxy;
    }

    protected override void InitProxy()
    {
        // One sender is built with the spinner hidden. Every request this proxy makes therefore
        // reports to OnHttpSuccess or OnHttpFailed.
        HttpSendRequest.Options op = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);

        httpSendRequest = HttpSendRequest.Create(getHttpGameObject(),
            new HttpSendRequest.SuccessCallback(this.OnHttpSuccess),
#pragma warning disable 612, 618
            new HttpSendRequest.FailedCallback(OnHttpFailed),
            op);
#pragma warning restore 612, 618

        // Reset runs last, after the sender exists, to clear the status flags and reload the
        // persisted ids.
        Reset();
    }

    /// <summary>
    /// Clears both status flags so the next RequestQuestStatusIfNoneAvailable will fetch. It
    /// reloads the special and PvP ids from PlayerPrefs, which give 0 if never saved.
    /// </summary>
    public void Reset()
    {
        completedQuestStatus = false;
        isRequestQuestStatus = false;
        specialMatchStageId = PlayerPrefs.GetInt(SPECIA_MATCH_STAGE_ID);
        pvpMatchLeagueId = PlayerPrefs.GetInt(PVP_MATCH_LEAGUE_ID);
    }

    public void RequestQuestStatusIfNoneAvailable()
    {
        // Sends only when no result is held and none is in flight, so repeated calls leave at most
        // one request outstanding.
        if (!completedQuestStatus && !isRequestQuestStatus)
        {
            isRequestQuestStatus = true;
            // The callback is registered before sending, so that the response is stored into
            // getQuestStatusOutDto by RequestCompletedForGetQuestStatus.
            SetCompleteGetQuestStatusCallback();
            RequestQuestStatus();
        }
    }

    /// <summary>
    /// Always asks with deck 1, whatever ChosenDeckId is. OnHttpSuccess does not store status
    /// responses itself, so a direct call stores the result only if
    /// RequestCompletedForGetQuestStatus is the registered callback.
    /// </summary>
    public void RequestQuestStatus()
    {
        getQuestStatusInDto = new GetQuestStatusInDto();
        getQuestStatusInDto.deckId = 1;

        // マークを表示
        SingletonMono<CommMarkPanel>.instance.SetDisp(true);

        httpSendRequest.Send<GetQuestStatusOutDto>(HttpCommand.get_quest_status, getQuestStatusInDto);
    }

    public int GetOpponentDivisionId()
    {
        // The opponent's division is taken to be the player's own current division, including the
        // tutorial override.
        return GetCurrentDivisionId();
    }

    /// <summary>
    /// During the tutorial the server status is ignored. Steps after TEAM_DECK_CONFIRM use division 2,
    /// because the tutorial opponent exists only there; earlier steps use division 1.
    /// </summary>
    public int GetCurrentDivisionId(GetQuestStatusOutDto dto)
    {
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
            if(SingletonMono<TutorialProxy>.instance.CurrentStep > TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONFIRM)
            {
                // DIV2じゃないとチュートリアルの対戦相手は出せない
                return 2;
            }
            else
            {
                return 1;
            }
        }

        // This check is reached only after the tutorial, so during the tutorial a null dto still
        // yields 1 or 2 without a warning.
        if (dto == null)
        {
            DebugUtils.LogWarning("getQuestStatusOutDto is null, setting 1 to current division id");
            return 1;
        }
        return dto.currentDivisionId;
    }
    public int GetCurrentDivisionId()
    {
        return GetCurrentDivisionId(getQuestStatusOutDto);
    }
    /// <summary>
    /// Unlike GetCurrentDivisionId, this has no tutorial override and reads the stored status
    /// directly, falling back to 1.
    /// </summary>
    public int GetCurrentLeagueDivisionId()
    {
        if (getQuestStatusOutDto == null)
        {
            DebugUtils.LogWarning("getQuestStatusOutDto is null, setting 1 to current league division id");
            return 1;
        }
        return getQuestStatusOutDto.currentLeagueDivisionId;
    }
    public string GetOpponentClubName()
    {
        // Requires GetSelectOpponent to return a non-null user for the current matchType.
        return GetSelectOpponent().name;
    }

    public int GetCurrentOfficalMatchId()
    {
        // Returns 0 when no status is loaded. Passing that 0 to GetOfficalMatchIndexFromId then
        // falls back to index 0 unless some match has config id 0.
        if (getQuestStatusOutDto == null)
        {
            return 0;
        }
        return getQuestStatusOutDto.currentOfficialMatchId;
    }

    public string GetCurrentMatchTypeName()
    {
        switch (matchType)
        {
            case MatchTypes.QuestLeague:
                return SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.Header");
            case MatchTypes.Exhibition:
                return SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.CategorySelect.Header");
        }
        // Other match types get null, so callers must handle a missing header.
        return null;
    }

    public DivisionOfficialMatch GetOfficalMatchFromId(int id)
    {
        if (getQuestStatusOutDto == null)
        {
            return null;
        }
        if (getQuestStatusOutDto.officialMatches == null)
        {
            return null;
        }
        // An unknown id maps to index 0, so this returns the first match rather than null. An
        // empty list makes the index-0 lookup throw ArgumentOutOfRangeException, so check
        // GetOfficalMatchNum first.
        int index = GetOfficalMatchIndexFromId(id);
        return getQuestStatusOutDto.officialMatches[index];
    }

    public int GetOfficalMatchNum()
    {
        if (getQuestStatusOutDto == null)
        {
            return 0;
        }
        if (getQuestStatusOutDto.officialMatches == null)
        {
            return 0;
        }

        return getQuestStatusOutDto.officialMatches.Count;
    }

    public List<DivisionOfficialMatch> GetOfficalMatchList()
    {
        if (getQuestStatusOutDto == null)
        {
            return null;
        }
        if (getQuestStatusOutDto.officialMatches == null)
        {
            return null;
        }
        return getQuestStatusOutDto.officialMatches;
    }

    /// <summary>
    /// Linear scan over the sorted list. Not found, no status and a null list all return 0, which
    /// cannot be told apart from a real match at index 0. For example, with ids [101, 102, 103], id
    /// 102 gives 1 and id 999 gives 0.
    /// </summary>
    public int GetOfficalMatchIndexFromId(int id)
    {
        if (getQuestStatusOutDto == null)
        {
            return 0;
        }
        if (getQuestStatusOutDto.officialMatches == null)
        {
            return 0;
        }

        for (int i = 0; i < getQuestStatusOutDto.officialMatches.Count; ++i)
        {
            if (getQuestStatusOutDto.officialMatches[i].config.id == id)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Same search over a caller-supplied status, for example PrevGetQuestStatusOutDto, with the
    /// same 0 fallback.
    /// </summary>
    public int GetOfficalMatchIndexFromId(GetQuestStatusOutDto dto, int id)
    {
        if (dto == null)
        {
            return 0;
        }
        if (dto.officialMatches == null)
        {
            return 0;
        }

        for (int i = 0; i < dto.officialMatches.Count; ++i)
        {
            if (dto.officialMatches[i].config.id == id)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the first entry the deck dictionary enumerates. Dictionary enumeration order is not
    /// specified to follow key order, so this is not guaranteed to be the lowest deck id.
    /// </summary>
    public static FOX3api.Deck GetFirstDeckFromQuestStatus(PublicUser opponent)
    {
        if (opponent == null)
        {
            return null;
        }
        if (opponent.players == null)
        {
            return null;
        }
        if (opponent.players.decks == null)
        {
            return null;
        }
        if (opponent.players.decks.Count <= 0)
        {
            return null;
        }
        foreach (KeyValuePair<int, FOX3api.Deck> entry in opponent.players.decks)
        {
            return entry.Value;
        }
        return null;
    }

    /// <summary>
    /// Scans the values and compares each player's own inventoryId instead of indexing by key.
    /// Returns null when no player matches or any level of the chain is null.
    /// </summary>
    public static FOX3api.Player GetOpponentPlayerFromInventoryId(PublicUser opponent, int invId)
    {
        if (opponent == null)
        {
            return null;
        }
        if (opponent.players == null)
        {
            return null;
        }
        if (opponent.players.playersByInventoryId == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, Player> entry in opponent.players.playersByInventoryId)
        {
            if (entry.Value.inventoryId == invId)
            {
                return entry.Value;
            }
        }
        return null;
    }

    public static ConfigPlayer GetConfigPlayerIndexFromMD(int configPlayerId)
    {
        // Thin wrapper over the PlayerProxy lookup by config id.
        ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(configPlayerId);
        return configPlayer;
    }

    /// <summary>
    /// These checks only compare matchType. No opponent or id field is examined.
    /// </summary>
    private bool IsExhibitionMatchReady()
    {
        return matchType == MatchTypes.Exhibition;
    }

    private bool IsFriendlyMatchReady()
    {
        return matchType == MatchTypes.Friendly;
    }

    private bool IsSpecialMatchReady()
    {
        return matchType == MatchTypes.Special;
    }

    private bool IsPvpMatchReady()
    {
        return matchType == MatchTypes.Pvp;
    }

    /// <summary>
    /// Per-type source of the opponent's players keyed by inventory id. Only the Exhibition branch
    /// guards against null, and the other branches need their source already set:
    /// FriendProxy.selectedPlayers, the PvP opponent response, or the stored opponent fields.
    /// </summary>
    public Dictionary<int, Player> GetOpponentPlayersByInvId()
    {
        switch (matchType)
        {
            case MatchTypes.Exhibition: if (exhibitionOpponent == null) return null; if (exhibitionOpponent.players == null) return null; return exhibitionOpponent.players.playersByInventoryId;
            case MatchTypes.QuestLeague: return selectQuestLeagueMatch.opponent.players.playersByInventoryId;
            case MatchTypes.Friendly: return SingletonMono<FriendProxy>.instance.selectedPlayers.playersByInventoryId;
            case MatchTypes.Special: return specialMatchOpponent.players.playersByInventoryId;
            case MatchTypes.Pvp: return SingletonMono<PvpLeagueProxy>.instance.GetOpponentResponseDto.opponent.players.playersByInventoryId;
            case MatchTypes.Divergence: return divergenceOpponent.players.playersByInventoryId;
        }

        return null;
    }

    public PublicUser GetSelectOpponent()
    {
        switch (matchType)
        {
            case MatchTypes.Exhibition:
                return exhibitionOpponent;
            case MatchTypes.QuestLeague:
                // A QuestLeague type with no match picked breaks out of the switch and returns
                // null.
                if (selectQuestLeagueMatch == null)
                {
                    break;
                }
                return selectQuestLeagueMatch.opponent;
            case MatchTypes.Friendly:
                // Friendly reads the user from the public profile response. GetOpponentDecks and
                // GetOpponentPlayersByInvId read FriendProxy.selectedPlayers instead.
                return SingletonMono<FriendProxy>.instance.getPublicProfileOutDto.user;
            case MatchTypes.Special:
                return specialMatchOpponent;
            case MatchTypes.Pvp:
                return SingletonMono<PvpLeagueProxy>.instance.GetOpponentResponseDto.opponent;
            case MatchTypes.Divergence:
                return divergenceOpponent;
        }

        return null;
    }

    /// <summary>
    /// Mirrors GetOpponentPlayersByInvId, with the same per-type sources and the same single null
    /// guard on Exhibition.
    /// </summary>
    public Dictionary<int, Deck> GetOpponentDecks()
    {
        switch (matchType)
        {
            case MatchTypes.Exhibition: if (exhibitionOpponent == null) return null; if (exhibitionOpponent.players == null) return null; return exhibitionOpponent.players.decks;
            case MatchTypes.QuestLeague: return selectQuestLeagueMatch.opponent.players.decks;
            case MatchTypes.Friendly: return SingletonMono<FriendProxy>.instance.selectedPlayers.decks;
            case MatchTypes.Special: return specialMatchOpponent.players.decks;
            case MatchTypes.Pvp: return SingletonMono<PvpLeagueProxy>.instance.GetOpponentResponseDto.opponent.players.decks;
            case MatchTypes.Divergence: return divergenceOpponent.players.decks;
        }

        return null;
    }

    public ConfigKadaiManager GetOpponentConfigKadaiManager()
    {
        // Follows the opponent's kadaiManager.managerId into KadaiProxy. Requires a non-null
        // opponent with players loaded.
        return SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(GetSelectOpponent().players.kadaiManager.managerId);
    }

    public Deck GetChosenDeck()
    {
        // Looks up the single local deck stored under ChosenDeckId.
        return SingletonMono<DeckProxy>.instance.GetLocalDeck(ChosenDeckId);
    }

    public void SetChosenDeck(Deck deck)
    {
        // Writes into the live FoxUser deck dictionary under ChosenDeckId, replacing an existing
        // entry or adding a new one.
        SingletonMono<GameWork>.instance.FoxUser.players.decks[ChosenDeckId] = deck;
    }

    public Deck GetOpponentDeck()
    {
        Dictionary<int, Deck> decks = GetOpponentDecks();
        if (decks == null)
        {
            return null;
        }
        // The opponent's awayTeamDeckId picks the deck. The dictionary indexer throws
        // KeyNotFoundException if that id is absent, and null is returned only when no deck source
        // exists.
        int index = GetSelectOpponent().players.awayTeamDeckId;
        return decks[index];
    }

    private int DivisionOfficialMatchCompareByID(DivisionOfficialMatch a, DivisionOfficialMatch b)
    {
        // Subtraction gives ascending config id order for List.Sort. For example, ids 5 and 3 give
        // 2, so 3 sorts first.
        return a.config.id - b.config.id;
    }
    private int DivisionInfoCompareByID(Division a, Division b)
    {
        return a.id - b.id;
    }

    /// <summary>
    /// The getQuestStatusOutDto setter calls this. List.Sort is not stable, so matches with equal
    /// config ids may swap order.
    /// </summary>
    public void PostProcGetQuestStatus()
    {
        if (getQuestStatusOutDto == null)
        {
            return;
        }
        // リストをソート
        if (getQuestStatusOutDto.officialMatches != null)
        {
            getQuestStatusOutDto.officialMatches.Sort(DivisionOfficialMatchCompareByID);
        }
    }

    public void RequestCompletedForGetQuestStatus(HttpCommand command, BaseDto result)
    {
        DebugUtils.Log("*************************************");
        DebugUtils.Log("RequestCompletedForGetQuestStatus");

        // Only the status command stores a result. Assigning through the property sorts the list,
        // and the flags then mark the status as held and not in flight.
        if (command == HttpCommand.get_quest_status)
        {
            getQuestStatusOutDto = result as GetQuestStatusOutDto;
            completedQuestStatus = true;
            isRequestQuestStatus = false;
        }

        // マークを非表示
        SingletonMono<CommMarkPanel>.instance.SetDisp(false);
    }

    public void StartMatch()
    {
        // 試合開始前にユーザー情報を記録
        SaveCurrentUserData();

        switch (matchType)
        {
            case MatchTypes.Exhibition:
                {
                    DebugUtils.Log("START MATCH");
                    StartExhibitionMatchInDto inDto = new StartExhibitionMatchInDto();
                    inDto.deckId = ChosenDeckId;
                    // Reads the exhibition ids through the singleton instance rather than through
                    // this.
                    inDto.matchId = SingletonMono<MatchProxy>.instance.exhibitionMatchId;
                    inDto.storyId = SingletonMono<MatchProxy>.instance.exhibitionStoryId;
                    inDto.turn = SingletonMono<MatchProxy>.instance.exhibitionTurnNo;
                    DebugUtils.Log("START EXHIBITION MATCH");
                    httpSendRequest.Send<FOX3api.StartMatchOutDto>(HttpCommand.start_exhibition_match, inDto);
                }
                break;
            case MatchTypes.QuestLeague:
                {
                    DebugUtils.Log("START MATCH with deck " + ChosenDeckId.ToString());
                    // The official and tutorial paths send the same body built from the stored
                    // status. Only the command differs, and getQuestStatusOutDto must be loaded
                    // here.
                    if (SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
                    {
                        StartDivisionMatchInDto inDto = new StartDivisionMatchInDto();
                        inDto.deckId = ChosenDeckId;
                        inDto.divisionId = getQuestStatusOutDto.currentDivisionId;
                        inDto.matchId = getQuestStatusOutDto.currentOfficialMatchId;
                        DebugUtils.Log("START OFFICIAL MATCH");
                        httpSendRequest.Send<StartMatchOutDto>(HttpCommand.start_official_match, inDto);
                    }
                    else
                    {
                        StartDivisionMatchInDto inDto = new StartDivisionMatchInDto();
                        inDto.deckId = ChosenDeckId;
                        inDto.divisionId = getQuestStatusOutDto.currentDivisionId;
                        inDto.matchId = getQuestStatusOutDto.currentOfficialMatchId;
                        DebugUtils.Log("START TUTORIAL MATCH");
                        httpSendRequest.Send<StartMatchOutDto>(HttpCommand.start_tutorial_match, inDto);
                    }
                }
                break;
            case MatchTypes.Friendly:
                {
                    DebugUtils.Log("START MATCH with deck " + ChosenDeckId.ToString());
                    StartFriendlyMatchInDto inDto = new StartFriendlyMatchInDto();
                    inDto.friendId = SingletonMono<FriendProxy>.instance.selectedId;
                    inDto.deckId = ChosenDeckId;
                    DebugUtils.Log("START FRIENDLY MATCH");
                    // The response is typed as StartFriendlyMatchOutDto, so OnHttpSuccess converts
                    // it into a StartMatchOutDto.
                    httpSendRequest.Send<StartFriendlyMatchOutDto>(HttpCommand.start_friendly_match, inDto);
                }
                break;
            case MatchTypes.Special:
                {
                    DebugUtils.Log("START MATCH with deck " + ChosenDeckId.ToString());
                    StartQuestStageInDto inDto = new StartQuestStageInDto();
                    inDto.stageId = specialMatchStageId;
                    inDto.deckId = ChosenDeckId;
                    DebugUtils.Log("START SPECIAL MATCH");
                    httpSendRequest.Send<StartSpecialQuestStageOutDto>(HttpCommand.start_special_quest, inDto);
                }
                break;
            case MatchTypes.Pvp:
                {
                    DebugUtils.Log("START MATCH with deck " + ChosenDeckId.ToString());
                    PvpStartMatchInDto inDto = new PvpStartMatchInDto();
                    // The PvP start carries only the league id, with no deck id.
                    inDto.leagueId = pvpMatchLeagueId;
                    DebugUtils.Log("START PVP MATCH");
                    // Typed as StartSpecialQuestStageOutDto, so OnHttpSuccess converts it the same
                    // way as a special match, including stamina and event counts.
                    httpSendRequest.Send<StartSpecialQuestStageOutDto>(HttpCommand.pvp_start_match, inDto);
                }
                break;
            case MatchTypes.Divergence:
                {
                    DebugUtils.Log("START MATCH with deck " + ChosenDeckId.ToString());
                    StartDivergenceMatchInDto inDto = new StartDivergenceMatchInDto { eventId = divergenceEventId, deckId = ChosenDeckId };
                    DebugUtils.Log("START DIVERGENCE MATCH");
                    httpSendRequest.Send<StartMatchOutDto>(HttpCommand.start_divergence_match, inDto);
                }
                break;
        }

        // Clearing the flags after sending forces the next RequestQuestStatusIfNoneAvailable to
        // fetch fresh status.
        completedQuestStatus = false;
        isRequestQuestStatus = false;
        isVisibledKadaiStatusAnimation = false;

        // MatchSummaryProxy begins its substitutions for this match. On end responses
        // OnHttpSuccess calls ReplaceDeckSubstitutePlayers when AllSubstitutedPlayers is set.
        SingletonMono<MatchSummaryProxy>.instance.BeginSubstututions();
    }

    public void SaveCurrentUserData()
    {
        // DeepCopy keeps the snapshot independent of later edits to FoxUser. StartMatchCopy holds
        // CloneDecks of the chosen local decks.
        PreviousFoxUser = JsonParser.DeepCopy(SingletonMono<GameWork>.instance.FoxUser);
        StartMatchCopy = SingletonMono<DeckProxy>.instance.CloneDecks(SingletonMono<DeckProxy>.instance.GetChosenLocalDeck(ChosenDeckId));
    }

    public int GetMaximumPointsWinInDivision(GetQuestStatusOutDto dto)
    {
        // The maximum is the number of official matches times the points for a win. For example,
        // 10 matches with pointsWin 3 give 30, and a null dto, a null list or a missing database
        // gives 0.
        int matchCount = GetMatchNumInDivision(dto);
        int results = matchCount * GetConstPointsWin();
        return results;
    }

    private int GetMatchNumInDivision(GetQuestStatusOutDto dto)
    {
        // Division。招集された時点で所属が決まるので、所属クラブすべてのマッチ数でOK
        if (dto != null)
        {
            if (dto.officialMatches != null)
            {
                return dto.officialMatches.Count;
            }
        }
        return 0;
    }

    /// <summary>
    /// This and the two methods below read the quest point constants from the server master data,
    /// returning 0 when the database is not loaded.
    /// </summary>
    public int GetConstPointsWin()
    {
        ServerMasterDatabase serverData = ServerMasterData.GetDatabase();
        if (serverData == null)
        {
            return 0;
        }
        return serverData.ConfigGame.configQuests.pointsWin;
    }

    public int GetConstPointsLose()
    {
        ServerMasterDatabase serverData = ServerMasterData.GetDatabase();
        if (serverData == null)
        {
            return 0;
        }
        return serverData.ConfigGame.configQuests.pointsLoss;
    }

    public int GetConstPointsDraw()
    {
        ServerMasterDatabase serverData = ServerMasterData.GetDatabase();
        if (serverData == null)
        {
            return 0;
        }
        return serverData.ConfigGame.configQuests.pointsDraw;
    }

    public void EndExhibitionDivisionMatch(int homeScore, int awayScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END EXHIBITION MATCH");

        // The end body carries only the scores, deck id and resume flag, with every other Match
        // field zeroed or empty and skip set to WIN.
        EndExhibitionMatchInDto inDto = new EndExhibitionMatchInDto
        {
            storyId = SingletonMono<MatchProxy>.instance.exhibitionStoryId,
            matchId = SingletonMono<MatchProxy>.instance.exhibitionMatchId,
            isTutorial = false,
            skip = SkipType.WIN,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false
            }
        };

        // The callback is registered before sending, so OnHttpSuccess hands it the response after
        // storing EndMatchOutDto.
        SetCompleteCallback(callback);
        httpSendRequest.Send<EndExhibitionDivisionMatchOutDto>(HttpCommand.end_exhibition_match, inDto);
    }

    public void ResumeOfficialDivisionMatch(RequestCompleted callback)
    {
        // Forces the QuestLeague type, then reloads the status from the login response when one
        // exists. Without one, the existing status stays.
        SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
        var loginOutDto = SingletonMono<HomeProxy>.instance.LoginOutDto;
        if(loginOutDto != null)
            getQuestStatusOutDto = loginOutDto.currentQuestStatus;

        var matchList = SingletonMono<MatchProxy>.instance.GetOfficalMatchList();
        int currentMatchId = SingletonMono<MatchProxy>.instance.GetCurrentOfficalMatchId();
        int currentMatchIndex = SingletonMono<MatchProxy>.instance.GetOfficalMatchIndexFromId(currentMatchId);
        // The current match is found by id, with the index falling back to 0. A null match list,
        // meaning no status, makes this indexing throw.
        SingletonMono<MatchProxy>.instance.selectQuestLeagueMatch = matchList[currentMatchIndex];
        int homeScore = 0;
        int awayScore = 0;
        // Ends the match 0-0 with resume ON. The wrapper clears the in-progress type and both
        // status flags before forwarding to the caller's callback.
        SingletonMono<MatchProxy>.instance.EndOfficialDivisionMatch(homeScore, awayScore, (endCommand, endResult) =>
        {
            SingletonMono<HomeProxy>.instance.ClearMatchTypeInProgress();
            SingletonMono<MatchProxy>.instance.completedQuestStatus = false;
            SingletonMono<MatchProxy>.instance.isRequestQuestStatus = false;

            callback(endCommand, endResult);
        }, ResumeMode.ON);
    }

    public void EndOfficialDivisionMatch(int homeScore, int awayScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END OFFICIAL MATCH");
        // GradeResult starts from None for every official end request.
        GradeResult = GradeResultMode.None;

        // The body takes the division and match ids from the stored status, without the tutorial
        // override of GetCurrentDivisionId, so a status must be loaded.
        EndDivisionMatchInDto inDto = new EndDivisionMatchInDto
        {
            divisionId = getQuestStatusOutDto.currentDivisionId,
            matchId = getQuestStatusOutDto.currentOfficialMatchId,
            isTutorial = false,
            skip = SkipType.WIN,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false
            }
        };

        SetCompleteCallback(callback);
        HttpCommand command = HttpCommand.end_official_match;
        // During the tutorial the same body goes to end_tutorial_match instead.
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
            command = HttpCommand.end_tutorial_match;
        }
        httpSendRequest.Send<EndOfficialDivisionMatchOutDto>(command, inDto);
    }

    public void EndFriendlyDivisionMatch(int homeScore, int awayScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END FRIENDLY MATCH");

        // The friendly end body carries no friend id, only the match result and the skip value.
        InteractiveMatchInDto inDto = new InteractiveMatchInDto
        {
            skip = SkipType.WIN,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false
            }
        };

        SetCompleteCallback(callback);
        httpSendRequest.Send<EndFriendlyMatchOutDto>(HttpCommand.end_friendly_match, inDto);
    }

    public void EndSpecialDivisionMatch(int homeScore, int awayScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END SPECIAL MATCH");

        // The special end request identifies the stage by specialMatchStageId.
        EndQuestStageInDto inDto = new EndQuestStageInDto
        {
            isTutorial = false,
            stageId = specialMatchStageId,
            skip = SkipType.WIN,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false
            }
        };

        SetCompleteCallback(callback);
        httpSendRequest.Send<EndComMatchOutDto>(HttpCommand.end_special_quest, inDto);
    }

    public void EndPvpLeagueMatch(int homeScore, int awayScore, int homePkScore, int awayPkScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END PVP MATCH");

        // PvP is the only end request that also carries penalty kick scores. Its response is typed
        // EndComMatchOutDto, like the special match.
        PvpEndMatchInDto inDto = new PvpEndMatchInDto
        {
            leagueId = pvpMatchLeagueId,
            skip = SkipType.WIN,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homePkScore = homePkScore,
                awayPkScore = awayPkScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false,
            }
        };

        SetCompleteCallback(callback);
        httpSendRequest.Send<EndComMatchOutDto>(HttpCommand.pvp_end_match, inDto);
    }

    public void EndDivergenceMatch(int homeScore, int awayScore, RequestCompleted callback, ResumeMode resumeMode = ResumeMode.OFF)
    {
        DebugUtils.Log("END DIVERGENCE MATCH");

        // The divergence body sets no skip value and carries eventId as its identifier.
        EndDivergenceMatchInDto inDto = new EndDivergenceMatchInDto
        {
            eventId = divergenceEventId,
            match = new Match()
            {
                homeScore = homeScore,
                awayScore = awayScore,
                homeDeckId = ChosenDeckId,
                choiceRewardTotal = 0,
                choiceHistoryString = string.Empty,
                substitutionInputs = string.Empty,
                roleChangesInput = string.Empty,
                homeDeckPower = 0,
                awayDeckPower = 0,
                resume = resumeMode == ResumeMode.ON ? true : false
            }
        };

        SetCompleteCallback(callback);
        httpSendRequest.Send<EndDivergenceMatchOuput>(HttpCommand.end_divergence_match, inDto);
    }

    private List<UpgradedKadai> LastUpgradedKadaiList()
    {
        List<UpgradedKadai> list = new List<UpgradedKadai>();
        // Returns a fresh empty list unless the last end response was an exhibition result with
        // entries. Otherwise it returns that response's own list instance.
        EndExhibitionDivisionMatchOutDto dto = EndMatchOutDto as EndExhibitionDivisionMatchOutDto;
        if (dto == null)
        {
            return list;
        }
        if (dto.upgradedKadaiList == null)
        {
            return list;
        }
        if (dto.upgradedKadaiList.Count == 0)
        {
            return list;
        }
        return dto.upgradedKadaiList;
    }

    private List<DroppedKadai> LastDroppedKadaiList()
    {
        List<DroppedKadai> list = new List<DroppedKadai>();
        // Only an official end response yields entries. Every other end type fails the cast and
        // gives an empty list.
        EndOfficialDivisionMatchOutDto dto = EndMatchOutDto as EndOfficialDivisionMatchOutDto;
        if (dto == null)
        {
            return list;
        }
        if (dto.droppedKadaiList == null)
        {
            return list;
        }
        if (dto.droppedKadaiList.Count == 0)
        {
            return list;
        }
        return dto.droppedKadaiList;
    }

    public List<KadaiProxy.PlayerKadai> LastKadaiList()
    {
        // Exhibition reads upgraded entries, while every other type reads dropped entries, which
        // are empty unless the last end response was official.
        if (matchType == MatchTypes.Exhibition)
        {
            return SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromUpgradedKadaiList(LastUpgradedKadaiList());
        }
        else
        {
            return SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromDroppedKadaiList(LastDroppedKadaiList());
        }
    }

    /// <summary>
    /// Both overrides are intentionally empty, so destroying or resetting the proxy through the
    /// base class clears nothing here.
    /// </summary>
    protected override void DestroyProxy()
    {
    }

    protected override void ResetProxy()
    {
    }
    #endregion

    #region Set Exclusive Callbacks
    public void SetCompleteGetQuestStatusCallback()
    {
        // Routes the next responses to the status handler, replacing whatever completion callback
        // was set before.
        SetCompleteCallback(RequestCompletedForGetQuestStatus);
    }
    #endregion

    #region Received HTTP 
    private void OnHttpSuccess(BaseDto param)
    {
        DebugUtils.Log("MatchProxy:OnHttpSuccess: paramType=" + param.GetType());
        // Dispatch uses exact runtime types through GetType equality, so a subclass of these
        // response types would match no branch.
        if (param.GetType() == typeof(StartMatchOutDto))
        {
            StartMatchOutDto = (FOX3api.StartMatchOutDto)param;
        }
        else if (param.GetType() == typeof(StartFriendlyMatchOutDto))
        {
            // Friendly and special start responses are copied into a new StartMatchOutDto carrying
            // expected result, scenarios and stadium, so later match code reads one shape.
            // Assigning through the property triggers SetStadiumSetting.
            var friendlyDto = param as StartFriendlyMatchOutDto;
            var dto = new StartMatchOutDto();
            dto.expectedResult = friendlyDto.expectedResult;
            dto.scenarios = friendlyDto.scenarios;
            dto.stadium = friendlyDto.stadium;
            StartMatchOutDto = dto;
        }
        else if (param.GetType() == typeof(StartSpecialQuestStageOutDto))
        {
            StartSpecialQuestStageOutDto specialDto = param as StartSpecialQuestStageOutDto;
            StartMatchOutDto dto = new StartMatchOutDto();
            dto.expectedResult = specialDto.expectedResult;
            dto.scenarios = specialDto.scenarios;
            dto.stadium = specialDto.stadium;
            dto.stamina = specialDto.stamina;
            // Special and PvP start responses also pass their event count status to HomeProxy.
            SingletonMono<HomeProxy>.instance.CopyEventCountStatus(specialDto.eventsCountStatus);
            StartMatchOutDto = dto;
        }
        else if ((param.GetType() == typeof(EndOfficialDivisionMatchOutDto))
            || (param.GetType() == typeof(EndExhibitionDivisionMatchOutDto))
            || (param.GetType() == typeof(EndDivergenceMatchOuput))
            || (param.GetType() == typeof(EndFriendlyMatchOutDto))
            || (param.GetType() == typeof(EndComMatchOutDto))
            )
        {
            // Every end response type is stored as-is. For QuestLeague, the status still held is
            // kept as PrevGetQuestStatusOutDto before any later refresh replaces it.
            EndMatchOutDto = param;

            switch (matchType)
            {
                case MatchProxy.MatchTypes.QuestLeague:
                    PrevGetQuestStatusOutDto = getQuestStatusOutDto;
                    break;
                case MatchProxy.MatchTypes.Divergence:
                    break;
            }

            if (SingletonMono<MatchSummaryProxy>.instance.AllSubstitutedPlayers != null)
            {
                SingletonMono<MatchSummaryProxy>.instance.ReplaceDeckSubstitutePlayers();
            }
        }

        // Runs for every response, including quest status results that match no branch above, and
        // passes the command the sender last sent.
        if (requestCompleted != null)
        {
            requestCompleted(httpSendRequest.lastCommand, param);
        }
    }

#pragma warning disable 612, 618
    private void OnHttpFailed(object param)
#pragma warning restore 612, 618
    {
        DebugUtils.Log("MatchProxy:OnHttpFailed:" + param);

        // A direct cast, so any failure payload that is not an HttpResponseError throws here.
        HttpResponseError result = (HttpResponseError)param;

        // Any failure clears the status flags and the previous status, so the next status request
        // starts from nothing.
        completedQuestStatus = false;
        isRequestQuestStatus = false;
        PrevGetQuestStatusOutDto = null;

        // Only CUSTOM and IGNORE handling lead to the default dialog here. Other handling values
        // show nothing from this method.
        bool defaultError = false;
        switch (result.handling)
        {
            case HttpResponseError.Handling.CUSTOM:
            case HttpResponseError.Handling.IGNORE:
                defaultError = true;
                break;
        }

        // A failure callback is used once and then cleared, and it takes priority over the default
        // dialog.
        if (requestFailed != null)
        {
            requestFailed(result);
            requestFailed = null;
        }
        else if (defaultError)
        {
            CreateErrorDialog(result);
        }
    }

    public void OnClickDialogButton(object param)
    {
        Debug.Log("OnClickDialogButton:" + param);
        // Any dialog button closes the current dialog and does nothing else.
        DialogBase.CurrentClose();
    }

    public void CreateErrorDialog(HttpResponseError err)
    {
        // Localized error title with the server's message text. The dialog is then moved with
        // ChangeParentResident.
        DialogOk.InitParam param = DialogOk.InitParam.Create
            (
                DialogOk.InitParam.defaultSize,
                SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
                err.message,
                OnClickDialogButton
            );

        DialogBase dialog = DialogOk.Create(gameObject, param);

        dialog.ChangeParentResident();
    }

    public void DialogCloseCallback(object param)
    {
        // Forces the communication mark off and returns to the Title scene.
        SingletonMono<CommMarkPanel>.instance.SetDispForceOff(false);
        SingletonMono<SceneManager>.instance.ChangeScene(SceneManager.SceneName.Title, true);
    }
    #endregion

    #region Misc Message
    public void SetStadiumSetting(BaseDto dto)
    {
        if (dto == null)
        {
            return;
        }
        // A direct cast, so a non-null dto of another type throws. A null dto or a missing stadium
        // leaves MatchWork unchanged.
        StartMatchOutDto outDto = (StartMatchOutDto)dto;
        if (outDto.stadium == null)
        {
            return;
        }

        // Starts from the current MatchWork values, so a stadium or lighting value with no case
        // keeps the previous setting.
        StadiumType stadiumType = SingletonMono<MatchWork>.instance.stadiumType;
        StadiumLightingType stdaiumLightingType = SingletonMono<MatchWork>.instance.stdaiumLightingType;

        switch (outDto.stadium.stadium)// 20160426 StadiumTypeの差し替え
        {
            case ConfigStadium.FUSSBALLPARK_GERMANY:
                stadiumType = StadiumType.GERMAN;
                break;
            case ConfigStadium.FUSSBALLPARK_SPAIN:
                stadiumType = StadiumType.SPANISH;
                break;
            case ConfigStadium.FUSSBALLPARK_ENGLAND:
                stadiumType = StadiumType.BRITISH;
                break;

            default:
                break;
        }
        // Environment picks the variant suffix, _0 for UPPER and _1 for LOWER, and lighting picks
        // the time of day. For example, FUSSBALLPARK_SPAIN with LOWER and TWILIGHT gives SPANISH
        // with EVENING_1.
        switch (outDto.stadium.stadiumEnvironment)
        {
            case ConfigStadiumEnvironment.UPPER:
                switch (outDto.stadium.stadiumLighting)
                {
                    case ConfigStadiumLighting.DAY:
                        stdaiumLightingType = StadiumLightingType.SUNNY_0;
                        break;
                    case ConfigStadiumLighting.TWILIGHT:
                        stdaiumLightingType = StadiumLightingType.EVENING_0;
                        break;
                    case ConfigStadiumLighting.NIGHT:
                        stdaiumLightingType = StadiumLightingType.NIGHT_0;
                        break;
                }
                break;
            case ConfigStadiumEnvironment.LOWER:
                switch (outDto.stadium.stadiumLighting)
                {
                    case ConfigStadiumLighting.DAY:
                        stdaiumLightingType = StadiumLightingType.SUNNY_1;
                        break;
                    case ConfigStadiumLighting.TWILIGHT:
                        stdaiumLightingType = StadiumLightingType.EVENING_1;
                        break;
                    case ConfigStadiumLighting.NIGHT:
                        stdaiumLightingType = StadiumLightingType.NIGHT_1;
                        break;
                }
                break;
        }

        DebugUtils.Log("*** STADIUM SETTING ***");
        DebugUtils.Log("stadiumType=" + stadiumType + " stdaiumLightingType=" + stdaiumLightingType);

        SingletonMono<MatchWork>.instance.stadiumType = stadiumType;
        SingletonMono<MatchWork>.instance.stdaiumLightingType =stdaiumLightingType;
    }

    public void SetSpecialMatchStageId(int id)
    {
        // Also switches the match type to Special and persists the id immediately with
        // PlayerPrefs.Save.
        matchType = MatchTypes.Special;
        specialMatchStageId = id;
        PlayerPrefs.SetInt(SPECIA_MATCH_STAGE_ID, id);
        PlayerPrefs.Save();

        // The opponent comes from the matching event, which must exist in EventProxy for this id.
        specialMatchOpponent = SingletonMono<EventProxy>.instance.FindSpecialMatchEventById(id).opponent;
    }

    public void SetPvpMatchLeagueId(int id)
    {
        // Unlike SetSpecialMatchStageId, this leaves matchType unchanged, so callers must set Pvp
        // themselves.
        pvpMatchLeagueId = id;
        PlayerPrefs.SetInt(PVP_MATCH_LEAGUE_ID, id);
        PlayerPrefs.Save();
    }
    #endregion
}
