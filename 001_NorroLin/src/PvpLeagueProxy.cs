/*
 * Wraps the PvP league server calls and reads PvP league master data. Each request stores its own
 * success callback but shares one failure callback, so the latest request's failure handler
 * replaces any earlier one. OnHttpSuccess switches on the sender's last command, caches the typed
 * response and then calls the matching callback. The cached responses feed the lookup helpers, so
 * GetStatus must succeed before GetSeasonPvpLeague is used. GetTournament must succeed before the
 * tournament lookups and CalcTournamentMatchHistory are used. The find helpers search master-data
 * lists and assert when nothing matches.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

/// <summary>
/// Proxy for pvp league
/// </summary>
public class PvpLeagueProxy : BaseProxy<PvpLeagueProxy>
{
    /// <summary>
    /// Divsion group
    /// </summary>
    public enum DivisionGroup
    {
        /// <summary>
        /// Bronze
        /// </summary>
        Bronze,
        /// <summary>
        /// Silver
        /// </summary>
        Silver,
        /// <summary>
        /// Gold
        /// </summary>
        Gold
    }

#region Local Properties

    /// <summary>
    /// Stored only through the property setter; none of the requests here read it.
    /// </summary>
    private int m_CurrentLeagueId;
    private HttpSendRequest m_HttpSendRequest;
    private PvpGetStatusOutDto m_GetStatusResponseDto;
    private PvpJoinLeagueInDto m_JoinLeagueResponseDto;
    private PvpGetTournamentOutDto m_GetTournamentResponseDto;
    private PvpOpponentOutputDto m_GetOpponentResponseDto;
    private RankingOutDto m_GetRankingResponseDto;
    private PvpGetStatusOutDto m_LeaveLeagueResponseDto;

    private Action<PvpGetStatusOutDto> m_GetStatusCallback;
    private Action<PvpJoinLeagueInDto> m_JoinLeagueCallback;
    private Action<PvpGetTournamentOutDto> m_GetTournamentCallback;
    private Action<PvpOpponentOutputDto> m_GetOpponentCallback;
    private Action<RankingOutDto> m_GetRankingCallback;
    private Action<PvpGetStatusOutDto> m_LeaveLeagueCallback;
    /// <summary>
    /// Shared by all requests; each API method overwrites it, and it may be null.
    /// </summary>
    private Action m_OnHttpFailedCallback;

    public int CurrentLeagueId {
        get { return m_CurrentLeagueId; }
        set { m_CurrentLeagueId = value; }
    }

    public PvpGetStatusOutDto GetStatusResponseDto {
        get { return m_GetStatusResponseDto; }
    }

    public PvpJoinLeagueInDto JoinLeagueResponseDto {
        get { return m_JoinLeagueResponseDto; }
    }

    public PvpGetTournamentOutDto GetTournamentResponseDto {
        get { return m_GetTournamentResponseDto; }
    }

    public PvpOpponentOutputDto GetOpponentResponseDto {
        get { return m_GetOpponentResponseDto; }
    }

    public RankingOutDto GetRankingResponseDto {
        get { return m_GetRankingResponseDto; }
    }

    public PvpGetStatusOutDto LeaveLeagueResponseDto {
        get { return m_LeaveLeagueResponseDto; }
    }

#endregion

    #region Native Methods

    public static PvpLeagueProxy Create(GameObject go)
    {
        var proxy = go.AddComponent<PvpLeagueProxy>();
        proxy.InitProxy();
        return proxy;
    }

    protected override void InitProxy()
    {
        var options = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
        m_HttpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }

    #endregion

    #region API Accessing Methods

    /// <summary>
    /// The status request sends no input DTO.
    /// </summary>
    public void GetStatus(Action<PvpGetStatusOutDto> success, Action failure = null)
    {
        m_GetStatusCallback = success;
        m_OnHttpFailedCallback = failure;
        m_HttpSendRequest.Send<PvpGetStatusOutDto>(HttpCommand.pvp_get_status, null);
    }

    /// <summary>
    /// The failure parameter defaults to null, and passing null also clears any failure handler
    /// left by an earlier request.
    /// </summary>
    public void JoinLeague(int deckId, int leagueId, Action<PvpJoinLeagueInDto> completeCallback, Action failure = null)
    {
        m_JoinLeagueCallback = completeCallback;
        m_OnHttpFailedCallback = failure;

        var dto = new PvpJoinLeagueInDto() {
            deckId = deckId,
            leagueId = leagueId
        };

        m_HttpSendRequest.Send<PvpJoinLeagueInDto>(HttpCommand.pvp_join_league, dto);
    }

    public void GetTournament(int leagueId, Action<PvpGetTournamentOutDto> success, Action failure = null)
    {
        m_GetTournamentCallback = success;
        m_OnHttpFailedCallback = failure;

        var dto = new PvpLeagueInDto() { leagueId = leagueId };

        m_HttpSendRequest.Send<PvpGetTournamentOutDto>(HttpCommand.pvp_get_tournament, dto);
    }

    public void GetOpponent(int leagueId, Action<PvpOpponentOutputDto> success, Action failure = null)
    {
        m_GetOpponentCallback = success;
        m_OnHttpFailedCallback = failure;

        var dto = new PvpLeagueInDto() { leagueId = leagueId };

        m_HttpSendRequest.Send<PvpOpponentOutputDto>(HttpCommand.pvp_get_opponent, dto);
    }

    public void GetRanking(int seasonId, int leagueId, Action<RankingOutDto> success, Action failure = null)

    {
        m_GetRankingCallback = success;
        m_OnHttpFailedCallback = failure;

        var dto = new PvpRankingInDto() { seasonId = seasonId, leagueId = leagueId };

        m_HttpSendRequest.Send<RankingOutDto>(HttpCommand.pvp_get_ranking, dto);
    }

    public void LeaveLeague(int leagueId, Action<PvpGetStatusOutDto> success, Action failure = null)
    {
        m_LeaveLeagueCallback = success;
        m_OnHttpFailedCallback = failure;

        var dto = new PvpLeagueInDto() { leagueId = leagueId };

        m_HttpSendRequest.Send<PvpGetStatusOutDto>(HttpCommand.pvp_leave_league, dto);
    }

    /// <summary>
    /// The reply is cast to the response type of the last command sent, so a wrong DTO type raises
    /// an invalid cast. Commands not listed are ignored.
    /// </summary>
    private void OnHttpSuccess(BaseDto param)
    {
        switch (m_HttpSendRequest.lastCommand)
        {
            case HttpCommand.pvp_get_status:
                m_GetStatusResponseDto = (PvpGetStatusOutDto)param;
                if (m_GetStatusCallback != null) m_GetStatusCallback(m_GetStatusResponseDto);
                break;
            case HttpCommand.pvp_join_league:
                m_JoinLeagueResponseDto = (PvpJoinLeagueInDto)param;
                if (m_JoinLeagueCallback != null) m_JoinLeagueCallback(m_JoinLeagueResponseDto);
                break;
            case HttpCommand.pvp_get_tournament:
                m_GetTournamentResponseDto = (PvpGetTournamentOutDto)param;
                // Clearing the user-detail cache makes the next GetTournamentUserDetail reload it
                // from this new tournament response.
                m_LastUserDetails = null;
                if (m_GetTournamentCallback != null) m_GetTournamentCallback(m_GetTournamentResponseDto);
                break;
            case HttpCommand.pvp_get_opponent:
                m_GetOpponentResponseDto = (PvpOpponentOutputDto)param;
                if (m_GetOpponentCallback != null) m_GetOpponentCallback(m_GetOpponentResponseDto);
                break;
            case HttpCommand.pvp_get_ranking:
                m_GetRankingResponseDto = (RankingOutDto)param;
                if (m_GetRankingCallback != null) m_GetRankingCallback(m_GetRankingResponseDto);
                break;
            case HttpCommand.pvp_leave_league:
                m_LeaveLeagueResponseDto = (PvpGetStatusOutDto)param;
                if (m_LeaveLeagueCallback != null) m_LeaveLeagueCallback(m_LeaveLeagueResponseDto);
                break;
        }
    }

    /// <summary>
    /// The failure callback gets no DTO, so callers only learn that the request failed.
    /// </summary>
    private void OnHttpFailed(BaseDto param)
    {
        if (m_OnHttpFailedCallback != null) {
            m_OnHttpFailedCallback();
        }
    }

    #endregion

    #region Manage Master Data Methods

    /// <summary>
    /// These getters fetch the database on each call and return the live lists.
    /// </summary>
    private List<ConfigPvpLeagueDefinition> GetConfigPvpLeagueDefinitions()
    {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigPvp.configPvpLeagueDefinition;
    }

    private List<ConfigPvpSeason> GetConfigPvpSeasons()
    {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigPvp.configPvpSeason;
    }

    private List<ConfigPvpLeagueDivision> GetConfigPvpLeagueDivisions()
    {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigPvp.configPvpLeagueDivision;
    }

    /// <summary>
    /// A linear search returns the first definition whose soccer league id matches. If none
    /// matches, it asserts and returns null.
    /// </summary>
    public ConfigPvpLeagueDefinition FindPvpLeagueDefinition(int leagueId)
    {
        List<ConfigPvpLeagueDefinition> defs = GetConfigPvpLeagueDefinitions();
        var count = defs.Count;
        for (var i = 0; i < count; ++i) {
            ConfigPvpLeagueDefinition def = defs[i];
            if (def.soccerLeagueId == leagueId) {
                return def;
            }
        }
        DebugUtils.Assert(false, "not found the definition: leagueId=" + leagueId);
        return null;
    }

    /// <summary>
    /// Matches on the season id with the same first-match, assert, then null rule.
    /// </summary>
    public ConfigPvpSeason FindPvpSeason(int seasonId)
    {
        List<ConfigPvpSeason> defs = GetConfigPvpSeasons();
        var count = defs.Count;
        for (var i = 0; i < count; ++i) {
            ConfigPvpSeason def = defs[i];
            if (def.id == seasonId) {
                return def;
            }
        }
        DebugUtils.Assert(false, "not found the season: seasonId=" + seasonId);
        return null;
    }

    /// <summary>
    /// Matches on the division id. The null it returns after the assert would make
    /// FindDivisionGroup throw on leagueName.
    /// </summary>
    public ConfigPvpLeagueDivision FindPvpLeagueDivision(int divisionId)
    {
        List<ConfigPvpLeagueDivision> defs = GetConfigPvpLeagueDivisions();
        var count = defs.Count;
        for (var i = 0; i < count; ++i) {
            ConfigPvpLeagueDivision def = defs[i];
            if (def.id == divisionId) {
                return def;
            }
        }
        DebugUtils.Assert(false, "not found the division: divisionId=" + divisionId);
        return null;
    }
    #endregion

    #region Hash Key Access Methods

    /// <summary>
    /// Gets the pvp league of the specified league id from the hashtable.
    /// </summary>
    public FOX3api.PvpLeague GetSeasonPvpLeague(int leagueId)
    {
        // Reads the cached status response, so it throws if GetStatus has not yet succeeded.
        Dictionary<int, FOX3api.PvpLeague> leagues = GetStatusResponseDto.season.leagues;
        if (! leagues.ContainsKey(leagueId)) {
            DebugUtils.Assert(false, "not found the league: leagueId=" + leagueId);
            return null;
        }
        return leagues[leagueId];
    }

    /// <summary>
    /// Static, so it outlives the proxy; filled from the latest tournament response.
    /// </summary>
    private static Dictionary<int, LightUser> m_LastUserDetails = null;
    /// <summary>
    /// Gets the tournament user detail of the specified user id from the hashtable.
    /// </summary>
    public LightUser GetTournamentUserDetail(int userId)
    {
        // The cache is filled lazily from the cached tournament response the first time it is
        // needed after each tournament reply.
        if (m_LastUserDetails == null) {
            m_LastUserDetails = GetTournamentResponseDto.tournamentUserDetails;
        }

        Dictionary<int, LightUser> userDetails = m_LastUserDetails;
        if (! userDetails.ContainsKey(userId)) {
            DebugUtils.Assert(false, "not found the user: userId=" + userId);
            return null;
        }
        return userDetails[userId];
    }

    #endregion

    #region Utility Methods

    /// <summary>
    /// Finds the division group of the specified division id.
    /// </summary>
    public DivisionGroup FindDivisionGroup(int divisionId)
    {
        // Works from the division's league name.
        ConfigPvpLeagueDivision division = FindPvpLeagueDivision(divisionId);
        string leagueName = division.leagueName;
        // Exactly one trailing character is removed, so "Silver2" becomes "Silver".
        string groupName = leagueName.Substring(0, leagueName.Length - 1);// always, the suffix is a number 1, 2 or 3...
        // The name is parsed ignoring case, so "silver" also maps to Silver. A name that matches
        // no member makes Enum.Parse throw.
        var group = (DivisionGroup)Enum.Parse(typeof(DivisionGroup), groupName, true);
        return group;
    }

    /// <summary>
    /// Gets the tournament matchings of the specified phase.
    /// </summary>
    public List<PvpTournamentMatchingData> GetTournamentMatchings(TournamentPhase phase)
    {
        // A phase that is no longer in the user's tournament map is treated as finished and gives
        // null after the assert.
        PvpGetTournamentOutDto tournament = GetTournamentResponseDto;
        if (! tournament.userData.tournament.ContainsKey(phase)) {
            DebugUtils.Assert(false, "finished phase: phase=" + phase);
            return null;
        }
        return tournament.userData.tournament[phase];
    }

    /// <summary>
    /// Gets the tournament matching.
    /// </summary>
    public PvpTournamentMatchingData GetTournamentMatching(TournamentPhase phase, int clientId)
    {
        List<PvpTournamentMatchingData> matchings = GetTournamentMatchings(phase);

        if (matchings != null) {
            // Returns the first matching in which the client is either side, or null when the
            // phase is absent or the client appears in none.
            for (int i = 0, c = matchings.Count; i < c; ++i) {
                PvpTournamentMatchingData matching = matchings[i];
                if (matching.userId1 == clientId || matching.userId2 == clientId) {
                    return matching;
                }
            }
        }

        return null;
    }

    public static bool HasPk(Score score)
    {
        // Equal goals mean the match is decided on penalties, for example 2-2.
        return score.user1Goals == score.user2Goals;
    }

    public static bool IsUser1Win(Score score)
    {
        // For example, 2-2 with penalties of 4-3 is a user-1 win. Equal penalties, or fewer goals,
        // count as not a win.
        return (HasPk(score) ? (score.user1Pk > score.user2Pk) : (score.user1Goals > score.user2Goals));
    }

    /// <summary>
    /// Calcs the tournament match history.
    /// </summary>
    public PvpLeague.PvpLeagueTournamentMatchHistory CalcTournamentMatchHistory(TournamentPhase phase)
    {
        var history = new PvpLeague.PvpLeagueTournamentMatchHistory();

        // The client id is stored as a string and parsed here, so a non-numeric value throws.
        int clientId = int.Parse(SingletonMono<GameWork>.instance.FoxUser.clientId);
        // The matching must exist, because its fields are read without a null check.
        PvpTournamentMatchingData matching = GetTournamentMatching(phase, clientId);
        bool isUser1 = (matching.userId1 == clientId);
        // No scores list means zero games, so the history keeps only the opponent name.
        int matchCount = (matching.scores != null ? matching.scores.Count : 0);

        for (int i = 0, c = matchCount; i < c; ++i) {
            Score score = matching.scores[i];
            // The win flag is the client's view, as user 1 or user 2.
            bool isWin = IsUser1Win(score);
            // For example, if the client is user 2 and the score is 1-3 with no penalties, the
            // result is a win with GoalPoints 3 and LossPoints 1.
            if (!isUser1) isWin = (HasPk(score) ? (score.user2Pk > score.user1Pk) : (score.user2Goals > score.user1Goals));
            // Any game that is not a win, including equal penalties, adds to LoseCount.
            if (isWin) {
                history.WinCount += 1;
            } else {
                history.LoseCount += 1;
            }
            if (isUser1) {
                history.GoalPoints += score.user1Goals;
                history.LossPoints += score.user2Goals;
            } else {
                history.GoalPoints += score.user2Goals;
                history.LossPoints += score.user1Goals;
            }
        }

        // The opponent is whichever side the client is not, and their name comes from the
        // tournament user details.
        int targetUserId = (isUser1 ? matching.userId2 : matching.userId1);
        history.OpponentName = GetTournamentUserDetail(targetUserId).name;

        return history;
    }

    /// <summary>
    /// Gets the localized string for the specified phase.
    /// </summary>
    public static string GetPhaseLocalization(TournamentPhase phase)
    {
        // Any phase not listed below leaves the key null when it is passed to the localization
        // lookup.
        string key = null;
        switch (phase) {
            case TournamentPhase.QuarterFinal:key = "PvP.QuarterFinal"; break;
            case TournamentPhase.SemiFinal: key = "PvP.SemiFinal"; break;
            case TournamentPhase.Final: key = "PvP.Final"; break;
            case TournamentPhase.Eliminated: key = "PvP.Eliminated"; break;
            case TournamentPhase.Victory: key = "PvP.Victory"; break;
        }
        return SingletonMono<LocalizationProxy>.instance.GetKey(key);
    }

    #endregion

    #region BaseProxy<T> Overrides

    protected override void DestroyProxy()
    {
        // do nothing
    }

    protected override void ResetProxy()
    {
        // do nothing
    }

    #endregion
}
