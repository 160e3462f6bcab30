using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 DivergenceMatchDifficultyConfig.
	/// </summary>
	public class DivergenceMatchDifficultyConfig : ConditionalAccessObject
	{
		/// <summary>
		/// Difficulty entry of a divergence match, with its leagues keyed by id.
		/// </summary>
		public DivergenceMatchDifficultyConfig () { }
		
		/// <summary>
		/// Banner name shown for this difficulty.
		/// </summary>
		public string banner { get; set; }
		/// <summary>
		/// API2 difference difficulty.
		/// </summary>
		public ConfigDivergenceDifficulty difficulty { get; set; }
		/// <summary>
		/// API2: Every fifty class IMAP.
		/// </summary>
		public Dictionary<int, DivergenceMatchLeagueConfig> leaguesMap { get; set; }
		/// <summary>
		/// Web view name shown for this difficulty.
		/// </summary>
		public string webview { get; set; }
	}
}
