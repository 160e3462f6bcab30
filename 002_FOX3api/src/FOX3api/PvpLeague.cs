namespace FOX3api
{
	/// <summary>
	/// A league of a pvp season and its divisions.
	/// </summary>
	public class PvpLeague
	{
		public PvpLeague()
		{
		}

		public int maxDivision { get; set; }

		public int minDivision { get; set; }
	}
}
