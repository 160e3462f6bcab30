 /*
  * Input payload naming an item id together with the id of the shop it belongs to.
  */
 namespace FOX3api
{
	public class BuyItemInDto : BaseInputDto
	{
		public int itemId {get;set;}
		public int shopId {get;set;}
	}
 }
