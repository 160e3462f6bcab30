/*
 * Adds a scenarioId to the DeckBaseInDto fields.
 */
namespace FOX3api {
	public class SubstitutePlayersInDto: DeckBaseInDto {
		public SubstitutePlayersInDto() { }
		public int scenarioId { get; set; }
	}
}
