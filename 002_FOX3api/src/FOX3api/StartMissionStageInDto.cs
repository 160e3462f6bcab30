/*
 * Adds an eventId and a level to the inherited deckId.
 */
namespace FOX3api {
	public class StartMissionStageInDto: StartMatchInDto {
		public StartMissionStageInDto() { }
		public int eventId { get; set; }
		public int level { get; set; }
	}
}
