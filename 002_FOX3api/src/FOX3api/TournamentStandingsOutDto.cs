/*
 * Groups Standing lists under Progress keys and adds the remaining CountAndResetTime.
 */
using System;
using System.Collections.Generic;

namespace FOX3api {
	public class TournamentStandingsOutDto: SingleFoxUserOutDto {
		public TournamentStandingsOutDto() { }
		public CountAndResetTime remaining { get; set; }
		public Dictionary<Progress, List<Standing>> standings { get; set; }
	}
}
