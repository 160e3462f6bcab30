namespace FOX3api
{
	/// <summary>
	/// A kadai that gained experience after a match.
	/// </summary>
	public class UpgradedKadai : BasicKadai
	{
		public UpgradedKadai()
		{
		}

		public bool achieved { get; set; }

		public int xp { get; set; }
	}
}
