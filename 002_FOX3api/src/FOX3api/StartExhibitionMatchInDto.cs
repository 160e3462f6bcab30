/*
 * Adds a matchId, storyId and turn to the inherited deckId.
 */
namespace FOX3api {
	public class StartExhibitionMatchInDto: StartMatchInDto {
		public StartExhibitionMatchInDto() { }
		public int matchId { get; set; }
		public int storyId { get; set; }
		public int turn { get; set; }
	}
}
