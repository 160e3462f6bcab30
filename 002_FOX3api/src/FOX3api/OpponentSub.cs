namespace FOX3api
{
	/// <summary>
	/// An opponent substitution: the player coming in and the one going out.
	/// </summary>
	public class OpponentSub
	{
		public OpponentSub()
		{
		}

		public int inInvId { get; set; }

		public int outInvId { get; set; }
	}
}
