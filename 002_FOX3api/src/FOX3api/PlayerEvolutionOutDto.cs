/*
 * Reports the TP consumed, a success flag and a Player alongside the inherited user fields.
 */
using System;

namespace FOX3api {
	public class PlayerEvolutionOutDto: SingleFoxUserOutDto {
		public PlayerEvolutionOutDto() { }
		public Int32 consumedTp { get; set; }
		public Boolean success { get; set; }
		public Player trainedPlayer { get; set; }
	}
}
