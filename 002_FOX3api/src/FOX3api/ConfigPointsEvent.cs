using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 Points event: Ranking Event and Points Transfer events.
	/// </summary>
	public class ConfigPointsEvent : ConfigEventMeta
	{
		/// <summary>
		/// Points event config. Each active flag turns on one point source, and that source uses
		/// its own Win, Draw, Lose and ScoreDiff coefficients. campaignCoeff and feverTimeCoeff
		/// multiply the points gained.
		/// </summary>
		public ConfigPointsEvent () { }

		/// <summary>
		/// Challenge if convert points and acquire match competition.
		/// </summary>
		public bool activeChallengeMatch { get; set; }
		/// <summary>
		/// Turns on divergence match points. Which matches count is listed in divergenceMatchIds.
		/// </summary>
		public bool activeDivergenceMatch { get; set; }
		/// <summary>
		/// Turns on friend match points, scaled by the friendMatch coefficients.
		/// </summary>
		public bool activeFriendMatch { get; set; }
		/// <summary>
		/// Guarantee if, gacha platform of the event will be included in the event points.
		/// Value "ActiveGachaIds" specified in the.
		/// </summary>
		public bool activeGacha { get; set; }
		/// <summary>
		/// Gacha did identifier acquired as points is included in the event-only mode "ActiveGacha" it is valid.
		/// </summary>
		public string activeGachaIds { get; set; }
		/// <summary>
		/// "Training for championship" or if you are earning an event-only or-Challenge Mission, points can be obtained.
		/// </summary>
		public bool activeMission { get; set; }
		/// <summary>
		/// If competition is included in events points.
		/// </summary>
		public bool activePvp { get; set; }
		/// <summary>
		/// If the quest for the competition is included in the event points.
		/// </summary>
		public bool activeQuest { get; set; }
		/// <summary>
		/// Turns on special match points. Which matches count is listed in specialMatchIds.
		/// </summary>
		public bool activeSpecialMatch { get; set; }
		/// <summary>
		/// Campaign factor. Used to multiply the acquisition points.
		/// </summary>
		public float campaignCoeff { get; set; }
		/// <summary>
		/// Campaign period, number of days of. Used to multiply the acquisition points.
		/// </summary>
		public int campaignDurationDays { get; set; }
		/// <summary>
		/// Start date and time of the event in relative terms.
		/// </summary>
		public int campaignRelativeStartDay { get; set; }
		/// <summary>
		/// Coefficients when Draw. Challenge Event matches only.
		/// </summary>
		public float challengeMatchDrawCoeff { get; set; }
		/// <summary>
		/// Coefficients when you lose. Challenge Event matches only.
		/// </summary>
		public float challengeMatchLoseCoeff { get; set; }
		/// <summary>
		/// Coefficients difference of technical score. Challenge Event matches only.
		/// </summary>
		public float challengeMatchScoreDiffCoeff { get; set; }
		/// <summary>
		/// Coefficients works. Challenge Event matches only.
		/// </summary>
		public float challengeMatchWinCoeff { get; set; }
		/// <summary>
		/// Coefficients when Draw. Divergence Event matches only.
		/// </summary>
		public float divergenceMatchDrawCoeff { get; set; }
		/// <summary>
		/// What competition in the ConfigStage.csv the point information acquired if the identifier matches is specified.
		/// </summary>
		public string divergenceMatchIds { get; set; }
		/// <summary>
		/// Coefficients when you lose. Divergence Event matches only.
		/// </summary>
		public float divergenceMatchLoseCoeff { get; set; }
		/// <summary>
		/// Coefficients difference of technical score. Divergence Event matches only.
		/// </summary>
		public float divergenceMatchScoreDiffCoeff { get; set; }
		/// <summary>
		/// Coefficients works. Divergence Event matches only.
		/// </summary>
		public float divergenceMatchWinCoeff { get; set; }
		/// <summary>
		/// Points at the Fever period Coefficient.
		/// </summary>
		public float feverTimeCoeff { get; set; }
		/// <summary>
		/// Fever Time end date and time, specified for each event.
		/// </summary>
		public string feverTimeEnd { get; set; }
		/// <summary>
		/// Fever Time start date and time, specified for each event.
		/// </summary>
		public string feverTimeStart { get; set; }
		/// <summary>
		/// Coefficients when Draw. Friendship Event matches only.
		/// </summary>
		public float friendMatchDrawCoeff { get; set; }
		/// <summary>
		/// Coefficients when you lose. Friendship Event matches only.
		/// </summary>
		public float friendMatchLoseCoeff { get; set; }
		/// <summary>
		/// Coefficients difference of technical score. Friendship Event matches only.
		/// </summary>
		public float friendMatchScoreDiffCoeff { get; set; }
		/// <summary>
		/// Coefficients when you win. Friendship Event matches only.
		/// </summary>
		public float friendMatchWinCoeff { get; set; }
		/// <summary>
		/// Ranking is the point reward on the basis of the total points of points when the event ends.
		/// </summary>
		public bool givePointsRewardsBasedOnTotalPoints { get; set; }
		/// <summary>
		/// Ranking reward event ends but check point I want to immediately issue every time you get points.
		/// </summary>
		public bool givePointsRewardsOnTheFly { get; set; }
		/// <summary>
		/// Missions events Coefficients when Draw. Excluding challenge / mission events.
		/// </summary>
		public float missionDrawCoeff { get; set; }
		/// <summary>
		/// Configmission.csv among Event publics And even the ordered IDs, points to be acquired In the active "activeMission".
		/// </summary>
		public string missionIds { get; set; }
		/// <summary>
		/// Missions events Coefficients when you lose. Excluding challenge / mission events.
		/// </summary>
		public float missionLoseCoeff { get; set; }
		/// <summary>
		/// Disposal train difficulty Event Coefficient.
		/// </summary>
		public float missionScoreDiffCoeff { get; set; }
		/// <summary>
		/// Disposal train the event coefficients.
		/// </summary>
		public float missionWinCoeff { get; set; }
		/// <summary>
		/// Verification point table identifier, ID of pointtable efp.csv.
		/// </summary>
		public string pointTableId { get; set; }
		/// <summary>
		/// Point reward table identifier.
		/// </summary>
		public int pointsRewardsTableId { get; set; }
		/// <summary>
		/// PvP events Coefficients when Draw.
		/// </summary>
		public float pvpDrawCoeff { get; set; }
		/// <summary>
		/// PvP events Coefficients when you lose.
		/// </summary>
		public float pvpLoseCoeff { get; set; }
		/// <summary>
		/// PvP events Factor of difference of coefficient.
		/// </summary>
		public float pvpScoreDiffCoeff { get; set; }
		/// <summary>
		/// Work event coefficients PvP.
		/// </summary>
		public float pvpWinCoeff { get; set; }
		/// <summary>
		/// Quest events Coefficients when Draw. Excluding challenge / mission events.
		/// </summary>
		public float questDrawCoeff { get; set; }
		/// <summary>
		/// Quest events Coefficients when you lose. Excluding challenge / mission events.
		/// </summary>
		public float questLoseCoeff { get; set; }
		/// <summary>
		/// Quest events Diff Coefficient coefficient. Excluding challenge / mission events.
		/// </summary>
		public float questScoreDiffCoeff { get; set; }
		/// <summary>
		/// Quest events Coefficients work well. Excluding challenge / mission events.
		/// </summary>
		public float questWinCoeff { get; set; }
		/// <summary>
		/// Ranking reward table identifier.
		/// </summary>
		public int rankingRewardTableId { get; set; }
		/// <summary>
		/// Special match event Coefficients when Draw.
		/// </summary>
		public float specialMatchDrawCoeff { get; set; }
		/// <summary>
		/// What competition in the ConfigStage.csv it is specified in the acquired point information if the ID matches.
		/// </summary>
		public string specialMatchIds { get; set; }
		/// <summary>
		/// Special match event Coefficients when you lose.
		/// </summary>
		public float specialMatchLoseCoeff { get; set; }
		/// <summary>
		/// Special event factor of the difference of the points Score.
		/// </summary>
		public float specialMatchScoreDiffCoeff { get; set; }
		/// <summary>
		/// Special matches event Coefficients works well.
		/// </summary>
		public float specialMatchWinCoeff { get; set; }
	}
}
