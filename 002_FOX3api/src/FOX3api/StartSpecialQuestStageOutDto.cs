/*
 * Carries the same match-start fields as StartMatchOutDto, but layered on EventCountStatusOutDto's
 * count and exchange data.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class StartSpecialQuestStageOutDto: EventCountStatusOutDto {
		public StartSpecialQuestStageOutDto() { }
		public SimpleMatchResult expectedResult { get; set; }
		public List<SimulationScenario> scenarios { get; set; }
		public Stadium stadium { get; set; }
		public Stamina stamina { get; set; }
	}
}
