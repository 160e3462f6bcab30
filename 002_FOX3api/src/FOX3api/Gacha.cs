using FOX3api;
using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// API2 gacha.
	/// </summary>
	public class Gacha : AbstractChangeableObject
	{
		/// <summary>
		/// User gacha state per gacha id.
		/// </summary>
		public Gacha () { }

		/// <summary>
		/// API2 boxes gacha.
		/// </summary>
		public Dictionary<int, BoxGacha> boxGachas { get; set; }
		/// <summary>
		/// Re change the draw gacha.
		/// </summary>
		public RetryGacha retryGacha { get; set; }
		/// <summary>
		/// API2 scenario gacha.
		/// </summary>
		public Dictionary<int, ScenarioGacha> scenarioGachas { get; set; }
	}
}
