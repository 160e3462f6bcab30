namespace FOX3api
{
	/// <summary>
	/// The user's result of a past pvp season.
	/// </summary>
	public class PvpSeasonSummary
	{
		public PvpSeasonSummary()
		{
		}
	}
}
