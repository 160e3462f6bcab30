/*
 * Returns the user and opponent PK scores, a long seed, stamina and the remaining count with its
 * reset time.
 */
using System;

namespace FOX3api {
	public class TournamentStartMatchOutDto: SingleFoxUserOutDto {
		public TournamentStartMatchOutDto() { }
		public Int32 opponentPkScore { get; set; }
		public CountAndResetTime remaining { get; set; }
		public long seed { get; set; }
		public Stamina stamina { get; set; }
		public Int32 userPkScore { get; set; }
	}
}
