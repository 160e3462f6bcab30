using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Match settings for development and debugging; the defaults play the match as shipped.
	/// </summary>
	public class MatchConfig : ConfigBase<MatchConfig>
	{
		/// <summary>
		/// Shows the UI camera during the match.
		/// </summary>
		public bool isDispUI = true;

		/// <summary>
		/// Plays the match tutorial even when it is finished.
		/// </summary>
		public bool isForceTutorial = false;

		/// <summary>
		/// Lets a scene hand over to the summary at once.
		/// </summary>
		public bool isSkipJuegoScene = false;

		/// <summary>
		/// Goes from scene to scene without showing the summaries.
		/// </summary>
		public bool isSkipMatchSummary = false;

		/// <summary>
		/// Ends a summary right after its first turn.
		/// </summary>
		public bool isFinisuSummaryImmediate = false;

		/// <summary>
		/// Breaks into the debugger at every matchup.
		/// </summary>
		public bool isSummaryMatchupBreak = false;

		/// <summary>
		/// Shows made-up bonuses on the match advertise screen.
		/// </summary>
		public bool isMatchAdvertiseDummyBonus = false;

		/// <summary>
		/// Replaces the special effect type of a kick with specialEffectType.
		/// </summary>
		public bool isOverwriteSpecialEffect = false;
		public int specialEffectType = 0;

		/// <summary>
		/// Height a fixed camera looks at when it watches a player.
		/// </summary>
		public float playerLookatOffsetY = 1.0f;
	}
}
