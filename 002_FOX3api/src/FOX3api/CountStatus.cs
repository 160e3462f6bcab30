using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 Count status.
	/// Remaining information and reverse time information event for each count informatio count
	/// </summary>
	public class CountStatus
	{
		/// <summary>
		/// Nested map: event type, then id, then remaining count and reset time.
		/// </summary>
		public CountStatus () { }
		/// <summary>
		/// Missing keys have no entry. Read with TryGetValue.
		/// </summary>
		public Dictionary<ConfigEventType, Dictionary<int, CountAndResetTime>> status { get; set; }
	}
}
