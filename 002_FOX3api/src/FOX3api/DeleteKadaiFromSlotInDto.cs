/*
 * Input payload carrying a list of KadaiSlotData entries for a delete request.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class DeleteKadaiFromSlotInDto : BaseInputDto
	{
		public List<KadaiSlotData> data {get;set;}
	}
 }
