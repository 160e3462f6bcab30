using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// A gacha draw that may be redrawn remainingCount more times.
	/// </summary>
	public class RetryGacha
	{
		public RetryGacha()
		{
		}

		public List<PlayerReturnType> drawnPlayers { get; set; }

		public int gachaId { get; set; }

		public int remainingCount { get; set; }
	}
}
