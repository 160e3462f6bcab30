/*
 * Lists PvpSeasonSummary entries for one leagueId with the token fields.
 */
using System.Collections.Generic;

namespace FOX3api {
  public class PvpHistoryOutputDto : TokenOutputDto {
    public PvpHistoryOutputDto() { }
    public int leagueId { get; set; }
    public List<PvpSeasonSummary> seasonHistory { get; set; }
  }
}
