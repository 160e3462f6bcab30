using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 CountAndResetTime.
	/// </summary>
	public class CountAndResetTime
	{
		/// <summary>
		/// Remaining uses of a limited action and its reset time as a long timestamp.
		/// </summary>
		public CountAndResetTime () { }

		/// <summary>
		/// API2: Remaining number of times that can be launched.
		/// </summary>
		public int remainingCount { get; set; }
		/// <summary>
		/// API2: How to reverse.
		/// </summary>
		public long resetTime { get; set; }
	}
}
