/*
 * Carries one integer id beyond BaseInputDto's fields, for requests that need nothing more.
 */
namespace FOX3api {
	public class IdInDto: BaseInputDto {
		public IdInDto() { }
		public int id { get; set; }
	}
}
