
/*
 * Pairs a deckId with the OptimizationType to apply to that deck.
 */
namespace FOX3api {
	public class OptimizeDeckInDto: BaseInputDto {
		public OptimizeDeckInDto() { }
		public int deckId { get; set; }
		public OptimizationType type { get; set; }
	}
}
