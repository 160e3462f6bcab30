namespace FOX3api
{
	/// <summary>
	/// The user's state of one mission event.
	/// </summary>
	public class MissionStatus : AbstractChangeableObject
	{
		public MissionStatus()
		{
		}
	}
}
