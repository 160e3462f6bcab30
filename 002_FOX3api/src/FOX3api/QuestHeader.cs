namespace FOX3api
{
	/// <summary>
	/// Summary of the user's quest league standing.
	/// </summary>
	public class QuestHeader : AbstractChangeableObject
	{
		public QuestHeader()
		{
		}

		public int division { get; set; }

		public int leagueDivision { get; set; }
	}
}
