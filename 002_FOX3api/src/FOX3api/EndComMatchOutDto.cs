 /*
  * Match result payload with a cleared type, level-up info, a match report and a reward, built on
  * LeagueEmblemsOutDto.
  */
 namespace FOX3api
{
	public class EndComMatchOutDto : LeagueEmblemsOutDto
	{
		public ClearedType clearedType {get;set;}
		public LevelUpInfo levelUpInfo {get;set;}
		public MatchReport matchReport {get;set;}
		public PlayersAndItemsReward reward {get;set;}
	}
 }
