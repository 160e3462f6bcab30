using System.Collections.Generic;


namespace FOX3api
{
	/// <summary>
	/// API2 gacha meta informatio.
	/// </summary>
	public class GachaConfigMeta : ConfigGachaMeta
	{
		/// <summary>
		/// Draw meta. Each draw yields between drawMin and drawMax items, and omakeItems are given
		/// in addition.
		/// </summary>
		public GachaConfigMeta () { }

		/// <summary>
		/// Maximum of the number of items acquired after attracting.
		/// </summary>
		public int drawMax { get; set; }
		/// <summary>
		/// Minimum of the number of items acquired post-draw.
		/// </summary>
		public int drawMin { get; set; }
		/// <summary>
		/// API2 omake items.
		/// </summary>
		public List<int> omakeItems { get; set; }
	}
}
