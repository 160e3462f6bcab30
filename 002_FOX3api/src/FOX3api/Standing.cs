namespace FOX3api
{
	/// <summary>
	/// One team's row of a tournament standing.
	/// </summary>
	public class Standing
	{
		public Standing()
		{
		}
	}
}
