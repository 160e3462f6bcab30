using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 divide official competition.
	/// </summary>
	public class DivisionOfficialMatch
	{
		/// <summary>
		/// One official match, holding its config, the opponent and the result.
		/// </summary>
		public DivisionOfficialMatch () { }

		/// <summary>
		/// API2 configuration of the official competition.
		/// </summary>
		public ConfigDivisionOfficialMatch config { get; set; }
		/// <summary>
		/// API2 simple match results.
		/// </summary>
		public SimpleMatchResult matchResult { get; set; }
		/// <summary>
		/// PublicUser API2 opposing.
		/// </summary>
		public PublicUser opponent { get; set; }
	}
}
