using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using FOX3api;
using Torravan;

/// <summary>
/// Divergence match events: the status of the chosen event (difficulties, leagues, stages and what
/// is unlocked), the player's current choice, and the requests that fix each choice.
/// </summary>
public class DivergenceProxy : BaseProxy<DivergenceProxy>
{
	/// <summary>
	/// What the divergence list shows: the difficulties of the event, or the leagues of one
	/// difficulty.
	/// </summary>
	public enum ListMode
	{
		Difficulty,
		Leagues,
	}

	/// <summary>
	/// The player's current choice within the divergence event.
	/// </summary>
	public class SelectedInfo
	{
		public int eventId;
		public int difficultyId;
		public int leagueId;
		public int stageId;
	}

	/// <summary>
	/// The open hours of a divergence entry, from its UTC time conditions: OPEN_PERIOD holds
	/// "start,end" as Unix times in milliseconds (either may be empty), OPEN_TIME a daily window
	/// "HH:mm-HH:mm" in UTC (a window past midnight wraps).
	/// </summary>
	public class TimeDuration
	{
		private long periodStart;
		private long periodEnd;
		private bool hasDailyWindow;
		private TimeSpan dailyStart;
		private TimeSpan dailyEnd;

		public TimeDuration(Dictionary<ConfigDivergenceConditionType, string> utcTimeConditions)
		{
			string value;
			if (utcTimeConditions.TryGetValue(ConfigDivergenceConditionType.OPEN_PERIOD, out value) && !string.IsNullOrEmpty(value))
			{
				string[] parts = value.Split(',');
				if (parts.Length > 0 && parts[0].Trim().Length > 0) periodStart = long.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
				if (parts.Length > 1 && parts[1].Trim().Length > 0) periodEnd = long.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
			}
			if (utcTimeConditions.TryGetValue(ConfigDivergenceConditionType.OPEN_TIME, out value) && !string.IsNullOrEmpty(value))
			{
				string[] parts = value.Split('-');
				if (parts.Length == 2)
				{
					hasDailyWindow = true;
					dailyStart = TimeSpan.ParseExact(parts[0].Trim(), @"hh\:mm", CultureInfo.InvariantCulture);
					dailyEnd = TimeSpan.ParseExact(parts[1].Trim(), @"hh\:mm", CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// True while the entry is open at the current game time.
		/// </summary>
		public bool CheckNow()
		{
			long now = HttpSendRequest.GetCurrentTime();
			if (now <= 0)
			{
				now = (long)(DateTime.UtcNow - HttpSendRequest.unixTime).TotalMilliseconds;
			}
			if (periodStart > 0 && now < periodStart) return false;
			if (periodEnd > 0 && now >= periodEnd) return false;
			if (hasDailyWindow)
			{
				TimeSpan timeOfDay = HttpSendRequest.unixTime.AddMilliseconds(now).TimeOfDay;
				if (dailyStart <= dailyEnd)
				{
					return dailyStart <= timeOfDay && timeOfDay < dailyEnd;
				}
				return timeOfDay >= dailyStart || timeOfDay < dailyEnd;
			}
			return true;
		}
	}

	public ListMode listMode;
	public DivergenceMatchLeagueConfig selectedMatchLeagueConfig;
	public DivergenceMatchStageConfig selectedMatchStageConfig;

	private SelectedInfo nowSelectedInfo = new SelectedInfo();
	private GetDivergenceMatchOutDto nowGetDivergenceMatchOutDto;

	public SelectedInfo NowSelectedInfo
	{
		get { return nowSelectedInfo; }
	}

	/// <summary>
	/// The last status answer of the divergence event.
	/// </summary>
	public GetDivergenceMatchOutDto NowGetDivergenceMatchOutDto
	{
		get { return nowGetDivergenceMatchOutDto; }
	}

	public static DivergenceProxy Create(GameObject go)
	{
		DivergenceProxy proxy = go.AddComponent<DivergenceProxy>();
		proxy.InitProxy();
		return proxy;
	}

	protected override void InitProxy()
	{
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
	}

	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}

	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log("DivergenceProxy:OnHttpSuccess");
		GetDivergenceMatchOutDto dto = param as GetDivergenceMatchOutDto;
		if (dto != null)
		{
			nowGetDivergenceMatchOutDto = dto;
		}
		if (requestCompleted != null)
		{
			requestCompleted(httpSendRequest.lastCommand, param);
		}
	}

	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.Log("DivergenceProxy:OnHttpFailed");
		if (requestFailed != null)
		{
			requestFailed(param);
		}
	}

	#region requests

	private void SetEventRequest(GetDivergenceStatusInDto request)
	{
		request.eventId = nowSelectedInfo.eventId;
		request.deckId = SingletonMono<MatchProxy>.instance.ChosenDeckId;
	}

	/// <summary>
	/// Fetches the status of the chosen event.
	/// </summary>
	public void RequestGetDivergenceStatus(RequestCompleted completed, HttpSendRequest.FailedCallback failed)
	{
		SetCompleteCallback(completed);
		SetFailedCallback(failed);
		GetDivergenceStatusInDto request = new GetDivergenceStatusInDto();
		SetEventRequest(request);
		httpSendRequest.Send<GetDivergenceMatchOutDto>(HttpCommand.get_divergence_status, request);
	}

	/// <summary>
	/// Fixes the chosen difficulty and league.
	/// </summary>
	public void RequestSelectDivergenceDifficulty(RequestCompleted completed, HttpSendRequest.FailedCallback failed)
	{
		SetCompleteCallback(completed);
		SetFailedCallback(failed);
		SelectDivergenceDifficultyInDto request = new SelectDivergenceDifficultyInDto();
		SetEventRequest(request);
		request.difficultyLevel = nowSelectedInfo.difficultyId;
		request.leagueId = nowSelectedInfo.leagueId;
		httpSendRequest.Send<GetDivergenceMatchOutDto>(HttpCommand.select_divergence_difficulty, request);
	}

	/// <summary>
	/// Fixes the chosen stage (the selected stage config's, else NowSelectedInfo.stageId).
	/// </summary>
	public void RequestSelectDivergenceStage(RequestCompleted completed, HttpSendRequest.FailedCallback failed)
	{
		SetCompleteCallback(completed);
		SetFailedCallback(failed);
		if (selectedMatchStageConfig != null && selectedMatchStageConfig.stage != null)
		{
			nowSelectedInfo.stageId = selectedMatchStageConfig.stage.stageId;
		}
		SelectDivergenceStageInDto request = new SelectDivergenceStageInDto();
		SetEventRequest(request);
		request.stageId = nowSelectedInfo.stageId;
		httpSendRequest.Send<GetDivergenceMatchOutDto>(HttpCommand.select_divergence_stage, request);
	}

	#endregion

	#region status

	/// <summary>
	/// The event's divergence status kept in the user data.
	/// </summary>
	public DivergenceMatchStatus GetInProgressStatus(int eventId)
	{
		FoxUser foxUser = SingletonMono<GameWork>.instance.FoxUser;
		DivergenceMatchStatus status;
		if (foxUser != null && foxUser.eventStatus != null && foxUser.eventStatus.divergenceMatchStatus != null
			&& foxUser.eventStatus.divergenceMatchStatus.TryGetValue(eventId, out status))
		{
			return status;
		}
		return new DivergenceMatchStatus();
	}

	/// <summary>
	/// The player's points in the chosen event.
	/// </summary>
	public int GetNowEventPoint()
	{
		FoxUser foxUser = SingletonMono<GameWork>.instance.FoxUser;
		JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt> points;
		if (foxUser != null && foxUser.eventStatus != null && foxUser.eventStatus.eventPoints != null
			&& foxUser.eventStatus.eventPoints.TryGetValue(nowSelectedInfo.eventId, out points) && points != null && points.left != null)
		{
			return points.left.value;
		}
		return 0;
	}

	/// <summary>
	/// The difficulties of the event in the status, in level order.
	/// </summary>
	public List<DivergenceMatchDifficultyConfig> GetDifficulties()
	{
		List<DivergenceMatchDifficultyConfig> list = new List<DivergenceMatchDifficultyConfig>();
		GetDivergenceMatchOutDto dto = nowGetDivergenceMatchOutDto;
		if (dto == null)
		{
			return list;
		}
		DivergenceMatchDifficultyConfig[] levels = { dto.difficultyLevel1, dto.difficultyLevel2, dto.difficultyLevel3, dto.difficultyLevel4, dto.difficultyLevel5, dto.difficultyLevel6 };
		foreach (DivergenceMatchDifficultyConfig config in levels)
		{
			if (config != null && config.difficulty != null)
			{
				list.Add(config);
			}
		}
		return list;
	}

	public int GetDifficlutyNum()
	{
		return GetDifficulties().Count;
	}

	public DivergenceMatchDifficultyConfig GetDifficlutyConfigByIndex(int index)
	{
		return GetDifficulties()[index];
	}

	public DivergenceMatchDifficultyConfig GetDifficlutyConfigById(int difficultyId)
	{
		return GetDifficulties().Find(c => c.difficulty.id == difficultyId);
	}

	public int GetLeagueNum(int difficultyId)
	{
		DivergenceMatchDifficultyConfig config = GetDifficlutyConfigById(difficultyId);
		if (config == null || config.leaguesMap == null)
		{
			return 0;
		}
		return config.leaguesMap.Count;
	}

	/// <summary>
	/// The only (or first) league of a difficulty.
	/// </summary>
	public DivergenceMatchLeagueConfig GetOneDivergenceMatchLeagueConfig(DivergenceMatchDifficultyConfig config)
	{
		if (config == null || config.leaguesMap == null)
		{
			return null;
		}
		foreach (KeyValuePair<int, DivergenceMatchLeagueConfig> pair in config.leaguesMap)
		{
			return pair.Value;
		}
		return null;
	}

	/// <summary>
	/// Plays left in the difficulty; -1 when it has no limit.
	/// </summary>
	public int GetRemainCountFromDifficultyId(int difficultyId)
	{
		GetDivergenceMatchOutDto dto = nowGetDivergenceMatchOutDto;
		int count;
		if (dto == null || dto.remainingCountMap == null || !dto.remainingCountMap.TryGetValue(difficultyId, out count))
		{
			return -1;
		}
		return count;
	}

	/// <summary>
	/// Open hours of an entry; null when it has no time condition.
	/// </summary>
	public TimeDuration GetTimeData(List<ConfigDivergenceCondition> unlockConditions, Dictionary<ConfigDivergenceConditionType, string> utcTimeConditions)
	{
		if (utcTimeConditions == null || utcTimeConditions.Count == 0)
		{
			return null;
		}
		return new TimeDuration(utcTimeConditions);
	}

	private bool IsOpenNow(ConditionalAccessObject config)
	{
		if (config == null)
		{
			return true;
		}
		TimeDuration duration = GetTimeData(config.unlockConditions, config.utcTimeConditions);
		return duration == null || duration.CheckNow();
	}

	/// <summary>
	/// Unlocked by the server and open at this time.
	/// </summary>
	public bool IsUnlockedDifficulty(int difficultyId)
	{
		GetDivergenceMatchOutDto dto = nowGetDivergenceMatchOutDto;
		if (dto == null || dto.unlockedDifficulties == null || !dto.unlockedDifficulties.Contains(difficultyId))
		{
			return false;
		}
		return IsOpenNow(GetDifficlutyConfigById(difficultyId));
	}

	public bool IsUnlockedLeague(int leagueId)
	{
		GetDivergenceMatchOutDto dto = nowGetDivergenceMatchOutDto;
		if (dto == null || dto.unlockedLeagues == null || !dto.unlockedLeagues.Contains(leagueId))
		{
			return false;
		}
		DivergenceMatchDifficultyConfig difficulty = GetDifficlutyConfigById(nowSelectedInfo.difficultyId);
		DivergenceMatchLeagueConfig league = null;
		if (difficulty != null && difficulty.leaguesMap != null)
		{
			foreach (DivergenceMatchLeagueConfig config in difficulty.leaguesMap.Values)
			{
				if (config.league != null && config.league.id == leagueId)
				{
					league = config;
					break;
				}
			}
		}
		return IsOpenNow(league);
	}

	public bool IsUnlockedEntryStage(int stageId)
	{
		GetDivergenceMatchOutDto dto = nowGetDivergenceMatchOutDto;
		if (dto == null || dto.unlockedEntryStages == null || !dto.unlockedEntryStages.Contains(stageId))
		{
			return false;
		}
		DivergenceMatchStageConfig stage = null;
		if (dto.entryStages != null)
		{
			stage = dto.entryStages.Find(s => s.stage != null && s.stage.stageId == stageId);
		}
		return IsOpenNow(stage);
	}

	#endregion

	#region road map

	/// <summary>
	/// The road icon of the n-th stage on the road map.
	/// </summary>
	public string GetRoadIconSpriteName(int index)
	{
		return string.Format("Divergence_RoadIcon_{0}", index);
	}

	/// <summary>
	/// Shows the player icon when the stage rewards players, else the ticket icon when it rewards
	/// items.
	/// </summary>
	public void SetupTicketOrPlayerIcon(ConfigDivergenceMatchStage stageConfig, GameObject ticketIconObj, GameObject playerIconObj)
	{
		bool rewardsPlayer = stageConfig.firstWinRewardPlayerTableId > 0 || stageConfig.firstPlayRewardPlayerTableId > 0
			|| stageConfig.winRewardPlayerTableId > 0 || stageConfig.drawsRewardPlayerTableId > 0 || stageConfig.loseRewardPlayerTableId > 0;
		bool rewardsItem = stageConfig.firstWinRewardItemTableId > 0 || stageConfig.firstPlayRewardItemTableId > 0
			|| stageConfig.winRewardItemTableId > 0 || stageConfig.drawRewardItemTableId > 0 || stageConfig.loseRewardItemTableId > 0;
		if (playerIconObj != null)
		{
			playerIconObj.SetActive(rewardsPlayer);
		}
		if (ticketIconObj != null)
		{
			ticketIconObj.SetActive(!rewardsPlayer && rewardsItem);
		}
	}

	#endregion
}
