using FOX3api;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 event stage model.
	/// </summary>
	public class ConfigMissionStage : ConfigBaseObject
	{
		/// <summary>
		/// Stage of a mission event. The stage chain is followed through nextStageId and gated by
		/// the required play and win counts. Each result (win, draw, lose, first play, first win)
		/// has its own item and player reward table id.
		/// </summary>
		public ConfigMissionStage () { }

		// ※クエストイベントステージの「別途試合直前表示:表示文言」に紐付く
		public string afterMatchDescription { get; set; }
		/// <summary>
		/// Match draw reward item table ID.
		/// C if empty. Did not win, loss cancel.
		/// </summary>
		public int drawRewardItemTableId { get; set; }
		/// <summary>
		/// Match draw reward person table ID.
		/// C if empty. Did not win, loss cancel.
		/// </summary>
		public int drawsRewardPlayerTableId { get; set; }
		/// <summary>
		/// Message displayed when the clear quest.
		/// </summary>
		public string eventFinishedMessage { get; set; }
		/// <summary>
		/// Number of consecutive days to play in.
		/// </summary>
		public int firstPlayRewardItemTableId { get; set; }
		/// <summary>
		/// Number of consecutive days to play in.
		/// </summary>
		public int firstPlayRewardPlayerTableId { get; set; }
		/// <summary>
		/// First reward item table ID.
		/// </summary>
		public int firstWinRewardItemTableId { get; set; }
		/// <summary>
		/// First reward person table ID.
		/// </summary>
		public int firstWinRewardPlayerTableId { get; set; }
		/// <summary>
		/// Quest browser display: font size.
		/// </summary>
		public int fontSize { get; set; }
		/// <summary>
		/// Lose match reward item table ID.
		/// C if empty. Did not win, losing if canceled.
		/// </summary>
		public int loseRewardItemTableId { get; set; }
		/// <summary>
		/// Lose match reward person table ID.
		/// C if empty. Did not win, losing if canceled.
		/// </summary>
		public int loseRewardPlayerTableId { get; set; }
		/// <summary>
		/// Manager league used to simulate the match.
		/// </summary>
		public int managerLevel { get; set; }
		/// <summary>
		/// ID of the next stage.
		/// </summary>
		public int nextStageId { get; set; }
		/// <summary>
		/// Displayed before the start of the match(battle)
		/// </summary>
		public string opponentDescription { get; set; }
		/// <summary>
		/// The opposing team ID.
		/// </summary>
		public int opponentTeamId { get; set; }
		/// <summary>
		/// Conditional number of played games to the next stage.
		/// </summary>
		public int requiredPlayCountToGoToNextStage { get; set; }
        /// <summary>
		/// Specifies the technical score required for a match with this team.
		/// </summary>
		public int requiredStaminaPoints { get; set; }
		/// <summary>
		/// Conditional number of wins to the next stage
		/// </summary>
		public int requiredWinCountToGoToNextStage { get; set; }
		/// <summary>
		/// Quest browser to display: True/False. 
		/// </summary>
		public bool showWebviewClear { get; set; }
        /// <summary>
		/// Quest browser to display: True/False. First time display.
		/// </summary>
		public bool showWebviewFirstPlay { get; set; }
        /// <summary>
		/// Quest browser to display: True/False. First time display to win.
		/// </summary>
		public bool showWebviewFirstWin { get; set; }
		/// <summary>
		/// Widget display group: Group No..
		/// </summary>
		public int widgetId { get; set; }
		/// <summary>
		/// Match win reward item table ID.
		/// </summary>
		public int winRewardItemTableId { get; set; }
		/// <summary>
		/// Match win reward person table ID.
		/// </summary>
		public int winRewardPlayerTableId { get; set; }
	}
}
