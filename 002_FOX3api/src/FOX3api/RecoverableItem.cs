namespace FOX3api
{
	/// <summary>
	/// A count that refills over time up to maxValue, counted from lastRestoreTime.
	/// </summary>
	public class RecoverableItem
	{
		public RecoverableItem()
		{
		}

		public int currentValue { get; set; }

		public long lastRestoreTime { get; set; }

		public int maxValue { get; set; }
	}
}
