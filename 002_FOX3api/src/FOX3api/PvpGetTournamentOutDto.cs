/*
 * Holds the season, a tournament name id, the user's league data and LightUser details keyed by
 * integer; PvpEndMatchOutDto extends it.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class PvpGetTournamentOutDto: SingleFoxUserOutDto {
		public PvpGetTournamentOutDto() { }
		public PvpSeason season { get; set; }
		public int tournamentNameId { get; set; }
		public Dictionary<int, LightUser> tournamentUserDetails { get; set; }
		public PvpLeagueData userData { get; set; }
	}
}
