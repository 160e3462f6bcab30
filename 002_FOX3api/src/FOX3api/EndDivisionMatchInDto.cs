 /*
  * Interactive match input naming a division id and a match id, with a tutorial flag.
  */
 namespace FOX3api
{
	public class EndDivisionMatchInDto : InteractiveMatchInDto
	{
		public int divisionId {get;set;}
		public bool isTutorial {get;set;}
		public int matchId {get;set;}
	}
 }
