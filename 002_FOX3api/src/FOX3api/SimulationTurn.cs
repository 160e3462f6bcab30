using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// One turn of a simulated scenario.
	/// </summary>
	public class SimulationTurn
	{
		public SimulationTurn()
		{
		}

		public Gauge gauge { get; set; }

		/// <summary>
		/// Comma separated navigator detail ids.
		/// </summary>
		public string navigatorDetailIds { get; set; }

		/// <summary>
		/// Keyed by position id.
		/// </summary>
		public Dictionary<int, PlayerStatus> opponentPlayerStatuses { get; set; }

		public GoalSide side { get; set; }

		/// <summary>
		/// Keyed by position id.
		/// </summary>
		public Dictionary<int, PlayerStatus> userPlayerStatuses { get; set; }
	}
}
