/*
 * Holds the expected result, scenarios and stadium like StartMatchOutDto, but adds friendId and
 * resetTime and has no stamina or group kadai list.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class StartFriendlyMatchOutDto: SingleFoxUserOutDto {
		public StartFriendlyMatchOutDto() { }
		public SimpleMatchResult expectedResult { get; set; }
		public string friendId { get; set; }
		public long resetTime { get; set; }
		public List<SimulationScenario> scenarios { get; set; }
		public Stadium stadium { get; set; }
	}
}
