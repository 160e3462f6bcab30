/*
 * Adds event-clear and group-clear flags and a GroupLeagueReward to the inherited user fields.
 */
using System;

namespace FOX3api {
	public class GroupLeagueEndMatchOutDto: SingleFoxUserOutDto {
		public GroupLeagueEndMatchOutDto() { }
		public Boolean eventClear { get; set; }
		public Boolean groupClear { get; set; }
		public GroupLeagueReward reward { get; set; }
	}
}
