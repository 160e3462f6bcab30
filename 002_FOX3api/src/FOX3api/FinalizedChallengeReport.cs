using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// API2 FinalizedChallengeReport.
	/// </summary>
	public class FinalizedChallengeReport : BasicChallengeUserReport
	{
		/// <summary>
		/// Challenge report with the balls and players earned.
		/// </summary>
		public FinalizedChallengeReport () { }

		/// <summary>
		/// Ball acquired list which you have set the items earned during the match.
		/// </summary>
		public List<int> ballRewards { get; set; }
		/// <summary>
		/// List of the players that you acquired the player who generated the length of the duration.
		/// </summary>
		public List<PlayerReward> ticketRewards { get; set; }
	}
}
