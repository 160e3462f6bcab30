/*
 * Wraps one str value directly on AbstractOutputDto rather than TokenOutputDto.
 */
namespace FOX3api {
	public class StringOutDto: AbstractOutputDto {
		public StringOutDto() { }
		public string str { get; set; }
	}
}
