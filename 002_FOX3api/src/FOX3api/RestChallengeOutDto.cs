/*
 * Adds a turnSkipped flag to the inherited user fields.
 */
using System;

namespace FOX3api {
	public class RestChallengeOutDto: SingleFoxUserOutDto {
		public RestChallengeOutDto() { }
		public Boolean turnSkipped { get; set; }
	}
}
