/*
 * Returns several GetPublicProfileOutDto entries inside one token-bearing response.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class MultiPublicUserOutDto : TokenOutputDto {
		public MultiPublicUserOutDto() { }
		public List<GetPublicProfileOutDto> publicUsers { get; set; }
	}
}
