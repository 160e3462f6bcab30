/*
 * Returns expired Present entries, a Player list under presents, and a tp integer with the user
 * fields.
 */
using System;
using System.Collections.Generic;

namespace FOX3api {
	public class TransferFromPresentBoxOutDto: SingleFoxUserOutDto {
		public TransferFromPresentBoxOutDto() { }
		public List<Present> expiredPresents { get; set; }
		public List<Player> presents { get; set; }
		public Int32 tp { get; set; }
	}
}
