/*
 * Bundles divisions, official matches, the current division, league-division and official match
 * ids, points, stamina and stats; LoginOutDto nests one as currentQuestStatus.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class GetQuestStatusOutDto: SingleFoxUserOutDto {
		public GetQuestStatusOutDto() { }
		public List<Division> allDivisions { get; set; }
		public int currentDivisionId { get; set; }
		public int currentLeagueDivisionId { get; set; }
		public int currentOfficialMatchId { get; set; }
		public List<DivisionOfficialMatch> officialMatches { get; set; }
		public Points points { get; set; }
		public Stamina stamina { get; set; }
		public DivisionStats stats { get; set; }
	}
}
