using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 config points transfer event.
	/// </summary>
	public class ConfigPointsTransferEvent : ConfigEventMeta
	{
		/// <summary>
		/// Points transfer event. Points move to the event in targetId.
		/// </summary>
		public ConfigPointsTransferEvent () { }

		/// <summary>
		/// Points rewards table id.
		/// </summary>
		public int pointsRewardsTableId { get; set; }
		/// <summary>
		/// Ranking reward table id.
		/// </summary>
		public int rankingRewardTableId { get; set; }
		/// <summary>
		/// Move the target (right side) is configured for target event ID.
		/// Points will not work if the event ended, but you can ranking only.
		/// </summary>
		public int targetId { get; set; }
	}
}
