/*
 * Small data holders with no logic: item amounts and remaining buy counts, a user's item
 * collections keyed several ways, an int box and a generic two-value pair.
 */
using System.Collections.Generic;

namespace FOX3api
{
	public class IncludedItem
	{
		public IncludedItem()
		{
		}

		public int amount { get; set; }

		public int itemId { get; set; }
	}
	public class ItemBuyCount
	{
		public ItemBuyCount()
		{
		}

		public int id { get; set; }

		public int remainingCount { get; set; }
	}
	public class Items : AbstractChangeableObject
	{
		public Items()
		{
		}

		/// <summary>
		/// A three-level lookup from a string key through two int keys to an int. The indexer
		/// throws on a missing key at any level, so use TryGetValue at each step.
		/// </summary>
		public Dictionary<string, Dictionary<int, Dictionary<int, int>>> clubEmblems { get; set; }

		public Dictionary<ConfigRecoveryType, List<ExpireRecoveryItem>> expireRecoveryItems { get; set; }

		public Dictionary<string, int> gachaTicketItems { get; set; }

		public Dictionary<string, Dictionary<int, int>> leagueEmblems { get; set; }

		public Dictionary<ConfigRecoveryType, int> recoveryItems { get; set; }
	}
	public class JsonCompatibleMutableInt
	{
		public JsonCompatibleMutableInt()
		{
		}

		public int value { get; set; }
	}
	public class JsonPair<L, R>
	{
		public JsonPair()
		{
		}

		public L left { get; set; }

		public R right { get; set; }
	}
}
