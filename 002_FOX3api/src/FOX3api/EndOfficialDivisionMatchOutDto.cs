/*
 * Extends EndComMatchOutDto with an area PlayersAndItemsReward, a DroppedKadai list, navigator
 * comment and image strings, the next division, league-division and match ids, and an integer list
 * of unlocked kadai managers.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class EndOfficialDivisionMatchOutDto: EndComMatchOutDto {
		public EndOfficialDivisionMatchOutDto() { }
		public PlayersAndItemsReward areaReward { get; set; }
		public List<DroppedKadai> droppedKadaiList { get; set; }
		public string navigatorComment { get; set; }
		public string navigatorImage { get; set; }
		public int nextDivisionId { get; set; }
		public int nextLeagueDivisionId { get; set; }
		public int nextMatchId { get; set; }
		public List<int> unlockedKadaiManagers { get; set; }
	}
}
