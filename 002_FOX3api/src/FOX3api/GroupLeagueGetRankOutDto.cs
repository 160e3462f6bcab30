/*
 * Derives directly from AbstractOutputDto rather than TokenOutputDto, holding a groupId and its
 * GroupLeagueRank list.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class GroupLeagueGetRankOutDto: AbstractOutputDto {
		public GroupLeagueGetRankOutDto() { }
		public int groupId { get; set; }
		public List<GroupLeagueRank> ranking { get; set; }
	}
}
