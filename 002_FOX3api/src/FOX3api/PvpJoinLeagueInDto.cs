/*
 * Adds a deckId to the leagueId inherited from PvpLeagueInDto.
 */
namespace FOX3api {
  public class PvpJoinLeagueInDto : PvpLeagueInDto {
    public PvpJoinLeagueInDto() { }
    public int deckId { get; set; }
  }
}
