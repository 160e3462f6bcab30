namespace FOX3api
{
	/// <summary>
	/// Counters shown in the header and the home menu.
	/// </summary>
	public class Status : AbstractChangeableObject
	{
		public Status()
		{
		}

		public RecoverableItem challengeTickets { get; set; }

		public bool newPresent { get; set; }

		public int presentCount { get; set; }

		public Stamina stamina { get; set; }

		public int unclaimedAchCount { get; set; }
	}
}
