using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Represents a Group League event.
	/// </summary>
	public class ConfigGroupLeagueMeta : ConfigEventMeta
	{
		/// <summary>
		/// Adds only the ordered difficulty list to the common event meta. The order in the CSV is
		/// the display order.
		/// </summary>
		public ConfigGroupLeagueMeta () { }

		/// <summary>
		/// Difficulty list (5,4,3,2,1) to be displayed in the ranking screen.
		/// </summary>
		public string difficultiesInCSV { get; set; }
	}
}
