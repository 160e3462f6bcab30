 /*
  * Result payload that carries item and shop ids alongside the SingleFoxUserOutDto fields.
  */
 namespace FOX3api
{
	public class BuyItemOutDto : SingleFoxUserOutDto
	{
		public int itemId {get;set;}
		public int shopId {get;set;}
	}
 }
