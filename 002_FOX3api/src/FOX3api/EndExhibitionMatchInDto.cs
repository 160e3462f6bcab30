 /*
  * Interactive match input naming a match id and a story id, with a tutorial flag.
  */
 namespace FOX3api
{
	public class EndExhibitionMatchInDto : InteractiveMatchInDto
	{
		public bool isTutorial {get;set;}
		public int matchId {get;set;}
		public int storyId {get;set;}
	}
 }
