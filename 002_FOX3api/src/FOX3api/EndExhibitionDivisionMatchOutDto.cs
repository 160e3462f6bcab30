/*
 * Extends the com-match result with an area reward, ball and ticket counts, an upgraded kadai
 * list, and a psuedoKadaiCompleted flag.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class EndExhibitionDivisionMatchOutDto : EndComMatchOutDto
	{
		public PlayersAndItemsReward areaReward {get;set;}
		public int balls {get;set;}
		public bool psuedoKadaiCompleted {get;set;}
		public int tickets {get;set;}
		public List<UpgradedKadai> upgradedKadaiList {get;set;}
	}
 }
