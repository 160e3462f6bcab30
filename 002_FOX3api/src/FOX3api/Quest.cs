namespace FOX3api
{
	/// <summary>
	/// The user's quest state.
	/// </summary>
	public class Quest : AbstractChangeableObject
	{
		public Quest()
		{
		}
	}
}
