using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 DurationManager.
	/// </summary>
	public class DurationManager
	{
		/// <summary>
		/// Id paired with an expiration timestamp.
		/// </summary>
		public DurationManager () { }

		/// <summary>
		/// Validity period information management expires.
		/// </summary>
		public long expiration { get; set; }
		/// <summary>
		/// Identifier.
		/// </summary>
		public int id { get; set; }
	}
}
