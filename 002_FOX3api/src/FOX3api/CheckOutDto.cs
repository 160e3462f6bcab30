 /*
  * Result payload that adds an ok flag and a text string to TokenOutputDto.
  */
 namespace FOX3api
{
	public class CheckOutDto : TokenOutputDto
	{
		public bool ok {get;set;}
		public string text {get;set;}
	}
 }
