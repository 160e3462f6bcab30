/*
 * Returns current and expired Present lists side by side with the token fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class PresentsOutDto : TokenOutputDto {
		public PresentsOutDto() { }
		public List<Present> expiredPresents { get; set; }
		public List<Present> presents { get; set; }
	}
}
