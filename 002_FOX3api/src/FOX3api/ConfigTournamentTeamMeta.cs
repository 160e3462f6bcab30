using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 tournament results team meta.
	/// </summary>
	public class ConfigTournamentTeamMeta : ConfigTeamMetaBase
	{
		/// <summary>
		/// Opponent team meta with its power and reward tables.
		/// </summary>
		public ConfigTournamentTeamMeta () { }

		/// <summary>
		/// Rewards items table.
		/// </summary>
		public int itemRewardTable { get; set; }
		/// <summary>
		///  Rewards players table.
		/// </summary>
		public int playerRewardTable { get; set; }
		/// <summary>
		/// How strong the team is.
		/// </summary>
		public int teamPower { get; set; }
	}
}
