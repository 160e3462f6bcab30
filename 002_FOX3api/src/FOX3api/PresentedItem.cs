namespace FOX3api
{
	/// <summary>
	/// An item given as a present or reward.
	/// </summary>
	public class PresentedItem
	{
		public PresentedItem()
		{
		}

		public int itemId { get; set; }
	}
}
