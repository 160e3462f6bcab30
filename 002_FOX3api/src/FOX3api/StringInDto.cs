/*
 * Wraps one str value beyond BaseInputDto's fields.
 */
namespace FOX3api {
	public class StringInDto: BaseInputDto {
		public StringInDto() { }
		public string str { get; set; }
	}
}
