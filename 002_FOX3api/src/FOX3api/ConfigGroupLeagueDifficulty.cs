using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// The difficulty of the individual group leagues events.
	/// </summary>
	public class ConfigGroupLeagueDifficulty
	{
		/// <summary>
		/// Per-difficulty settings shared by every group listed in groupIdsCSV. The point values
		/// and XP multipliers are floats or ints scaled by opponent level, so a zero here gives no
		/// points or XP for that result.
		/// </summary>
		public ConfigGroupLeagueDifficulty() { }

		/// <summary>
		/// Reward table for first place when there are single ranking in all groups in that difficulty.
		/// </summary>
		public int allRank1ItemRewardTable { get; set; }
		/// <summary>
		/// Reward table for first place when there are single ranking in all groups in that difficulty.
		/// </summary>
		public int allRank1PlayerRewardTable { get; set; }
		/// <summary>
		/// Id of this difficulty.
		/// </summary>
		public int difficultyId { get; set; }
		/// <summary>
		/// Display in FrameRankingWinning.banner.
		/// </summary>
		public string difficultyName { get; set; }
		/// <summary>
		/// Experience multiplier to add when the match is a draw.
		/// </summary>
		public float drawXpPerOpponentLvl { get; set; }
		/// <summary>
		/// Reward table that awards when the first time you play a match in this difficulty.
		/// </summary>
		public int firstClearItemRewardTable { get; set; }
		/// <summary>
		/// Reward table that awards when the first time you play a match in this difficulty.
		/// </summary>
		public int firstClearPlayerRewardTable { get; set; }
		/// <summary>
		/// In which it is possible to play in this difficulty.
		/// </summary>
		public string groupIdsCSV { get; set; }
		/// <summary>
		/// Experience multiplier to add when a match is lost.
		/// </summary>
		public float loseXpPerOpponentLvl { get; set; }
		/// <summary>
		/// Points earned when a match is drawn.
		/// </summary>
		public int matchDrawPoints { get; set; }
		/// <summary>
		/// Points earned when a match is lost.
		/// </summary>
		public int matchLosePoints { get; set; }
		/// <summary>
		/// Points earned when a match is won.
		/// </summary>
		public int matchWinPoints { get; set; }
		/// <summary>
		/// Team the "friend" in the stages dungeon page. This is different from the group league stage which uses the team from Stage.
		/// </summary>
		public int rivalTeamId { get; set; }
		/// <summary>
		/// Experience multiplier to add when the match is won.
		/// </summary>
		public float winXpPerOpponentLvl { get; set; }
		 
	}
}
