using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// A reward of players, items and presents on top of the base counts.
	/// </summary>
	public class PlayersAndItemsReward : BaseReward
	{
		public PlayersAndItemsReward()
		{
		}

		public List<PlayerReturnType> configPlayerIds { get; set; }

		public List<int> items { get; set; }

		public List<PresentedItem> presents { get; set; }
	}
}
