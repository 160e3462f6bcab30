using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 points exchange event model.
	/// </summary>
	public class ConfigPointsExchangeEvent : ConfigEventMeta
	{
		/// <summary>
		/// Exchange event. targetEventId names the event whose points are spent.
		/// </summary>
		public ConfigPointsExchangeEvent () { }

		/// <summary>
		/// Displaying exchange button text.
		/// </summary>
		public string buttonText { get; set; }
		/// <summary>
		/// API2: Points exchange event.
		/// </summary>
		public string exchangeId { get; set; }
		/// <summary>
		/// To see if it's fifa point event
		/// </summary>
		public bool isFifaPointExchange { get; set; }
		/// <summary>
		/// Display text will not possess the points.
		/// </summary>
		public string pointsText { get; set; }
		/// <summary>
		/// Events Identifier to move points.
		/// </summary>
		public int targetEventId { get; set; }
	}
}
