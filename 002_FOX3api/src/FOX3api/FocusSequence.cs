using System.Collections.Generic;


namespace FOX3api
{
	/// <summary>
	/// API2 FocusSequence.
	/// This object represents the unfortunate moment when a team member has the opportunity to score.
    /// It has a list of focus scenes.
	/// </summary>
	public class FocusSequence
	{
		/// <summary>
		/// Ordered focus scenes for one goal side.
		/// </summary>
		public FocusSequence () { }

		/// <summary>
		/// API2 list of focus scene 
		/// </summary>
		public List<FocusScene> focusScenes { get; set; }
		/// <summary>
		/// Displayed side progression of kadai.
		/// </summary>
		public GoalSide side { get; set; }
	}
}
