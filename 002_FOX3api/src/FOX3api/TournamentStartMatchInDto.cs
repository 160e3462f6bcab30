/*
 * Adds a deckId to BaseEventInDto's fields.
 */
namespace FOX3api {
	public class TournamentStartMatchInDto: BaseEventInDto {
		public TournamentStartMatchInDto() { }
		public int deckId { get; set; }
	}
}
