namespace FOX3api
{
	/// <summary>
	/// The user's state of one tournament event.
	/// </summary>
	public class TournamentStatus : AbstractChangeableObject
	{
		public TournamentStatus()
		{
		}
	}
}
