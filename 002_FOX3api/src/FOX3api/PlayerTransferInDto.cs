/*
 * Holds a single list of player inventory ids under transferedPlayersInventoryId.
 */
using System.Collections.Generic;

namespace FOX3api {
  public class PlayerTransferInDto : BaseInputDto {
    public PlayerTransferInDto() { }
    public List<int> transferedPlayersInventoryId { get; set; }
  }
}
