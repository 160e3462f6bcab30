/*
 * Holds the PvP season, the user's season data, the previous-season result, and friend rankings
 * grouped under integer league keys.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class PvpGetStatusOutDto: SingleFoxUserOutDto {
		public PvpGetStatusOutDto() { }
		public Dictionary<int, List<DetailedRankingData>> friendsRankingPerLeague { get; set; }
		public PvpPreviousSeasonResult previousSeasonResult { get; set; }
		public PvpSeason season { get; set; }
		public PvpSeasonData userData { get; set; }
	}
}
