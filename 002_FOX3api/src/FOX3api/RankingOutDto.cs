/*
 * Holds points, rank and size integers with two DetailedRankingData lists, the full ranking and
 * the part around the user.
 */
using System.Collections.Generic;

namespace FOX3api {

  public class RankingOutDto : TokenOutputDto {
    public RankingOutDto() { }
    public int points { get; set; }
    public int rank { get; set; }
    public List<DetailedRankingData> ranking { get; set; }
    public List<DetailedRankingData> rankingAroundUser { get; set; }
    public int size { get; set; }
  }
}
