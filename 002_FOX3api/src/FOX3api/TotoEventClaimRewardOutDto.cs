/*
 * Adds a PresentedItem list to the inherited user fields.
 */
using System.Collections.Generic;

namespace FOX3api {
  public class TotoEventClaimRewardOutDto : SingleFoxUserOutDto {
    public TotoEventClaimRewardOutDto() { }
    public List<PresentedItem> presentedItems { get; set; }
  }
}
