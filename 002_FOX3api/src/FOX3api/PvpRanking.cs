namespace FOX3api
{
	/// <summary>
	/// A pvp ranking.
	/// </summary>
	public class PvpRanking
	{
		public PvpRanking()
		{
		}
	}
}
