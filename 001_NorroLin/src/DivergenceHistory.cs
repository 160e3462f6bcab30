using System.Collections.Generic;
using FOX3api;
using Torravan;

/// <summary>
/// The divergence difficulties and leagues the player has already seen unlocked, kept in the
/// saved user data, so that a new unlock is shown once on the result and list screens.
/// </summary>
public class DivergenceHistory
{
    /// <summary>
    /// One newly unlocked entry: either a difficulty or a league.
    /// </summary>
    public class UnlockDifficultyAndLeague
    {
        public DivergenceMatchDifficultyConfig difficulty;
        public DivergenceMatchLeagueConfig league;
    }

    public int eventId { get; set; }
    public List<int> unlockedDifficultyIds { get; set; }
    public List<int> unlockedLeagueIds { get; set; }

    public DivergenceHistory()
    {
        eventId = -1;
        unlockedDifficultyIds = new List<int>();
        unlockedLeagueIds = new List<int>();
    }

    /// <summary>
    /// On a new event the history starts over from what is unlocked now, so nothing shows as
    /// newly unlocked at first sight. True when the history changed.
    /// </summary>
    public bool RefreshData(int eventId)
    {
        if (this.eventId == eventId)
        {
            return false;
        }
        this.eventId = eventId;
        unlockedDifficultyIds.Clear();
        unlockedLeagueIds.Clear();
        foreach (DivergenceMatchDifficultyConfig difficulty in DivergenceProxy.instance.GetDifficulties())
        {
            if (DivergenceProxy.instance.IsUnlockedDifficulty(difficulty.difficulty.id))
            {
                unlockedDifficultyIds.Add(difficulty.difficulty.id);
            }
            foreach (DivergenceMatchLeagueConfig league in GetLeagues(difficulty))
            {
                if (DivergenceProxy.instance.IsUnlockedLeague(league.league.id))
                {
                    unlockedLeagueIds.Add(league.league.id);
                }
            }
        }
        return true;
    }

    public List<string> GetBannerListOfDifficlutyByEventId(int eventId)
    {
        List<string> banners = new List<string>();
        foreach (DivergenceMatchDifficultyConfig difficulty in DivergenceProxy.instance.GetDifficulties())
        {
            if (!string.IsNullOrEmpty(difficulty.banner))
            {
                banners.Add(difficulty.banner);
            }
        }
        return banners;
    }

    public List<string> GetBannerListOfLeagueByDifficultyId(int eventId, int difficultyId)
    {
        List<string> banners = new List<string>();
        DivergenceMatchDifficultyConfig difficulty = DivergenceProxy.instance.GetDifficlutyConfigById(difficultyId);
        foreach (DivergenceMatchLeagueConfig league in GetLeagues(difficulty))
        {
            if (!string.IsNullOrEmpty(league.banner))
            {
                banners.Add(league.banner);
            }
        }
        return banners;
    }

    /// <summary>
    /// True when the difficulty is unlocked now and was not before; it is recorded as seen.
    /// </summary>
    public bool IsUnlockedNowDifficultyAndUpdate(DivergenceMatchDifficultyConfig config)
    {
        int id = config.difficulty.id;
        if (!DivergenceProxy.instance.IsUnlockedDifficulty(id) || unlockedDifficultyIds.Contains(id))
        {
            return false;
        }
        unlockedDifficultyIds.Add(id);
        return true;
    }

    public bool IsUnlockedNowLeagueAndUpdate(DivergenceMatchLeagueConfig config)
    {
        int id = config.league.id;
        if (!DivergenceProxy.instance.IsUnlockedLeague(id) || unlockedLeagueIds.Contains(id))
        {
            return false;
        }
        unlockedLeagueIds.Add(id);
        return true;
    }

    /// <summary>
    /// The difficulties and leagues unlocked since they were last seen, without recording them;
    /// null when there are none.
    /// </summary>
    public List<UnlockDifficultyAndLeague> CheckUnlockDifficultyAndLeague()
    {
        List<UnlockDifficultyAndLeague> list = new List<UnlockDifficultyAndLeague>();
        foreach (DivergenceMatchDifficultyConfig difficulty in DivergenceProxy.instance.GetDifficulties())
        {
            int id = difficulty.difficulty.id;
            if (DivergenceProxy.instance.IsUnlockedDifficulty(id) && !unlockedDifficultyIds.Contains(id))
            {
                UnlockDifficultyAndLeague unlock = new UnlockDifficultyAndLeague();
                unlock.difficulty = difficulty;
                list.Add(unlock);
            }
            foreach (DivergenceMatchLeagueConfig league in GetLeagues(difficulty))
            {
                int leagueId = league.league.id;
                if (DivergenceProxy.instance.IsUnlockedLeague(leagueId) && !unlockedLeagueIds.Contains(leagueId))
                {
                    UnlockDifficultyAndLeague unlock = new UnlockDifficultyAndLeague();
                    unlock.league = league;
                    list.Add(unlock);
                }
            }
        }
        return (list.Count > 0) ? list : null;
    }

    private static List<DivergenceMatchLeagueConfig> GetLeagues(DivergenceMatchDifficultyConfig difficulty)
    {
        List<DivergenceMatchLeagueConfig> list = new List<DivergenceMatchLeagueConfig>();
        if (difficulty != null && difficulty.leaguesMap != null)
        {
            foreach (DivergenceMatchLeagueConfig league in difficulty.leaguesMap.Values)
            {
                if (league != null && league.league != null)
                {
                    list.Add(league);
                }
            }
        }
        return list;
    }
}
