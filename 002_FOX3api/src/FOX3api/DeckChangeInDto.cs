 /*
  * Deck input that adds a deck id and flags marking it as the current team deck or the away team
  * deck.
  */
 namespace FOX3api
{
	public class DeckChangeInDto : DeckBaseInDto
	{
		public bool awayTeamDeck {get;set;}
		public bool currentTeamDeck {get;set;}
		public int deckId {get;set;}
	}
 }
