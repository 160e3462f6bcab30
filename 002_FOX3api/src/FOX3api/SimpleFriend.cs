namespace FOX3api
{
	/// <summary>
	/// One row of the friend list.
	/// </summary>
	public class SimpleFriend
	{
		public SimpleFriend()
		{
		}

		public Activity activity { get; set; }

		public string clientId { get; set; }

		public int divisionId { get; set; }

		public Activity friendlyMatchActivity { get; set; }

		/// <summary>
		/// Time the friendly match count resets; 0 when none is pending.
		/// </summary>
		public long friendlyMatchReset { get; set; }

		public long lastLogin { get; set; }

		public int level { get; set; }

		public string name { get; set; }

		public Players players { get; set; }

		public FriendStatus status { get; set; }
	}
}
