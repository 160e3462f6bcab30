 /*
  * Input payload naming a card id along with its level, limit break, rarity and skill level.
  */
 namespace FOX3api
{
	public class AddCardInDto : BaseInputDto
	{
		public int cardId {get;set;}
		public int level {get;set;}
		public int limitBreak {get;set;}
		public int rarity {get;set;}
		public int skillLevel {get;set;}
	}
 }
