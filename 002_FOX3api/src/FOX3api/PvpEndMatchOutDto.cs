/*
 * Extends the PvP tournament view with earned ranking points, level-up info, the match report, a
 * reward, and global and league point totals.
 */
namespace FOX3api {
	public class PvpEndMatchOutDto: PvpGetTournamentOutDto {
		public PvpEndMatchOutDto() { }
		public int earnedRankingPoints { get; set; }
		public LevelUpInfo levelUpInfo { get; set; }
		public MatchReport matchReport { get; set; }
		public PlayersAndItemsReward reward { get; set; }
		public long totalGlobalRankingPoints { get; set; }
		public long totalLeagueRankingPoints { get; set; }
	}
}
