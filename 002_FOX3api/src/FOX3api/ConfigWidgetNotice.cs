using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Config widget notice.
	/// </summary>
	public class ConfigWidgetNotice : ConfigBaseObject2
	{
		/// <summary>
		/// Widget entry. It is shown only when active is true.
		/// </summary>
		public ConfigWidgetNotice () { }
		
		/// <summary>
		/// Widget: Display enabled.
		/// </summary>
		public bool active { get; set; }
		/// <summary>
		/// Widget text to display it.
		/// </summary>
		public string title { get; set; }
		/// <summary>
		/// Widget name.
		/// Found that the display should be in the configuration file in the adf directory (Config / ppl.adf).
		/// </summary>
		public string widgetName { get; set; }
	}
}
