namespace FOX3api
{
	/// <summary>
	/// Subcategory of a client log event.
	/// </summary>
	public interface ISubcategory
	{
	}
}
