
/*
 * Adds a deckId to BaseEventInDto; both divergence select inputs extend this type.
 */
namespace FOX3api {
	public class GetDivergenceStatusInDto: BaseEventInDto {
		public GetDivergenceStatusInDto() { }
		public int deckId { get; set; }
	}
}
