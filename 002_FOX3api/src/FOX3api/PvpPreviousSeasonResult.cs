namespace FOX3api
{
	/// <summary>
	/// The user's result of the previous pvp season.
	/// </summary>
	public class PvpPreviousSeasonResult
	{
		public PvpPreviousSeasonResult()
		{
		}
	}
}
