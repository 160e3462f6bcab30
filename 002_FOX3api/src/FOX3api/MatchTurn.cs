namespace FOX3api
{
	/// <summary>
	/// A match due on a turn of the challenge schedule.
	/// </summary>
	public class MatchTurn
	{
		public MatchTurn()
		{
		}

		public int id { get; set; }

		public PublicUser opponent { get; set; }
	}
}
