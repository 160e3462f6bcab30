using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// An individual stage in a group, reflects what teams are available
	/// </summary>
	public class ConfigGroupLeagueStage
	{
		/// <summary>
		/// One opponent slot in a group stage. The win, draw and lose progress values are the
		/// numbers shown on the info page, for example 3, 2 and 0.
		/// </summary>
		public ConfigGroupLeagueStage () { }

		/// <summary>
		/// Displayed on the info page "2 pt if draw."
		/// </summary>
		public int drawProgress { get; set; }
		/// <summary>
		/// Displayed on the screen "if you lose, 0 pt".
		/// </summary>
		public int loseProgress { get; set; }
		/// <summary>
		/// Id of this stage page (only used to distinguish).
		/// </summary>
		public int stageId { get; set; }
		/// <summary>
		/// Displayed here when the match(battle) begins, FrameBlackScreen.stageName.
		/// </summary>
		public string stageName { get; set; }
		/// <summary>
		/// Specifies the technical score required for a match with this team.
		/// </summary>
		public int staminaReq { get; set; }
		/// <summary>
		/// The team against which it will fight if a match is started.
		/// </summary>
		public int teamId { get; set; }
		/// <summary>
		/// Displayed on the info page "3 pt if you win."
		/// </summary>
		public int winProgress { get; set; }
	}
}
