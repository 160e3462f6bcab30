/*
 * Carries only a deckId beyond BaseInputDto's fields.
 */
namespace FOX3api {
	public class GetQuestStatusInDto: BaseInputDto {
		public GetQuestStatusInDto() { }
		public int deckId { get; set; }
	}
}
