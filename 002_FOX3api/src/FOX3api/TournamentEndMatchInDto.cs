/*
 * Adds an eventId to InteractiveMatchInDto's optional match and skip fields.
 */
namespace FOX3api {
	public class TournamentEndMatchInDto: InteractiveMatchInDto {
		public TournamentEndMatchInDto() { }
		public int eventId { get; set; }
	}
}
