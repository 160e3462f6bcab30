/*
 * Adds a RankingType and a seasonId to the inherited leagueId.
 */
namespace FOX3api {
  public class PvpRankingInDto : PvpLeagueInDto {
    public PvpRankingInDto() { }
    public RankingType rankingType { get; set; }
    public int seasonId { get; set; }
  }
}
