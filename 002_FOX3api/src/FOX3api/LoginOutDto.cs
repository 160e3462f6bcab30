using System;
using System.Collections.Generic;

namespace FOX3api {
	/// <summary>
	/// Login response that holds everything the client needs after startup.
	/// </summary>
	public class LoginOutDto: EventCountStatusOutDto {
		public LoginOutDto() { }
		public List<CampaignItems> campaignItems { get; set; }
		//Each event array is keyed by itemId for each item
		//{ eventId{ itemId{ stepNumber } } }
		public Dictionary<int, Dictionary<int, int>> campaignSchedules { get; set; }
		/// <summary>
		/// Quest status sent along with login so no separate quest call is needed.
		/// </summary>
		public GetQuestStatusOutDto currentQuestStatus { get; set; }
		//Keyed by challengeId, the list of days a user claimed the login bonus
		public Dictionary<int, List<int>> daysCampaignClaimed { get; set; }
		/// <summary>
		/// The event and match type still in progress, so the client can resume them.
		/// </summary>
		public int eventIdInProgress { get; set; }
		public GetEventsOutDto events { get; set; }
		/// <summary>
		/// Hash of the event list so the client can tell whether its cache is still current.
		/// </summary>
		public string eventsMd5 { get; set; }
		public int friendRequestCount { get; set; }
		// Optional
		public List<KadaiSelectedForTraining> kadaiChallengingPlayers { get; set; }
		public int kadaiMgrId { get; set; }
		// Season Start
		public String kokSeasonDescription { get; set; }
		public String kokSeasonImageUrl { get; set; }
		public String kokSeasonName { get; set; }
		// Season End
		// Optional
		public List<LeagueDivision> leagueDivisions { get; set; }
		/// <summary>
		/// Total number of days the user has logged in.
		/// </summary>
		public int lifetimeLoginDayCount { get; set; }
		public List<string> loginBonusWebviewUrls { get; set; }
		// Optional
		public MatchType matchTypeInProgress { get; set; }
		/// <summary>
		/// Navigator texts in a two-level string dictionary.
		/// </summary>
		public Dictionary<string, Dictionary<string, string>> navigator { get; set; }
		public string newsUrl { get; set; }
		//Date at which every item in the game will either expire or get converted into something else
		public Dictionary<String, long> nextExpirationItems { get; set; }
		//{ EventId{ CardEventType{ stepAsInt } }
		public Dictionary<int, Dictionary<int, int>> nextStep { get; set; }
		public ScreenTopNoticeList playerTopNoticeList { get; set; }
		/// <summary>
		/// Current PVP season, global ranking and entry state for the PVP screens.
		/// </summary>
		public int pvpCurrentSeason { get; set; }
		public UserRanking pvpGlobalRanking { get; set; }
		public Dictionary<NaviStatus, int> pvpNaviStatuses { get; set; }
		public PvpEntryState pvpState { get; set; }
		/// <summary>
		/// Campaign items that will become available the next day.
		/// </summary>
		public List<CampaignItems> tomorrowCampaignItems { get; set; }
		public KadaiTutorialStatus tutorialStatus { get; set; }
	}
}
