using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 ConfigSpecialMatch.
	/// Special competition events, count restriction only.
	/// </summary>
	public class ConfigSpecialMatch : ConfigCountLimitedEvent
	{
		/// <summary>
		/// Count-limited special match. Entry is gated by joinConditionId, and each result has its
		/// own reward tables.
		/// </summary>
		public ConfigSpecialMatch () { }

		// ※特別試合イベントの「個別試合紹介」に紐付く
		public string afterMatchDescription { get; set; }
		/// <summary>
		/// Match Draw reward item table ID.
		/// </summary>
		public int drawRewardItemTableId { get; set; }
		/// <summary>
		/// Match Draw reward card table ID.
		/// </summary>
		public int drawsRewardPlayerTableId { get; set; }
		/// <summary>
		/// If it clear the last stage of the event.
		/// </summary>
		public string eventFinishedMessage { get; set; }
		/// <summary>
		/// Number of consecutive days to play in.
		/// </summary>
		public int firstPlayRewardItemTableId { get; set; }
		/// <summary>
		/// Number of consecutive days to play in.
		/// </summary>
		public int firstPlayRewardPlayerTableId { get; set; }
		/// <summary>
		/// First reward item table ID.
		/// </summary>
		public int firstWinRewardItemTableId { get; set; }
		/// <summary>
		/// First reward card table ID.
		/// </summary>
		public int firstWinRewardPlayerTableId { get; set; }
		/// <summary>
		/// Web page display of the event block, checking the number of groups.
		/// </summary>
		public int groupId { get; set; }
		/// <summary>
		/// Identifier of ConfigConditions.csv read.
		/// </summary>
		public int joinConditionId { get; set; }
		/// <summary>
		/// Lose match reward item table ID.
		/// </summary>
		public int loseRewardItemTableId { get; set; }
		/// <summary>
		/// Lose match reward card table ID.
		/// </summary>
		public int loseRewardPlayerTableId { get; set; }
		/// <summary>
		/// Opponent description, displayed before the match.
		/// </summary>
		public string opponentDescription { get; set; }
		/// <summary>
		/// The opposing team ID.
		/// </summary>
		public int opponentTeamId { get; set; }
		/// <summary>
		/// Web page display of the event block, to display the message of the excess count.
		/// </summary>
		public string overlimitMessage { get; set; }
		/// <summary>
		/// Minimum technical score to battle in this event match stage.
		/// </summary>
		public int requiredStaminaPoints { get; set; }
		/// <summary>
		/// Won a match reward item table ID.
		/// </summary>
		public int winRewardItemTableId { get; set; }
		/// <summary>
		/// Won a match Reward card table ID.
		/// </summary>
		public int winRewardPlayerTableId { get; set; }
	}
}
