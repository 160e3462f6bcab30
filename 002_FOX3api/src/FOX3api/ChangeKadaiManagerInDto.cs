 /*
  * Input payload that holds a single integer, the id of the new kadai manager.
  */
 namespace FOX3api
{
	public class ChangeKadaiManagerInDto : BaseInputDto
	{
		public int newManagerId {get;set;}
	}
 }
