using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// Shared gacha status response; the subclasses add draw results to it.
	/// </summary>
	public class EventCountStatusOutDto: ExchangeStatusOutDto {
		public EventCountStatusOutDto() { }
		public List<GachaAnimationEffect> animationEffects { get; set; }
		/// <summary>
		/// Box gacha status keyed by an int id.
		/// </summary>
		public Dictionary<int, BoxGachaStatus> boxGachaStatus { get; set; }
		public CountStatus eventsCountStatus { get; set; }
		//Only when calling for retry : the remaining count for retrying, and animation ID
		public RetryGacha retryGacha { get; set; }
	}
}
