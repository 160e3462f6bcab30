using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// Two users paired in a tournament phase and the scores of their matches.
	/// </summary>
	public class PvpTournamentMatchingData
	{
		public PvpTournamentMatchingData()
		{
		}

		public List<Score> scores { get; set; }

		public int userId1 { get; set; }

		public int userId2 { get; set; }
	}
}
