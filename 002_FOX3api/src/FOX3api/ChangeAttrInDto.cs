/*
 * Input payload that maps each Attribute to an integer change and is tagged with an event id.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class ChangeAttrInDto : BaseInputDto
	{
		public Dictionary<Attribute, int> change {get;set;}
		public int eventId {get;set;}
	}
 }
