using System.Collections.Generic;



namespace FOX3api
{
	/// <summary>
	/// API2 event status.
	/// Represents the event data of API2 users that align with the events the user is participating in.
	/// 
	/// Key: Event ID.
    /// Only need to write newly-updated items.
	/// </summary>
	public class EventStatus : AbstractChangeableObject
	{
		/// <summary>
		/// Per-event user state keyed by event id. Only changed entries need to be sent.
		/// </summary>
		public EventStatus () { }
		
		/// <summary>
		/// Credit event status.
		/// </summary>
		public Dictionary<int, CampaignStatus> campaignStatus { get; set; }
		/// <summary>
		/// Divergence progress per event.
		/// </summary>
		public Dictionary<int, DivergenceMatchStatus>	divergenceMatchStatus { get; set; }
		/// <summary>
		/// The event item to be dispaly in the shop.
		/// item id => buy count.
		/// </summary>
		public Dictionary<int, Dictionary<int, JsonCompatibleMutableInt>> eventItemBuyCount { get; set; }
		/// <summary>
		/// Pair of point counters per event.
		/// </summary>
		public Dictionary<int, JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt>> eventPoints { get; set; }
		/// <summary>
		/// Group league state per event.
		/// </summary>
		public Dictionary<int, GroupLeagueStatus> groupLeaguesStatus { get; set; }
		/// <summary>
		/// Mission state per event.
		/// </summary>
		public Dictionary<int, MissionStatus> missionStatus { get; set; }
		/// <summary>
		/// The event item to be dispaly in the shop.
		/// item id => pair (remaining buy count, reset time).
		/// </summary>
		public Dictionary<int, Dictionary<int, JsonPair<long, int>>> shopEventLimits { get; set; }
		/// <summary>
		/// Toto state per event.
		/// </summary>
		public Dictionary<int, TotoEventStatus> totoEventStatus { get; set; }
		/// <summary>
		/// Tournament state per event.
		/// </summary>
		public Dictionary<int, TournamentStatus> tournamentStatus { get; set; }
	}
}
