/*
 * Adds a tutorial flag and a stageId to InteractiveMatchInDto's optional match and skip fields.
 */
namespace FOX3api {
	public class EndQuestStageInDto: InteractiveMatchInDto {
		public EndQuestStageInDto() { }
		public bool isTutorial { get; set; }
		public int stageId { get; set; }
	}
}
