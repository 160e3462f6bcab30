
/*
 * Adds an eventId on top of the stageId and deckId it inherits.
 */
namespace FOX3api {
	public class StartDivergenceMatchInDto: StartQuestStageInDto {
		public StartDivergenceMatchInDto() { }
		public int eventId { get; set; }
	}
}
