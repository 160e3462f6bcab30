 /*
  * Common input base, so every derived input payload carries an eventsMd5 string alongside its own
  * fields.
  */
 namespace FOX3api
{
	public class BaseInputDto : BaseDto
	{
		public string eventsMd5 {get;set;}
	}
 }
