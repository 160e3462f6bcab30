/*
 * Input payload carrying a list of KadaiSlotData entries, which are sent together in one request.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class AssignKadaiInDto : BaseInputDto
	{
		public List<KadaiSlotData> data {get;set;}
	}
 }
