
/*
 * Adds a deckId to BaseEventInDto, matching GetDivergenceStatusInDto's shape without extending it.
 */
namespace FOX3api {
	public class ResetDivergenceStatusInDto: BaseEventInDto {
		public ResetDivergenceStatusInDto() { }
		public int deckId { get; set; }
	}
}
