/*
 * Result payload that adds the other user, a single present and an overflowPresents list to
 * SingleFoxUserOutDto.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class AcceptUserInviteOutDto : SingleFoxUserOutDto
	{
		public FoxUser otherUser {get;set;}
		public List<PresentedItem> overflowPresents {get;set;}
		public PresentedItem present {get;set;}
	}
 }
