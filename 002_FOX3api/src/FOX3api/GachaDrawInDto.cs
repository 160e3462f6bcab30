/*
 * Adds a list of inventory ids, a retry flag and a sheetId to BaseEventInDto's fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class GachaDrawInDto: BaseEventInDto {
		public GachaDrawInDto() { }
		public List<int> inventoryIds { get; set; }
		public bool retry { get; set; }
		public int sheetId { get; set; }
	}
}
