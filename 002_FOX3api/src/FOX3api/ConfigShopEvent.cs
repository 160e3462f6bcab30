using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 ConfigShopEvent.
	/// </summary>
	public class ConfigShopEvent : ConfigEventMeta
	{
		/// <summary>
		/// Shop event that points to a discount through a string id.
		/// </summary>
		public ConfigShopEvent () { }

		/// <summary>
		/// Shop mute events are eventIds for HTML file name.
		/// Read.
		/// </summary>
		public string targetDiscountId { get; set; }
	}
}
