/*
 * Carries a deckId; the division, exhibition, friendly, mission and quest start inputs all extend
 * it.
 */
namespace FOX3api {
	public class StartMatchInDto: BaseInputDto {
		public StartMatchInDto() { }
		public int deckId { get; set; }
	}
}
