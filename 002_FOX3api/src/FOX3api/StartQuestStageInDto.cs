/*
 * Adds a stageId to the inherited deckId; StartDivergenceMatchInDto extends this type.
 */
namespace FOX3api {
	public class StartQuestStageInDto: StartMatchInDto {
		public StartQuestStageInDto() { }
		public int stageId { get; set; }
	}
}
