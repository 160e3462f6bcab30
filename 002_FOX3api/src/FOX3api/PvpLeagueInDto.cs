/*
 * Carries one leagueId; the PvP join and ranking inputs extend this type.
 */
namespace FOX3api {
  public class PvpLeagueInDto : BaseInputDto {
    public PvpLeagueInDto() { }
    public int leagueId { get; set; }
  }
}
