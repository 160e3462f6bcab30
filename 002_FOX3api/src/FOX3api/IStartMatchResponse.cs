namespace FOX3api
{
	/// <summary>
	/// An answer that starts a match.
	/// </summary>
	public interface IStartMatchResponse
	{
	}
}
