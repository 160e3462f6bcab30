using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// The challenge days: the current one, the total and those with a match.
	/// </summary>
	public class TurnSchedule
	{
		public TurnSchedule()
		{
		}

		public int currentTurn { get; set; }

		public List<int> matchPositions { get; set; }

		public int totalTurns { get; set; }
	}
}
