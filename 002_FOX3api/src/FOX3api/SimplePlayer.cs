namespace FOX3api
{
	/// <summary>
	/// The few fields of a player shown beside a user, e.g. a captain.
	/// </summary>
	public class SimplePlayer
	{
		public SimplePlayer()
		{
		}
	}
}
