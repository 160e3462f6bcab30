 /*
  * Result payload that adds a BasicChallengeUserReport to the SingleFoxUserOutDto fields.
  */
 namespace FOX3api
{
	public class ChallengeProgressOutDto : SingleFoxUserOutDto
	{
		public BasicChallengeUserReport report {get;set;}
	}
 }
