namespace FOX3api
{
	/// <summary>
	/// A challenge special boost, in its server or its client view form.
	/// </summary>
	public interface IChallengeSpecialBoost
	{
	}
}
