namespace FOX3api
{
	/// <summary>
	/// The user's state of one toto event.
	/// </summary>
	public class TotoEventStatus : AbstractChangeableObject
	{
		public TotoEventStatus()
		{
		}
	}
}
