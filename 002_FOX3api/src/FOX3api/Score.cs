namespace FOX3api
{
	/// <summary>
	/// Goals and penalty kicks of the two users of one tournament match.
	/// </summary>
	public class Score
	{
		public Score()
		{
		}

		public int user1Goals { get; set; }

		public int user1Pk { get; set; }

		public int user2Goals { get; set; }

		public int user2Pk { get; set; }
	}
}
