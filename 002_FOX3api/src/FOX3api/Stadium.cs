namespace FOX3api
{
	/// <summary>
	/// Where and in which light a match is played.
	/// </summary>
	public class Stadium
	{
		public Stadium()
		{
		}

		public ConfigStadium stadium { get; set; }

		public ConfigStadiumEnvironment stadiumEnvironment { get; set; }

		public ConfigStadiumLighting stadiumLighting { get; set; }
	}
}
