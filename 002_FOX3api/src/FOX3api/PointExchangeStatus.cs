using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// How often each item of one point exchange event has been taken.
	/// </summary>
	public class PointExchangeStatus
	{
		public PointExchangeStatus()
		{
		}

		public int exchangeEventId { get; set; }

		public List<ItemBuyCount> itemsStatus { get; set; }
	}
}
