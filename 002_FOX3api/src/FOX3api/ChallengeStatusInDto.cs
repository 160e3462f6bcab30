/*
 * Input payload that lists the activated specials as integer ids for a challenge status request.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class ChallengeStatusInDto : BaseInputDto
	{
		public List<int> activatedSpecials {get;set;}
	}
 }
