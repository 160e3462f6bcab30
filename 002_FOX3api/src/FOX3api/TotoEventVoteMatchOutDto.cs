
/*
 * Adds one reward ConfigItem to the inherited user fields.
 */
namespace FOX3api {
  public class TotoEventVoteMatchOutDto : SingleFoxUserOutDto {
    public TotoEventVoteMatchOutDto() { }
    public ConfigItem rewardItem { get; set; }
  }
}
