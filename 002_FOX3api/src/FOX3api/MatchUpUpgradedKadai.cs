namespace FOX3api
{
	/// <summary>
	/// A kadai that progressed in a duel; achieved when it completed.
	/// </summary>
	public class MatchUpUpgradedKadai
	{
		public MatchUpUpgradedKadai()
		{
		}

		public bool achieved { get; set; }

		public int kadaiId { get; set; }
	}
}
