using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 ConfigTournamentMeta.
	/// </summary>
	public class ConfigTournamentMeta : ConfigCountLimitedEvent
	{
		/// <summary>
		/// Count-limited tournament event. Promotion, draw and drop are decided by the win counts
		/// in promoteOnWins, drawOnWins and dropOnWins. The XP multipliers here are ints, unlike
		/// the floats in the group league.
		/// </summary>
		public ConfigTournamentMeta () { }

		/// <summary>
		/// Consecutive wins up to the winner finals, draw press.
		/// </summary>
		public int drawOnWins { get; set; }
		/// <summary>
		/// Consecutive losses fall down, up to losing semi-finals.
		/// </summary>
		public int dropOnWins { get; set; }
		/// <summary>
		/// Experience multiplier factor to be used when it is lost.
		/// </summary>
		public int loseXpPerOpponentLvl { get; set; }
		/// <summary>
		/// Amount of pk that can be played.
		/// </summary>
		public int maxPkRounds { get; set; }
		/// <summary>
		/// Rewards table when clears the stage points.
		/// </summary>
		public int pointsRewardTableId { get; set; }
		/// <summary>
		/// Consecutive wins up to the winner stage win press.
		/// </summary>
		public int promoteOnWins { get; set; }
		/// <summary>
		/// Ranking reward table.
		/// </summary>
		public int rankingRewardTableId { get; set; }
		/// <summary>
		/// Display in Web: Stage 1.
		/// </summary>
		public string stage1Name { get; set; }
		/// <summary>
		/// Display in Web: Stage 2.
		/// </summary>
		public string stage2Name { get; set; }
		/// <summary>
		/// Display in Web: Stage 3.
		/// </summary>
		public string stage3Name { get; set; }
		/// <summary>
		/// Display in Web: Stage 4.
		/// </summary>
		public string stage4Name { get; set; }
		/// <summary>
		/// Rewards table when events finish.
		/// </summary>
		public int totalPointsRewardTableId { get; set; }
		/// <summary>
		/// Victory Experience.
		/// </summary>
		public int winXpPerOpponentLvl { get; set; }
	}
}
