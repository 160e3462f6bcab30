using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 divide.
	/// </summary>
	public class Division
	{
		/// <summary>
		/// Division bounds. Points at or above minPointsToPromote promote, and points at or below
		/// maxPointsToDemote demote.
		/// </summary>
		public Division () { }
		
		/// <summary>
		/// Division id.
		/// </summary>
		public int id { get; set; }
		/// <summary>
		/// League the division belongs to.
		/// </summary>
		public int leagueDivisionid { get; set; }
		/// <summary>
		/// How to demote from this division.
		/// </summary>
		public int maxPointsToDemote { get; set; }
		/// <summary>
		/// How to promote in this division.
		/// </summary>
		public int minPointsToPromote { get; set; }
		/// <summary>
		/// Display name.
		/// </summary>
		public string name { get; set; }
		/// <summary>
		/// Sort order among divisions.
		/// </summary>
		public int order { get; set; }
	}
}
