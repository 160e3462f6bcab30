namespace FOX3api
{
	/// <summary>
	/// A notice shown on the home top about one of the user's players.
	/// </summary>
	public class ScreenTopNotice
	{
		public ScreenTopNotice()
		{
		}

		public int playerInvId { get; set; }
	}
}
