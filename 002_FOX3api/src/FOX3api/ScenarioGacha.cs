namespace FOX3api
{
	/// <summary>
	/// The user's state of one scenario gacha.
	/// </summary>
	public class ScenarioGacha : AbstractChangeableObject
	{
		public ScenarioGacha()
		{
		}
	}
}
