
/*
 * Adds one opponent PublicUser to the inherited user fields.
 */
namespace FOX3api {
  public class PvpOpponentOutputDto : SingleFoxUserOutDto {
    public PvpOpponentOutputDto() { }
    public PublicUser opponent { get; set; }
  }
}
