using System;
using System.Collections.Generic;
using FOX3api;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 DivergenceMatchStatus.
	/// </summary>
	public class DivergenceMatchStatus : AbstractChangeableObject
	{
		/// <summary>
		/// User progress in a divergence match. The current and previous stage ids, the played and
		/// won lists, and the selection flags together describe where the route stands.
		/// </summary>
		public DivergenceMatchStatus () { }

		/// <summary>
		/// API2 number.
		/// </summary>
		public int count { get; set; }
		/// <summary>
		/// API2 counted type.
		/// </summary>
		public DivergenceCountType countType { get; set; }
		/// <summary>
		/// API2 current difficulty level.
		/// </summary>
		public int currentDifficulty { get; set; }
		/// <summary>
		/// The current league ID.
		/// </summary>
		public int currentLeague { get; set; }
		/// <summary>
		/// Current stage ID.
		/// </summary>
		public int currentStage { get; set; }
		/// <summary>
		/// Progress.
		/// </summary>
		public bool inProgress { get; set; }
		/// <summary>
		/// Competition results previous opponents score.
		/// </summary>
		public int previousMatchOpponentScore { get; set; }
		/// <summary>
		/// Competition results before the score of the user.
		/// </summary>
		public int previousMatchUserScore { get; set; }
		/// <summary>
		/// Just before the end of the game ID.
		/// </summary>
		public int previousStage { get; set; }
		/// <summary>
		/// Starting stage.
		/// </summary>
		public bool stagePlayed { get; set; }
		/// <summary>
		/// Stage reviewed the status when was selected.
		/// </summary>
		public ReplayStatus stageReplayedStatus { get; set; }
		/// <summary>
		/// Stage was selected or not.
		/// </summary>
		public bool stageSelected { get; set; }
		/// <summary>
		/// Guidance list.
		/// </summary>
		public List<int> stagesPlayed { get; set; }
		/// <summary>
		/// Stage was locked or not.
		/// </summary>
		public bool stagesRouteLocked { get; set; }
		/// <summary>
		/// Guidance of the list of victory.
		/// </summary>
		public List<int> stagesWon { get; set; }
	}
}
