
/*
 * Adds a difficulty level and a leagueId to the inherited deckId and event fields.
 */
namespace FOX3api {
	public class SelectDivergenceDifficultyInDto: GetDivergenceStatusInDto {
		public SelectDivergenceDifficultyInDto() { }
		public int difficultyLevel { get; set; }
		public int leagueId { get; set; }
	}
}
