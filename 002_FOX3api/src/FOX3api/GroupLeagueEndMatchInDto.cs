/*
 * Adds an eventId to InteractiveMatchInDto's optional match and skip fields.
 */
namespace FOX3api {
	public class GroupLeagueEndMatchInDto: InteractiveMatchInDto {
		public GroupLeagueEndMatchInDto() { }
		public int eventId { get; set; }
	}
}
