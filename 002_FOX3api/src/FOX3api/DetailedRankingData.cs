using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 DetailedRankingData.
	/// </summary>
	public class DetailedRankingData : LightUser, IIdProvider, IPointsData
	{
		/// <summary>
		/// Ranking row that adds points, rank and season result to a light user.
		/// </summary>
		public DetailedRankingData () { }

		/// <summary>
		/// Number of points.
		/// </summary>
		public int points { get; set; }
		/// <summary>
		/// PvP divide ID.
		/// </summary>
		public int pvpDivisionId { get; set; }
		/// <summary>
		/// The current rank of the target object.
		/// </summary>
		public int rank { get; set; }
		/// <summary>
		/// End information for the season.
		/// </summary>
		public SeasonResult seasonResult { get; set; }

	}
}
