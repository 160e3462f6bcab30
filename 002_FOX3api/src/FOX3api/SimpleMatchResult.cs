namespace FOX3api
{
	/// <summary>
	/// Result of a match.
	/// </summary>
	public class SimpleMatchResult
	{
		public SimpleMatchResult()
		{
		}
	}
}
