namespace FOX3api
{
	/// <summary>
	/// The user's place in a ranking.
	/// </summary>
	public class UserRanking
	{
		public UserRanking()
		{
		}
	}
}
