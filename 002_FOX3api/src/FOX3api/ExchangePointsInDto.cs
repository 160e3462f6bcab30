/*
 * Adds a single itemId to the fields BaseEventInDto already carries.
 */
namespace FOX3api {
	public class ExchangePointsInDto: BaseEventInDto {
		public ExchangePointsInDto() { }
		public int itemId { get; set; }
	}
}
