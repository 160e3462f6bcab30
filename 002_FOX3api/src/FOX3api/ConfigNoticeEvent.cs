using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 config notice event.
	/// Used when the event is an announcement of an event/campaign or widget display.
	/// </summary>
	public class ConfigNoticeEvent : ConfigEventMeta
	{
		/// <summary>
		/// Notice event that ties an announcement to a URL group and a widget group by string id.
		/// showDungeonIcon is used on the server side only.
		/// </summary>
		public ConfigNoticeEvent () { }

		/// <summary>
		/// Sv side only: 
		/// Possible to display dungeon icon or not.
		/// </summary>
		public bool showDungeonIcon { get; set; }
		/// <summary>
		/// Set used when webbrowser displayed (URL setting correspondence).
		/// </summary>
		public string urlGroupId { get; set; }
		/// <summary>
		/// Set when widget is displayed (Widget display setting correspondence).
		/// </summary>
		public string widgetsGroupId { get; set; }
	}
}
