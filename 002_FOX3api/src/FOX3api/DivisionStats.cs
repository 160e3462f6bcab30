using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 division statistics.
	/// </summary>
	public class DivisionStats
	{
		/// <summary>
		/// Win, draw and loss record plus the promotion and demotion bounds.
		/// </summary>
		public DivisionStats () { }

		/// <summary>
		/// Current points in this division.
		/// </summary>
		public int currentPoints { get; set; }
		/// <summary>
		/// Draw count.
		/// </summary>
		public int draw { get; set; }
		/// <summary>
		/// Loss count.
		/// </summary>
		public int lost { get; set; }
		/// <summary>
		/// Copy of the division bound, kept for display.
		/// </summary>
		public int maxPointsToDemote { get; set; }
		/// <summary>
		/// Copy of the division bound, kept for display.
		/// </summary>
		public int minPointsToPromote { get; set; }
		/// <summary>
		/// Matches left in the season.
		/// </summary>
		public int remainingMatches { get; set; }
		/// <summary>
		/// Win count.
		/// </summary>
		public int win { get; set; }
	}
}
