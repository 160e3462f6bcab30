/*
 * Adds a divisionId and a matchId to the inherited deckId.
 */
namespace FOX3api {
	public class StartDivisionMatchInDto: StartMatchInDto {
		public StartDivisionMatchInDto() { }
		public int divisionId { get; set; }
		public int matchId { get; set; }
	}
}
