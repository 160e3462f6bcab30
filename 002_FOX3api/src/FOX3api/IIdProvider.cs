namespace FOX3api
{
	/// <summary>
	/// An object that carries an identifier (a client id or a user id).
	/// </summary>
	public interface IIdProvider
	{
	}
}
