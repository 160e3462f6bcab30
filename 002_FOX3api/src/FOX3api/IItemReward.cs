namespace FOX3api
{
	/// <summary>
	/// An extra reward given with an item.
	/// </summary>
	public interface IItemReward
	{
	}
}
