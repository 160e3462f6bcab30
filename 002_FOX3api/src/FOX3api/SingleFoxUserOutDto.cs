
/*
 * Adds a FoxUser to TokenOutputDto and serves as the base for many responses.
 */
namespace FOX3api {
	public class SingleFoxUserOutDto : TokenOutputDto {
		public SingleFoxUserOutDto() { }
		public FoxUser foxUser { get; set; }
	}
}
