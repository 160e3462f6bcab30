
/*
 * Adds a code string to BaseEventInDto's fields.
 */
namespace FOX3api {
	public class SerialCodeClaimInDto: BaseEventInDto {
		public SerialCodeClaimInDto() { }
		public string code { get; set; }
	}
}
