/*
 * Adds a leagueId to InteractiveMatchInDto's optional match and skip fields.
 */
namespace FOX3api {
	public class PvpEndMatchInDto : InteractiveMatchInDto {
    public PvpEndMatchInDto() { }
    public int leagueId { get; set; }
  }
}
