using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 DivisionStatus.
	/// </summary>
	public class DivisionStatus : AbstractChangeableObject
	{
		/// <summary>
		/// Current division progress of the user.
		/// </summary>
		public DivisionStatus () { }

		/// <summary>
		/// ID is official match in progress: unknown.
		/// </summary>
		public int currentOfficialMatchId { get; set; }
		/// <summary>
		/// Current points (= number of points in this League Division).
		/// </summary>
		public int currentPoints { get; set; }
		/// <summary>
		/// Results keyed by match id.
		/// </summary>
		public Dictionary<int, SimpleMatchResult> playedMatches { get; set; }
		/// <summary>
		/// Aggregate statistics.
		/// </summary>
		public Statistics stats { get; set; }
	}
}
