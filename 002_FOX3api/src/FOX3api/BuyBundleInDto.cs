 /*
  * Input payload that names one bundle by its integer id for a purchase.
  */
 namespace FOX3api
{
	public class BuyBundleInDto : BaseInputDto
	{
		public int bundleId {get;set;}
	}
 }
