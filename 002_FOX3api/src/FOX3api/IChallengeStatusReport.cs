namespace FOX3api
{
	/// <summary>
	/// A report of the state of a training challenge.
	/// </summary>
	public interface IChallengeStatusReport
	{
	}
}
