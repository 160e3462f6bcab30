using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Class to define the Kadai event
	/// </summary>
	public class ConfigKadaiSystemEvent : ConfigEventMeta
	{
		/// <summary>
		/// Kadai system event keyed to one manager id. No other data is carried.
		/// </summary>
		public ConfigKadaiSystemEvent () { }

		/// <summary>
		/// Id of the manager with the letter
		/// </summary>
		public int managerId { get; set; }
	}
}
