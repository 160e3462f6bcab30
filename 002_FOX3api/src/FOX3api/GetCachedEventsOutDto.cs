
/*
 * Nests a complete GetEventsOutDto and an eventsMd5 string under TokenOutputDto's fields.
 */
namespace FOX3api {
	public class GetCachedEventsOutDto: TokenOutputDto {
		public GetCachedEventsOutDto() { }
		public GetEventsOutDto cachedEvents { get; set; }
		public string eventsMd5 { get; set; }
	}

}
