/*
 * Adds a PresentedItem rewards list to the inherited user fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class SerialCodeClaimOutDto: SingleFoxUserOutDto {
		public SerialCodeClaimOutDto() { }
		public List<PresentedItem> rewards { get; set; }
	}
}
