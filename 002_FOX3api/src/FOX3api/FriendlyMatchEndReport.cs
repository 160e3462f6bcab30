using FOX3api;



namespace FOX3api
{
	/// <summary>
	/// API2 friend matches end reports.
	/// </summary>
	public class FriendlyMatchEndReport : AbstractMatchReport<BaseReward>
	{
		/// <summary>
		/// Friend match report that adds the friend id.
		/// </summary>
		public FriendlyMatchEndReport () { }

		/// <summary>
		/// Friend who was played.
		/// </summary>
		public int friendId { get; set; }
	}
}
