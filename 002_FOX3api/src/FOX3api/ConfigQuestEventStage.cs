using FOX3api;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 config quest event stage.
	/// It is a quest of the event, is not displayed in an event page.
	/// </summary>
	public class ConfigQuestEventStage : ConfigBaseObject
	{
		/// <summary>
		/// Quest stage that links to ConfigStage by stageId. Its reward table ids replace those of
		/// ConfigEventStage only when overrideRewards is true.
		/// </summary>
		public ConfigQuestEventStage () { }

		/// <summary>
		/// Event-specific coefficient.
		/// </summary>
		public float coefficient { get; set; }
		/// <summary>
		/// Match Draw reward item table ID.
		/// </summary>
		public int drawRewardItemTableId { get; set; }
		/// <summary>
		/// Match Draw reward card table ID.
		/// </summary>
		public int drawsRewardPlayerTableId { get; set; }
		/// <summary>
		/// Quest event type.
		/// </summary>
		public ConfigQuestEventType eventType { get; set; }
		/// <summary>
		/// Lose match reward item table ID.
		/// </summary>
		public int loseRewardItemTableId { get; set; }
		/// <summary>
		/// Lose match reward card table ID.
		/// </summary>
		public int loseRewardPlayerTableId { get; set; }
		/// <summary>
		/// If true:Replace ConfigEventStage of reward information.
		/// </summary>
		public bool overrideRewards { get; set; }
		/// <summary>
		/// Association information in the stage ID and ConfigStage.csv.
		/// </summary>
		public int stageId { get; set; }
		/// <summary>
		/// Banner display text.
		/// </summary>
		public string text { get; set; }
		/// <summary>
		/// Won a match reward item table ID.
		/// </summary>
		public int winRewardItemTableId { get; set; }
		/// <summary>
		/// Won a match Reward person table ID.
		/// </summary>
		public int winRewardPlayerTableId { get; set; }
	}
}
