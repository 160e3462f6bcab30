
/*
 * Wraps one PublicUser; GetPublicProfileOutDto adds its profile counts and points on top.
 */
namespace FOX3api {
	public class PublicUserOutDto : TokenOutputDto {
		public PublicUserOutDto() { }
		public PublicUser user { get; set; }
	}
}
