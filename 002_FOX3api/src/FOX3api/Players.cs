using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// A user's players, keyed by inventory id, and the decks built from them.
	/// </summary>
	public class Players : AbstractChangeableObject
	{
		public Players()
		{
		}

		public int awayTeamDeckId { get; set; }

		public int currentTeamDeckId { get; set; }

		public Dictionary<int, Deck> decks { get; set; }

		public KadaiManager kadaiManager { get; set; }

		public int maxDeckSize { get; set; }

		public int maxInventorySize { get; set; }

		public Dictionary<int, Player> playersByInventoryId { get; set; }
	}
}
