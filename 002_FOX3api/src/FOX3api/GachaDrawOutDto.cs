using System;
using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// Gacha draw result carrying the drawn players, bonus items and point changes.
	/// </summary>
	public class GachaDrawOutDto: EventCountStatusOutDto {
		public GachaDrawOutDto() { }
		public String animationId { get; set; }
		public List<EventPoint> eventPoints { get; set; }
		/// <summary>
		/// Next step per event and type, in the same nested shape as in the login response.
		/// </summary>
		public Dictionary<int, Dictionary<int, int>> nextStep { get; set; }
		public List<ConfigItem> omakeItems { get; set; }
		/// <summary>
		/// Presents that were delivered as overflow rather than placed directly.
		/// </summary>
		public List<PresentedItem> overflowPresents { get; set; }
		//Indicates if the SE that indicates a win should be played ("win" at red, "going home win" at blue)
		public bool playCheerSE { get; set; }
		public List<PlayerReturnType> players { get; set; }
	}
}
