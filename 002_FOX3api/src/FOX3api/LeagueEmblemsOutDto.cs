using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// League emblem counts per region, with the same shape as in the points exchange response.
	/// </summary>
	public class LeagueEmblemsOutDto: SingleFoxUserOutDto {
		public LeagueEmblemsOutDto() { }
		//The number of league emblems a user has per region, over all leagues
		public Dictionary<string, Dictionary<int, JsonCompatibleMutableInt>> leagueEmblemsConverted { get; set; }
	}
}
