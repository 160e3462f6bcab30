/*
 * Describes one gacha by id: box and step flags, a step total and a list of meta entries.
 */
using System.Collections.Generic;


namespace FOX3api
{
	/// <summary>
	/// API2 gacha config.
	/// </summary>
	public class GachaConfig
	{
		public GachaConfig () { }
		
		public int id { get; set; }
		public bool isBoxGacha { get; set; }
		public bool isStep { get; set; }
		public List<GachaConfigMeta> metas { get; set; }
		public int totalSteps { get; set; }
	}
}
