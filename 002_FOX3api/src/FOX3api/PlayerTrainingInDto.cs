/*
 * Names one trained player and a list of used players, all by inventory id.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class PlayerTrainingInDto: BaseInputDto {
		public PlayerTrainingInDto() { }
		public int trainedPlayerInventoryId { get; set; }
		public List<int> usedPlayersInventoryId { get; set; }
	}
}
