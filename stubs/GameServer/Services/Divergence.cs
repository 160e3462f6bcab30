// Game server stand-in: the divergence event (get_divergence_status, select_divergence_difficulty,
// select_divergence_stage, and its matches: start_divergence_match, end_divergence_match). The event of MatchEvents has two difficulties: "Normal" with one league,
// open from the start, and "Hard" with two leagues, which opens once a stage of "Normal" is won. Each
// league is a road of stages: an entry stage and the stages it leads to. The user's place on the road
// is the game's own DivergenceMatchStatus in FoxUser.eventStatus.
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class DivergenceServices : ServiceSet
	{
		/// <summary>Plays of a difficulty a day.</summary>
		public const int DailyLimit = 5;

		class Road
		{
			public int Difficulty;
			public int League;
			public string Title;
			public int[] Entry;
			public Dictionary<int, int[]> Next;
		}

		static readonly Road[] roads =
		{
			new Road { Difficulty = 1, League = 11, Title = "Main road", Entry = new[] { 111 }, Next = new Dictionary<int, int[]> { { 111, new[] { 112, 113 } }, { 112, new[] { 114 } }, { 113, new[] { 114 } }, { 114, new int[0] } } },
			new Road { Difficulty = 2, League = 21, Title = "Mountain pass", Entry = new[] { 211 }, Next = new Dictionary<int, int[]> { { 211, new[] { 212 } }, { 212, new int[0] } } },
			new Road { Difficulty = 2, League = 22, Title = "Coast road", Entry = new[] { 221 }, Next = new Dictionary<int, int[]> { { 221, new[] { 222 } }, { 222, new int[0] } } },
		};

		static readonly string[] difficultyNames = { "", "Normal", "Hard" };

		[Service(HttpCommand.get_divergence_status)]
		BaseDto GetStatus(Call call)
		{
			var input = call.Input<GetDivergenceStatusInDto>();
			return Answer(call.User, Event(input.eventId));
		}

		[Service(HttpCommand.select_divergence_difficulty)]
		BaseDto SelectDifficulty(Call call)
		{
			var input = call.Input<SelectDivergenceDifficultyInDto>();
			var user = call.User;
			var ev = Event(input.eventId);
			var status = Status(user, ev);
			if (status.stagesRouteLocked) throw new ServiceError("DIVERGENCE_ROUTE_LOCKED", HttpResponseError.Handling.OK_DIALOG, "finish the road you are on first");
			var road = roads.FirstOrDefault(r => r.Difficulty == input.difficultyLevel && r.League == input.leagueId);
			if (road == null) throw new ServiceError("DIVERGENCE_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no league " + input.leagueId + " in difficulty " + input.difficultyLevel);
			if (!Unlocked(status, road.Difficulty)) throw new ServiceError("DIVERGENCE_LOCKED", HttpResponseError.Handling.OK_DIALOG, "this difficulty is locked");
			if (Remaining(status, road.Difficulty) == 0) throw new ServiceError("DIVERGENCE_LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "no plays left today");
			status.currentDifficulty = road.Difficulty;
			status.currentLeague = road.League;
			status.currentStage = 0;
			status.count = 0;
			status.stageSelected = false;
			status.inProgress = true;
			status.countType = DivergenceCountType.STAGES_PLAYED;
			return Answer(user, ev);
		}

		[Service(HttpCommand.select_divergence_stage)]
		BaseDto SelectStage(Call call)
		{
			var input = call.Input<SelectDivergenceStageInDto>();
			var user = call.User;
			var ev = Event(input.eventId);
			var status = Status(user, ev);
			var road = roads.FirstOrDefault(r => r.League == status.currentLeague);
			if (road == null) throw new ServiceError("DIVERGENCE_NOT_SELECTED", HttpResponseError.Handling.OK_DIALOG, "choose a difficulty first");
			var open = status.currentStage == 0 ? road.Entry : road.Next[status.currentStage];
			if (!open.Contains(input.stageId)) throw new ServiceError("DIVERGENCE_STAGE_LOCKED", HttpResponseError.Handling.OK_DIALOG, "stage " + input.stageId + " is not open");
			status.previousStage = status.currentStage;
			status.currentStage = input.stageId;
			status.stageSelected = true;
			status.stagePlayed = false;
			status.stagesRouteLocked = true;
			return Answer(user, ev);
		}

		[Service(HttpCommand.start_divergence_match)]
		BaseDto StartMatch(Call call)
		{
			var input = call.Input<StartDivergenceMatchInDto>();
			var user = call.User;
			var ev = Event(input.eventId);
			var status = Status(user, ev);
			var road = roads.FirstOrDefault(r => r.League == status.currentLeague);
			if (road == null || !status.stageSelected || status.stagePlayed)
				throw new ServiceError("DIVERGENCE_NOT_SELECTED", HttpResponseError.Handling.OK_DIALOG, "choose a stage first");
			var stage = Stage(road, status.currentStage);
			League.SpendStamina(Server, user, stage.stage.requiredStaminaPoints);
			var match = MatchPlay.Start(Server, user, HttpCommand.start_divergence_match, status.currentStage, input.deckId, stage.opponent);
			return new StartMatchOutDto { foxUser = user.Fox, scenarios = match.Scenarios, stadium = MatchPlay.Stadium(), stamina = user.Fox.status.stamina, expectedResult = new SimpleMatchResult(), allMatchGroupKadais = new List<GroupKadai>() };
		}

		/// <summary>The stage counts as played (won on a win); after the last stage of its road the road is free again.</summary>
		[Service(HttpCommand.end_divergence_match)]
		BaseDto EndMatch(Call call)
		{
			var input = call.Input<EndDivergenceMatchInDto>();
			var user = call.User;
			var ev = Event(input.eventId);
			var status = Status(user, ev);
			var end = MatchPlay.End(Server, user, HttpCommand.start_divergence_match, status.currentStage, input.match);
			var road = roads.First(r => r.League == status.currentLeague);
			status.stagePlayed = true;
			status.stagesPlayed.Add(status.currentStage);
			status.count++;
			if (end.Cleared == ClearedType.WIN) status.stagesWon.Add(status.currentStage);
			if (input.match != null) { status.previousMatchUserScore = input.match.homeScore; status.previousMatchOpponentScore = input.match.awayScore; }
			bool roadEnd = end.Cleared != ClearedType.WIN || road.Next[status.currentStage].Length == 0;
			if (roadEnd)
			{
				status.stagesRouteLocked = false;
				status.inProgress = false;
			}
			status.stageSelected = false;
			return Blank.Fill(new EndDivergenceMatchOuput
			{
				foxUser = user.Fox, clearedType = end.Cleared, levelUpInfo = end.LevelUp, matchReport = end.Report, reward = end.Reward,
				eventEnded = false, webview = roadEnd ? Server.BaseUrl + "news/divergence-league" + road.League + ".html" : "",
			}, false);
		}

		ClientDivergentMatchEvent Event(int eventId)
		{
			var ev = Server.Events.Matches.Divergence(eventId);
			long now = Server.Now();
			if (ev == null || now < ev.eventMeta.start || now > ev.eventMeta.end)
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "this event is not open");
			return ev;
		}

		/// <summary>The user's status in the event, kept in FoxUser.eventStatus.</summary>
		public static DivergenceMatchStatus Status(GameUser user, ClientDivergentMatchEvent ev)
		{
			var statuses = user.Fox.eventStatus.divergenceMatchStatus;
			DivergenceMatchStatus status;
			if (!statuses.TryGetValue(ev.eventMeta.eventId, out status))
			{
				status = new DivergenceMatchStatus { stagesPlayed = new List<int>(), stagesWon = new List<int>(), countType = DivergenceCountType.NONE, stageReplayedStatus = ReplayStatus.NOT_REPLAYED };
				statuses[ev.eventMeta.eventId] = status;
			}
			return status;
		}

		static bool Unlocked(DivergenceMatchStatus status, int difficulty)
		{
			return difficulty == 1 || status.stagesWon.Any(s => roads[0].Next.ContainsKey(s));
		}

		static int Remaining(DivergenceMatchStatus status, int difficulty)
		{
			return Math.Max(0, DailyLimit - status.stagesPlayed.Count(s => roads.Any(r => r.Difficulty == difficulty && r.Next.ContainsKey(s))));
		}

		GetDivergenceMatchOutDto Answer(GameUser user, ClientDivergentMatchEvent ev)
		{
			var status = Status(user, ev);
			var dto = new GetDivergenceMatchOutDto
			{
				foxUser = user.Fox,
				currentDifficulty = status.currentDifficulty, currentLeague = status.currentLeague, currentStageId = status.currentStage,
				isStageSelected = status.stageSelected, isStagesRouteLocked = status.stagesRouteLocked, canReplayCurrentStage = ev.canReplayPreviousMatch,
				countType = status.countType, count = status.count,
				difficultyLevel1 = Difficulty(1, status), difficultyLevel2 = Difficulty(2, status),
				remainingCountMap = new Dictionary<int, int> { { 1, Remaining(status, 1) }, { 2, Remaining(status, 2) } },
				unlockedDifficulties = new List<int> { 1, 2 }.Where(d => Unlocked(status, d)).ToList(),
				unlockedLeagues = roads.Where(r => Unlocked(status, r.Difficulty)).Select(r => r.League).ToList(),
			};
			var road = roads.FirstOrDefault(r => r.League == status.currentLeague);
			if (road != null)
			{
				dto.entryStages = road.Entry.Select(s => Stage(road, s)).ToList();
				dto.unlockedEntryStages = road.Entry.ToList();
				dto.depth = status.count;
				if (status.currentStage != 0)
				{
					dto.currentTier = new Dictionary<int, DivergenceMatchStageConfig> { { status.currentStage, Stage(road, status.currentStage) } };
					dto.nextTier = road.Next[status.currentStage].ToDictionary(s => s, s => Stage(road, s));
					dto.nextTierUnlock = road.Next[status.currentStage].ToDictionary(s => s, s => status.stagesWon.Contains(status.currentStage));
				}
				if (status.previousStage != 0) dto.previousStage = Stage(road, status.previousStage);
			}
			return Blank.Fill(dto, false);
		}

		DivergenceMatchDifficultyConfig Difficulty(int level, DivergenceMatchStatus status)
		{
			var leagues = roads.Where(r => r.Difficulty == level).ToList();
			var config = new DivergenceMatchDifficultyConfig
			{
				banner = Server.BaseUrl + "images/divergence/difficulty" + level + ".png",
				webview = Server.BaseUrl + "news/divergence" + level + ".html",
				difficulty = new ConfigDivergenceDifficulty
				{
					id = level, widgetId = level, widgetType = 0, titleText = difficultyNames[level], subtitleText = leagues.Count + " road(s)", detailsText = "Difficulty " + level,
					titleFontSize = "", subtitleFontSize = "", detailsFontSize = "", limit = DailyLimit, limitType = ConfigLimitType.DAILY,
					leaguesIdCSV = string.Join(",", leagues.Select(r => r.League)), conditionsIdCSV = level == 1 ? "" : "1",
				},
				leaguesMap = leagues.ToDictionary(r => r.League, r => LeagueConfig(r)),
				unlockConditions = new List<ConfigDivergenceCondition>(),
				utcTimeConditions = new Dictionary<ConfigDivergenceConditionType, string>(),
			};
			if (level > 1)
				config.unlockConditions.Add(new ConfigDivergenceCondition { id = 1, conditionType = ConfigDivergenceConditionType.CLEAR_STAGE, conditionCount = 1, conditionValue = "111", description = "Win a stage of the Normal road" });
			return config;
		}

		DivergenceMatchLeagueConfig LeagueConfig(Road road)
		{
			return new DivergenceMatchLeagueConfig
			{
				banner = Server.BaseUrl + "images/divergence/league" + road.League + ".png",
				webview = Server.BaseUrl + "news/divergence-league" + road.League + ".html",
				entryStagesId = road.Entry.ToList(),
				league = new ConfigDivergenceLeague
				{
					id = road.League, widgetId = road.League, widgetType = 0, titleText = road.Title, subtitleText = road.Next.Count + " stages", detailsText = road.Title,
					titleFontSize = "", subtitleFontSize = "", detailsFontSize = "", depth = road.Next.Count, entryStagesIdCSV = string.Join(",", road.Entry), conditionsIdCSV = "", showNumber = true,
				},
				unlockConditions = new List<ConfigDivergenceCondition>(),
				utcTimeConditions = new Dictionary<ConfigDivergenceConditionType, string>(),
			};
		}

		DivergenceMatchStageConfig Stage(Road road, int stageId)
		{
			var next = road.Next[stageId];
			var stage = new ConfigDivergenceMatchStage
			{
				stageId = stageId, titleText = road.Title + " " + (stageId % 10), subtitleText = "", titleFontSize = "", opponentDescription = "A computer team", opponentTeamId = 1,
				requiredStaminaPoints = 5 * road.Difficulty, managerLevel = road.Difficulty, widgetId = stageId,
				nextStageId1 = next.Length > 0 ? next[0] : 0, nextStageId2 = next.Length > 1 ? next[1] : 0, endless = false,
				winRewardItemTableId = 1, firstWinRewardItemTableId = 1,
			};
			return new DivergenceMatchStageConfig
			{
				stage = stage, number = stageId % 10, banner = Server.BaseUrl + "images/divergence/stage" + stageId + ".png", webview = "",
				opponent = League.Opponent(Server, Math.Min(road.Difficulty + 1, League.DivisionCount), stageId % 10 - 1),
				unlockConditions = new List<ConfigDivergenceCondition>(), utcTimeConditions = new Dictionary<ConfigDivergenceConditionType, string>(),
			};
		}
	}
}
