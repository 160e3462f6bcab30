namespace FOX3api
{
	/// <summary>
	/// A team sent to the client; T is the kind of team meta config it comes from.
	/// </summary>
	public class TeamData<T>
	{
		public TeamData()
		{
		}
	}
}
