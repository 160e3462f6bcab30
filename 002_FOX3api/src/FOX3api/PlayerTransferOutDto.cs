/*
 * Adds a bonusItems integer list to the inherited user fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class PlayerTransferOutDto: SingleFoxUserOutDto {
		public PlayerTransferOutDto() { }
		public List<int> bonusItems { get; set; }
	}
}
