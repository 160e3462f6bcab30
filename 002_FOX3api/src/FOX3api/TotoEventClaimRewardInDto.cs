
/*
 * Carries one eventId beyond BaseInputDto's fields.
 */
namespace FOX3api {
  public class TotoEventClaimRewardInDto : BaseInputDto {
    public TotoEventClaimRewardInDto() { }
    public int eventId { get; set; }
  }
}
