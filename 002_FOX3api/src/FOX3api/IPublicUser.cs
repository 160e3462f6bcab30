namespace FOX3api
{
	/// <summary>
	/// A user as other users may see it.
	/// </summary>
	public interface IPublicUser
	{
	}
}
