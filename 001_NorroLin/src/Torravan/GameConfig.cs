namespace Torravan
{
	/// <summary>
	/// Holds the game's static config objects, the way Config holds the system ones.
	/// </summary>
	internal class GameConfig : ConfigJsonBase
	{
		/// <summary>
		/// Match playback settings.
		/// </summary>
		public static NorroLin.MatchConfig norroLinConfig = new NorroLin.MatchConfig();
	}
}
