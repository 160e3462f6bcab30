using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// One owned player card. parameters include boosts; baseParameters leave them out.
	/// </summary>
	public class Player : AbstractChangeableObject
	{
		public Player()
		{
		}

		public PlayerStats baseParameters { get; set; }

		/// <summary>
		/// Boosted amounts per parameter; null when the player has no boost.
		/// </summary>
		public PlayerStats boost { get; set; }

		public int experience { get; set; }

		/// <summary>
		/// Config player id (ConfigPlayer).
		/// </summary>
		public int id { get; set; }

		public Kadai inTrainingKadai { get; set; }

		public int inventoryId { get; set; }

		public Dictionary<int, Kadai> kadaiSkills { get; set; }

		public Dictionary<int, Kadai> kadais { get; set; }

		public int level { get; set; }

		public PlayerStats parameters { get; set; }

		public int potentialRating { get; set; }

		public int rarity { get; set; }

		public int rebirths { get; set; }
	}
}
