/*
 * Shared deck input holding a formation id, a captain inventory id, an int-to-int map of players
 * to positions, and a substitutes list of inventory ids.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class DeckBaseInDto : BaseInputDto
	{
		public int captainInvId {get;set;}
		public int formationId {get;set;}
		public Dictionary<int, int> playersInvIdToPositions {get;set;}
		public List<int> substitutesByInvId {get;set;}
	}
 }
