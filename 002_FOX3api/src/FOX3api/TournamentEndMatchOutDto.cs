/*
 * Adds a clear flag and a TournamentReward to the inherited user fields.
 */
using System;

namespace FOX3api {
	public class TournamentEndMatchOutDto: SingleFoxUserOutDto {
		public TournamentEndMatchOutDto() { }
		public Boolean clear { get; set; }
		public TournamentReward reward { get; set; }
	}
}
