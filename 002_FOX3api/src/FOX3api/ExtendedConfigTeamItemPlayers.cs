
namespace FOX3api
{
	/// <summary>
	/// Expansion team players from Team CSV.
	/// </summary>
	public class ExtendedConfigTeamItemPlayers : ConfigTeamItemPlayers
	{
		/// <summary>
		/// Adds no members to the base class.
		/// </summary>
		public ExtendedConfigTeamItemPlayers () { }
	}
}
