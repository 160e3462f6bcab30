using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// Score of a played match, from the user's side.
	/// </summary>
	public class MatchReport
	{
		public MatchReport()
		{
		}

		/// <summary>
		/// Kadai firing counts keyed by player inventory id, then kadai id.
		/// </summary>
		public Dictionary<int, Dictionary<int, Count>> firedKadaisByPlayerInvId { get; set; }

		public int opponentPK { get; set; }

		public int opponentScore { get; set; }

		public int userPK { get; set; }

		public int userScore { get; set; }
	}
}
