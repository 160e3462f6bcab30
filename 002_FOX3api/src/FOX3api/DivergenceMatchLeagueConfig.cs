using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 DivergenceMatchLeagueConfig.
	/// </summary>
	public class DivergenceMatchLeagueConfig : ConditionalAccessObject
	{
		/// <summary>
		/// League inside a divergence difficulty, listing its entry stage ids.
		/// </summary>
		public DivergenceMatchLeagueConfig () { }
		
		/// <summary>
		/// Banner name shown for this league.
		/// </summary>
		public string banner { get; set; }
		/// <summary>
		/// API2 entry into a class stage ID's List.
		/// </summary>
		public List<int> entryStagesId { get; set; }
		/// <summary>
		/// API2 Intensity Classification.
		/// </summary>
		public ConfigDivergenceLeague league { get; set; }
		/// <summary>
		/// API2 tournament into a class where web.
		/// </summary>
		public string webview { get; set; }
	}
}
