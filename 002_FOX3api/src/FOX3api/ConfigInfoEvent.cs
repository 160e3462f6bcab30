using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// InfoEvent.
	/// </summary>
	public class ConfigInfoEvent : ConfigEventMeta
	{
		/// <summary>
		/// Event meta plus a single flag that also shows the info event on the gacha screen.
		/// </summary>
		public ConfigInfoEvent () { }

		/// <summary>
		/// If true the info event will be displayed in the Gacha.
		/// </summary>
		public bool showInGachaScreen { get; set; }
	}
}
