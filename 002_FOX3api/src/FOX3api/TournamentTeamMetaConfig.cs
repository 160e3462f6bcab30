namespace FOX3api
{
	/// <summary>
	/// A team of a tournament.
	/// </summary>
	public class TournamentTeamMetaConfig : ConfigTournamentTeamMeta
	{
		public TournamentTeamMetaConfig()
		{
		}
	}
}
