 /*
  * Input base that adds an integer event id on top of BaseInputDto's eventsMd5 string.
  */
 namespace FOX3api
{
	public class BaseEventInDto : BaseInputDto
	{
		public int eventId {get;set;}
	}
 }
