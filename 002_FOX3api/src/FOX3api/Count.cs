using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 Count.
	/// </summary>
	public class Count
	{
		/// <summary>
		/// Holds two counters.
		/// </summary>
		public Count () { }
		/// <summary>
		/// Count: firepower.
		/// </summary>
		public int fire { get; set; }
		/// <summary>
		/// Second counter, alongside fire.
		/// </summary>
		public int potential { get; set; }
	}
}
