using System.Collections.Generic;

namespace FOX3api
{
	/// <summary>
	/// A pvp season and its leagues, keyed by league id.
	/// </summary>
	public class PvpSeason
	{
		public PvpSeason()
		{
		}

		public Dictionary<int, PvpLeague> leagues { get; set; }

		public string seasonName { get; set; }
	}
}
