using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// Exchange result; boughtItem may be absent, so check it for null before use.
	/// </summary>
	public class ExchangePointsOutDto: ExchangeStatusOutDto {
		public ExchangePointsOutDto() { }
		// Optional
		public ConfigItem boughtItem { get; set; }
		//The number of league emblems a user has per region, over all leagues
		public Dictionary<string, Dictionary<int, JsonCompatibleMutableInt>> leagueEmblemsConverted { get; set; }
	}
}
