/*
 * Holds a list of present ids beyond BaseInputDto's fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class TransferFromPresentBoxInDto: BaseInputDto {
		public TransferFromPresentBoxInDto() { }
		public List<int> transferedPlayersPresentId { get; set; }
	}
}
