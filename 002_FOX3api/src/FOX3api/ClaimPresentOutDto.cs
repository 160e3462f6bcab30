 /*
  * Result payload that adds a single Present to the LeagueEmblemsOutDto fields.
  */
 namespace FOX3api
{
	public class ClaimPresentOutDto : LeagueEmblemsOutDto
	{
		public Present present {get;set;}
	}
 }
