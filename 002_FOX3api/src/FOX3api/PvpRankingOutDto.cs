/*
 * Returns global and league PvpRanking values together with a RankingType and the token fields.
 */
using FOX3api;

namespace FOX3api {
  public class PvpRankingOutDto : TokenOutputDto {
    public PvpRankingOutDto() { }
    public PvpRanking globalRanking { get; set; }
    public PvpRanking leagueRanking { get; set; }
    public RankingType rankingType { get; set; }
  }
}
