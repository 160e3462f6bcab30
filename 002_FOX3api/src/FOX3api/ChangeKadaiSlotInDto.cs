 /*
  * Input payload naming a player inventory id along with the old and new kadai slot ids.
  */
 namespace FOX3api
{
	public class ChangeKadaiSlotInDto : BaseInputDto
	{
		public int kadaiNewSlotId {get;set;}
		public int kadaiOldSlotId {get;set;}
		public int playerInvId {get;set;}
	}
 }
