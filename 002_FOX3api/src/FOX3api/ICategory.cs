namespace FOX3api
{
	/// <summary>
	/// Category of a client log event.
	/// </summary>
	public interface ICategory
	{
	}
}
