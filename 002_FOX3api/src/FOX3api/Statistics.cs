namespace FOX3api
{
	/// <summary>
	/// Match statistics of a division.
	/// </summary>
	public class Statistics
	{
		public Statistics()
		{
		}
	}
}
