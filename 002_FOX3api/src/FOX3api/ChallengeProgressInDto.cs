 /*
  * Input payload that names a story by its integer id for a challenge progress request.
  */
 namespace FOX3api
{
	public class ChallengeProgressInDto : BaseInputDto
	{
		public int storyId {get;set;}
	}
 }
