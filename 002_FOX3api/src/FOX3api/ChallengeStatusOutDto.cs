 /*
  * Result payload that adds a challenge ticket RecoverableItem and a status report to
  * SingleFoxUserOutDto.
  */
 namespace FOX3api
{
	public class ChallengeStatusOutDto : SingleFoxUserOutDto
	{
		public RecoverableItem challengeTickets {get;set;}
		public ChallengeStatusReport report {get;set;}
	}
 }
