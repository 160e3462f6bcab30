 /*
  * Event input payload with a gacha id, so each request carries gachaId, eventId and eventsMd5.
  */
 namespace FOX3api
{
	public class BoxGachaResetInDto : BaseEventInDto
	{
		public int gachaId {get;set;}
	}
 }
