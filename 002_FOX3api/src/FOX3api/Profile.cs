namespace FOX3api
{
	/// <summary>
	/// The user's public profile.
	/// </summary>
	public class Profile : AbstractChangeableObject
	{
		public Profile()
		{
		}

		public string clubName { get; set; }
	}
}
