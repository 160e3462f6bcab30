namespace FOX3api
{
	/// <summary>
	/// The outcome of a match played on the client, sent when it ends.
	/// </summary>
	public class Match
	{
		public Match()
		{
		}

		public int awayDeckPower { get; set; }

		public int awayPkScore { get; set; }

		public int awayScore { get; set; }

		public string choiceHistoryString { get; set; }

		public int choiceRewardTotal { get; set; }

		public int homeDeckId { get; set; }

		public int homeDeckPower { get; set; }

		public int homePkScore { get; set; }

		public int homeScore { get; set; }

		public bool resume { get; set; }

		public string roleChangesInput { get; set; }

		public string substitutionInputs { get; set; }
	}
}
