 /*
  * Interactive match input that adds an integer event id to InteractiveMatchInDto.
  */
 namespace FOX3api
{
	public class EndDivergenceMatchInDto : InteractiveMatchInDto
	{
		public int eventId {get;set;}
	}
 }
