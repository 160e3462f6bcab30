/*
 * Returns an expected SimpleMatchResult, a scenario list and a remainingSubs count with the token
 * fields but no FoxUser.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class SubstitutePlayersOutDto: TokenOutputDto {
		public SubstitutePlayersOutDto() { }
		public SimpleMatchResult expectedResult { get; set; }
		public int remainingSubs { get; set; }
		public List<SimulationScenario> scenarios { get; set; }
	}
}
