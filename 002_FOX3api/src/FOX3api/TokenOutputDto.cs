
/*
 * Adds lastClientVersion, mdversion, serverTime and token, inherited by SingleFoxUserOutDto and
 * the other token responses.
 */
namespace FOX3api {
  public class TokenOutputDto : AbstractOutputDto {
    public TokenOutputDto() { }

    public string lastClientVersion { get; set; }
    public long mdversion { get; set; }
    public long serverTime { get; set; }
    public string token { get; set; }
  }
}
