/*
 * Adds a difficultyId and a groupId to BaseEventInDto's fields.
 */
namespace FOX3api {
	public class GroupLeagueJoinInDto: BaseEventInDto {
		public GroupLeagueJoinInDto() { }
		public int difficultyId { get; set; }
		public int groupId { get; set; }
	}
}
