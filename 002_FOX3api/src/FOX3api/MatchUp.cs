using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// A duel between two players on a turn, with the kadais each side used.
	/// </summary>
	public class MatchUp : PlayerAction
	{
		public MatchUp()
		{
		}

		public List<int> defKadaiIds { get; set; }

		public MatchUpDroppedKadai matchUpDroppedKadai { get; set; }

		public List<MatchUpUpgradedKadai> matchUpUpgradedKadais { get; set; }

		public List<int> offKadaiIds { get; set; }

		public Outcome outcome { get; set; }

		/// <summary>
		/// Chance of success in percent, for the attacking side.
		/// </summary>
		public int successRate { get; set; }
	}
}
