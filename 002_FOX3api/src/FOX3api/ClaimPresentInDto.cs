 /*
  * Input payload that names one present by its integer id for a claim request.
  */
 namespace FOX3api
{
	public class ClaimPresentInDto : BaseInputDto
	{
		public int presentId {get;set;}
	}
 }
