/*
 * Result payload that adds a list of presents and a list of expired presents to
 * LeagueEmblemsOutDto.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class ClaimAllPresentsOutDto : LeagueEmblemsOutDto
	{
		public List<Present> expiredPresents {get;set;}
		public List<Present> presents {get;set;}
	}
 }
