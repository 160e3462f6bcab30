/*
 * Carries ClientEvents plus a three-level vote table; GetCachedEventsOutDto and LoginOutDto both
 * embed this type as a nested value.
 */
using System.Collections.Generic;

namespace FOX3api {

	public class GetEventsOutDto: TokenOutputDto {
		public GetEventsOutDto() { }
		public ClientEvents events { get; set; }
		//Keyed by totoEventId, leagueId and totoMatchId
		public Dictionary<int, Dictionary<string, Dictionary<TotoMatchVoteType, int>>> totoVoteDistribution { get; set; }
	}

}
