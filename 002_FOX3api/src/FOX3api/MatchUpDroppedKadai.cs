namespace FOX3api
{
	/// <summary>
	/// A kadai dropped to the user in a duel.
	/// </summary>
	public class MatchUpDroppedKadai
	{
		public MatchUpDroppedKadai()
		{
		}

		public int kadaiId { get; set; }
	}
}
