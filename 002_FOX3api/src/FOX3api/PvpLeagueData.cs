using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// The user's place in the current pvp tournament.
	/// </summary>
	public class PvpLeagueData
	{
		public PvpLeagueData()
		{
		}

		public TournamentPhase currentTournamentPhase { get; set; }

		public int matchRound { get; set; }

		public Dictionary<TournamentPhase, List<PvpTournamentMatchingData>> tournament { get; set; }
	}
}
