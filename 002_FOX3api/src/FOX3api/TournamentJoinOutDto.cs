/*
 * Reports the remaining count with its reset time, the required stamina, the tournament level and
 * an integer list of win rewards.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class TournamentJoinOutDto: SingleFoxUserOutDto {
		public TournamentJoinOutDto() { }
		public CountAndResetTime remaining { get; set; }
		public int reqStamina { get; set; }
		public int tournamentLvl { get; set; }
		public List<int> winRewards { get; set; }
	}
}
