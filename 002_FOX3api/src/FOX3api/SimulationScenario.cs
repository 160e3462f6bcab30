using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// One scenario (a chance) of a simulated match and its turns.
	/// </summary>
	public class SimulationScenario
	{
		public SimulationScenario()
		{
		}

		public FocusSequence focusSequence { get; set; }

		public List<GroupKadai> groupKadais { get; set; }

		public int id { get; set; }

		/// <summary>
		/// Comma separated navigator detail ids.
		/// </summary>
		public string navigatorDetailIds { get; set; }

		public List<OpponentSub> opponentSubs { get; set; }

		/// <summary>
		/// Match time of the scenario in seconds.
		/// </summary>
		public int time { get; set; }

		public List<SimulationTurn> turns { get; set; }
	}
}
