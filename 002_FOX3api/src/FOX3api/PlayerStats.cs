using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// Parameter values with their sums; the same shape holds a player's stats, a boost or a deck total.
	/// </summary>
	public class PlayerStats
	{
		public PlayerStats()
		{
		}

		public Dictionary<ConfigPlayerPrimaryParameter, int> parameters { get; set; }

		public int paramsSum { get; set; }

		public Dictionary<ConfigPlayerSubParameter, int> subParams { get; set; }

		public int subParamsSum { get; set; }
	}
}
