/*
 * Adds a deckId to BaseEventInDto's fields.
 */
namespace FOX3api {
	public class GroupLeagueStartMatchInDto: BaseEventInDto {
		public GroupLeagueStartMatchInDto() { }
		public int deckId { get; set; }
	}
}
