/*
 * Implements IStartMatchResponse on top of the user fields, carrying the expected
 * SimpleMatchResult, simulation scenarios, stadium, stamina and an optional GroupKadai list.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class StartMatchOutDto: SingleFoxUserOutDto, IStartMatchResponse {
		public StartMatchOutDto() { }
		// optional
		public List<GroupKadai> allMatchGroupKadais { get; set; }
		public SimpleMatchResult expectedResult { get; set; }
		public List<SimulationScenario> scenarios { get; set; }
		public Stadium stadium { get; set; }
		public Stamina stamina { get; set; }
	}
}
