namespace FOX3api
{
	/// <summary>
	/// The user's day and global ranking in the current pvp season.
	/// </summary>
	public class PvpSeasonData
	{
		public PvpSeasonData()
		{
		}

		public int dayOfSeason { get; set; }

		public int globalRankingPosition { get; set; }

		public int globalRankingSize { get; set; }
	}
}
