using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// Represents a particular group leagues event.
	/// </summary>
	public class ConfigGroupLeague
	{
		/// <summary>
		/// Plain config record for one group league: display text, stage count, practice opponents
		/// and the ids of the reward tables paid out by rank and match type. Every field is an
		/// auto-property with a default, so an absent value deserializes as 0 or null.
		/// </summary>
		public ConfigGroupLeague () { }
		
		/// <summary>
		/// Difficulty of the event (as displayed in the blackscreen when the event begins).
		/// </summary>
		public string difficulty { get; set; }
		/// <summary>
		/// Group detail:
		/// Display in FrameRankingWinning.blackScreen.
		/// </summary>
		public string groupDetailsTxt { get; set; }
		/// <summary>
		/// Group Id of this group league.
		/// Used by the client.
		/// </summary>
		public int groupId { get; set; }
		/// <summary>
		/// Name of this group.
		/// Used by the client.
		/// </summary>
		public string groupLeagueName { get; set; }
        /// <summary>
        /// Number of the stage to be displayed in the ranking screen.
        /// Used by the client.
        /// </summary>
        public int numStages { get; set; }
		/// <summary>
		/// Total Points Item Reward Table A when ranking first.
		/// </summary>
		public int officialMatchItemRewardTable { get; set; }
		/// <summary>
		/// Total Points Player Reward Table A.
		/// </summary>
		public int officialMatchPlayerRewardTable { get; set; }
		/// <summary>
		/// Total Points Item Reward Table C.
		/// </summary>
		public int otherItemRewardTable { get; set; }
		/// <summary>
		/// Total Points Player Reward Table C.
		/// </summary>
		public int otherPlayerRewardTable { get; set; }
		/// <summary>
		/// Practice Match Table when making the first match.
		/// </summary>
		public int practiceMatchItemRewardTable { get; set; }
		/// <summary>
		/// Practice Match Table when making the first match.
		/// </summary>
		public int practiceMatchPlayerRewardTable { get; set; }
		/// <summary>
		/// Technical score required for the match with the strongest team.
		/// </summary>
		public int practiceMatchStaminaReq { get; set; }
		/// <summary>
		/// Strong team when you work on a match with the strongest team.
		/// Used by the client.
		/// </summary>
		public string practiceTeamsCSV { get; set; }
		/// <summary>
		/// If you win first place reward table A.
		/// </summary>
		public int rank1ItemRewardTable { get; set; }
		/// <summary>
		/// If you win first place reward table A.
		/// </summary>
		public int rank1PlayerRewardTable { get; set; }
		/// <summary>
		/// If you're second reward table B.
		/// </summary>
		public int rank2ItemRewardTable { get; set; }
		/// <summary>
		/// If you're second reward table B.
		/// </summary>
		public int rank2PlayerRewardTable { get; set; }
		/// <summary>
		/// If in third rewarded table C.
		/// </summary>
		public int rank3ItemRewardTable { get; set; }
		/// <summary>
		/// If in third rewarded table C.
		/// </summary>
		public int rank3PlayerRewardTable { get; set; }
		/// <summary>
		/// The first stage of group.
		/// </summary>
		public int stage1Id { get; set; }
	}
}
