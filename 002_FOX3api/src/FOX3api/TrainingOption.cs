namespace FOX3api
{
	/// <summary>
	/// One training of the challenge training menu.
	/// </summary>
	public class TrainingOption
	{
		public TrainingOption()
		{
		}

		public string achievementText { get; set; }

		public int grantXP { get; set; }

		public int id { get; set; }

		public int requiredPower { get; set; }

		public string title { get; set; }

		public int trainingLevel { get; set; }

		public TrainingType trainingType { get; set; }
	}
}
