 /*
  * Input payload carrying a receipt string together with its currency and a separate signed-data
  * string.
  */
 namespace FOX3api
{
	public class ApplyReceiptInputDto : BaseInputDto
	{
		public string currency {get;set;}
		public string googleSignedData {get;set;}
		public string receipt {get;set;}
	}
 }
