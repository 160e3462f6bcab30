
/*
 * Adds a stageId to the inherited deckId and event fields.
 */
namespace FOX3api {
	public class SelectDivergenceStageInDto: GetDivergenceStatusInDto {
		public SelectDivergenceStageInDto() { }
		public int stageId { get; set; }
	}
}
