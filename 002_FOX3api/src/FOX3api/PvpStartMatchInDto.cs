namespace FOX3api {
  /// <summary>
  /// PVP match start request for the given league.
  /// </summary>
  public class PvpStartMatchInDto : BaseInputDto {
    public PvpStartMatchInDto() { }
    public int leagueId { get; set; }
  }
}
