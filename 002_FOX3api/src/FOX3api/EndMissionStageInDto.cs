/*
 * Adds an eventId and a level to the optional match and skip fields of InteractiveMatchInDto.
 */
namespace FOX3api {
	public class EndMissionStageInDto: InteractiveMatchInDto {
		public EndMissionStageInDto() { }
		public int eventId { get; set; }
		public int level { get; set; }
	}
}
