namespace FOX3api
{
	/// <summary>
	/// The user's stamina.
	/// </summary>
	public class Stamina : RecoverableItem
	{
		public Stamina()
		{
		}
	}
}
