namespace FOX3api
{
	/// <summary>
	/// The user's point balances.
	/// </summary>
	public class Points : AbstractChangeableObject
	{
		public Points()
		{
		}

		public int fifa { get; set; }

		public int scout { get; set; }

		public int training { get; set; }
	}
}
