// Game server stand-in: the official league and the matches. get_quest_status answers the user's
// division, its official matches and their opponents; start_official_match (and start_tutorial_match,
// the same for a user still in the tutorial) works the match out from the user's chosen deck and the
// opponent's away deck as a list of SimulationScenarios (chances, each a few turns of both teams'
// players and a focus sequence of 3D scenes); substitute_players works the rest of the match out again
// with the changed deck; end_official_match (end_tutorial_match) takes the score the client played,
// answers its report and reward and moves the user on in the league. Friendly and special matches
// (start/end_friendly_match, start/end_special_quest) are played the same way (MatchPlay), against a
// friend's deck and the event's opponent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FOX3api;

namespace GameServer
{
	public class MatchServices : ServiceSet
	{
		[Service(HttpCommand.get_quest_status)]
		BaseDto GetQuestStatus(Call call)
		{
			return League.QuestStatus(Server, call.User);
		}

		[Service(HttpCommand.start_official_match)]
		BaseDto StartOfficialMatch(Call call)
		{
			return StartDivisionMatch(call, call.Input<StartDivisionMatchInDto>());
		}

		[Service(HttpCommand.start_tutorial_match)]
		BaseDto StartTutorialMatch(Call call)
		{
			return StartDivisionMatch(call, call.Input<StartDivisionMatchInDto>());
		}

		[Service(HttpCommand.end_official_match)]
		BaseDto EndOfficialMatch(Call call)
		{
			return EndDivisionMatch(call, call.Input<EndDivisionMatchInDto>());
		}

		[Service(HttpCommand.end_tutorial_match)]
		BaseDto EndTutorialMatch(Call call)
		{
			return EndDivisionMatch(call, call.Input<EndDivisionMatchInDto>());
		}

		/// <summary>Plays the match in the user's current division slot against that slot's opponent.</summary>
		BaseDto StartDivisionMatch(Call call, StartDivisionMatchInDto input)
		{
			var user = call.User;
			var state = League.State(Server, user);
			if (input.divisionId != state.DivisionId || input.matchId != League.MatchId(state.DivisionId, state.MatchIndex))
				throw new ServiceError("INVALID_MATCH", HttpResponseError.Handling.OK_DIALOG, "match " + input.matchId + " of division " + input.divisionId + " is not the next one");
			League.SpendStamina(Server, user, League.RequiredStamina);
			var match = MatchPlay.Start(Server, user, HttpCommand.start_official_match, input.matchId, input.deckId, League.Opponent(Server, state.DivisionId, state.MatchIndex));
			return new StartMatchOutDto
			{
				foxUser = user.Fox,
				scenarios = match.Scenarios,
				stadium = MatchPlay.Stadium(),
				stamina = user.Fox.status.stamina,
				expectedResult = new SimpleMatchResult(),
				allMatchGroupKadais = new List<GroupKadai>(),
			};
		}

		/// <summary>Records the score the client played, gives the reward of the result and moves the user to the next match.</summary>
		BaseDto EndDivisionMatch(Call call, EndDivisionMatchInDto input)
		{
			var user = call.User;
			var state = League.State(Server, user);
			var end = MatchPlay.End(Server, user, HttpCommand.start_official_match, input.matchId, input.match);
			League.Record(Server, user, state, end.Cleared, Master.Database.ConfigGame.configQuests);
			return Blank.Fill(new EndOfficialDivisionMatchOutDto
			{
				foxUser = user.Fox,
				clearedType = end.Cleared,
				levelUpInfo = end.LevelUp,
				matchReport = end.Report,
				reward = end.Reward,
				droppedKadaiList = new List<DroppedKadai>(),
				unlockedKadaiManagers = new List<int>(),
				nextDivisionId = state.DivisionId,
				nextLeagueDivisionId = League.LeagueId,
				nextMatchId = League.MatchId(state.DivisionId, state.MatchIndex),
			}, false);
		}

		/// <summary>A match against a friend's current deck (the friend's own players).</summary>
		[Service(HttpCommand.start_friendly_match)]
		BaseDto StartFriendlyMatch(Call call)
		{
			var input = call.Input<StartFriendlyMatchInDto>();
			var friend = Server.Users.Find(input.friendId);
			if (friend == null) throw new ServiceError("USER_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no user " + input.friendId);
			var fox = friend.Fox;
			var opponent = new PublicUser { clientId = friend.ClientId, name = fox.profile.clubName, divisionId = fox.questHeader.division, level = fox.level, players = fox.players, loadedFields = new List<string>() };
			var match = MatchPlay.Start(Server, call.User, HttpCommand.start_friendly_match, 0, input.deckId, opponent, fox.players.currentTeamDeckId);
			return new StartFriendlyMatchOutDto { foxUser = call.User.Fox, scenarios = match.Scenarios, stadium = MatchPlay.Stadium(), friendId = input.friendId, expectedResult = new SimpleMatchResult() };
		}

		[Service(HttpCommand.end_friendly_match)]
		BaseDto EndFriendlyMatch(Call call)
		{
			var input = call.Input<InteractiveMatchInDto>();
			var end = MatchPlay.End(Server, call.User, HttpCommand.start_friendly_match, 0, input.match);
			var reward = new BaseReward { experience = end.Reward.experience, trainingPoints = end.Reward.trainingPoints, scoutPoints = end.Reward.scoutPoints, playerExp = end.Reward.playerExp, eventPoints = new List<EventPoint>(), overflowPresents = new List<PresentedItem>() };
			return new EndFriendlyMatchOutDto { foxUser = call.User.Fox, friendlyReward = new FriendlyMatchEndReport { matchReport = end.Report, reward = reward, levelUpInfo = end.LevelUp } };
		}

		/// <summary>A special match of the event list: its opponent, for its stamina.</summary>
		[Service(HttpCommand.start_special_quest)]
		BaseDto StartSpecialQuest(Call call)
		{
			var input = call.Input<StartQuestStageInDto>();
			var ev = Server.Events.Matches.Special(input.stageId);
			long now = Server.Now();
			if (ev == null || now < ev.eventMeta.start || now > ev.eventMeta.end)
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "this event is not open");
			var plays = Server.Events.Matches.Plays(call.User, ev);
			if (plays.remainingCount <= 0) throw new ServiceError("LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "this stage has no plays left today");
			League.SpendStamina(Server, call.User, ev.requiredStaminaPoints);
			plays.remainingCount--;
			var match = MatchPlay.Start(Server, call.User, HttpCommand.start_special_quest, input.stageId, input.deckId, ev.opponent);
			return Blank.Fill(new StartSpecialQuestStageOutDto { foxUser = call.User.Fox, scenarios = match.Scenarios, stadium = MatchPlay.Stadium(), stamina = call.User.Fox.status.stamina, expectedResult = new SimpleMatchResult(), eventsCountStatus = Server.Events.Matches.Counts(call.User) }, false);
		}

		[Service(HttpCommand.end_special_quest)]
		BaseDto EndSpecialQuest(Call call)
		{
			var input = call.Input<EndQuestStageInDto>();
			var end = MatchPlay.End(Server, call.User, HttpCommand.start_special_quest, input.stageId, input.match);
			return Blank.Fill(new EndComMatchOutDto { foxUser = call.User.Fox, clearedType = end.Cleared, levelUpInfo = end.LevelUp, matchReport = end.Report, reward = end.Reward }, false);
		}

		/// <summary>Takes the substitutions the user made during the summary and plays the match on from that scenario with them.</summary>
		[Service(HttpCommand.substitute_players)]
		BaseDto SubstitutePlayers(Call call)
		{
			var input = call.Input<SubstitutePlayersInDto>();
			var match = MatchPlay.Playing(Server, call.User);
			var positions = input.playersInvIdToPositions ?? new Dictionary<int, int>();
			var players = call.User.Fox.players.playersByInventoryId;
			if (positions.Keys.Any(inv => !players.ContainsKey(inv)))
				throw new ServiceError("PLAYER_NOT_OWNED", HttpResponseError.Handling.OK_DIALOG, "a player of the new lineup is not the user's");
			var old = match.Simulation.UserDeck;
			int subs = positions.Keys.Count(inv => !old.playersInvIdToPositions.ContainsKey(inv));
			if (subs > match.RemainingSubs)
				throw new ServiceError("NO_SUBSTITUTIONS_LEFT", HttpResponseError.Handling.OK_DIALOG, "only " + match.RemainingSubs + " substitutions are left");
			match.RemainingSubs -= subs;
			var deck = new Deck
			{
				deckId = old.deckId,
				formationId = input.formationId != 0 ? input.formationId : old.formationId,
				captainInvId = positions.ContainsKey(input.captainInvId) ? input.captainInvId : old.captainInvId,
				playersInvIdToPositions = new Dictionary<int, int>(positions),
				substitutesByInvId = input.substitutesByInvId ?? new List<int>(),
				tactic = old.tactic,
			};
			match.Simulation.UserDeck = deck;
			int from = Math.Max(0, Math.Min(input.scenarioId, match.Scenarios.Count - 1));
			var rest = match.Simulation.Play(from);
			match.Scenarios = match.Scenarios.Take(from).Concat(rest).ToList();
			return new SubstitutePlayersOutDto { scenarios = rest, remainingSubs = match.RemainingSubs, expectedResult = new SimpleMatchResult() };
		}
	}

	/// <summary>
	/// A match being played: begun by a start service with the user's deck and an opponent, it is
	/// ended by the matching end service with the score the client played. Other services (events,
	/// challenge, PvP) start and end their matches with Start and End.
	/// </summary>
	public static class MatchPlay
	{
		static readonly ConditionalWeakTable<GameUser, PlayedMatch> playing = new ConditionalWeakTable<GameUser, PlayedMatch>();
		static int started;

		public class PlayedMatch
		{
			/// <summary>The start service that began it, and the match (stage, event...) id it named.</summary>
			public HttpCommand Kind;
			public int MatchId;
			public PublicUser Opponent;
			public int RemainingSubs;
			internal Simulation Simulation;
			public List<SimulationScenario> Scenarios;
		}

		public class Ending
		{
			public ClearedType Cleared;
			public MatchReport Report;
			public PlayersAndItemsReward Reward;
			public LevelUpInfo LevelUp;
		}

		public static Stadium Stadium()
		{
			return new Stadium { stadium = ConfigStadium.FUSSBALLPARK_ENGLAND, stadiumEnvironment = ConfigStadiumEnvironment.UPPER, stadiumLighting = ConfigStadiumLighting.DAY };
		}

		/// <summary>Works the match out from the user's deck and the opponent's away deck (or opponentDeckId).</summary>
		public static PlayedMatch Start(Server server, GameUser user, HttpCommand kind, int matchId, int deckId, PublicUser opponent, int opponentDeckId = 0)
		{
			Deck deck;
			if (!user.Fox.players.decks.TryGetValue(deckId, out deck))
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "no deck " + deckId);
			Deck opponentDeck;
			if (!opponent.players.decks.TryGetValue(opponentDeckId != 0 ? opponentDeckId : opponent.players.awayTeamDeckId, out opponentDeck))
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "the opponent has no deck to play");
			int seed = user.ClientId.GetHashCode() ^ (matchId * 31 + System.Threading.Interlocked.Increment(ref started));
			var match = new PlayedMatch
			{
				Kind = kind,
				MatchId = matchId,
				Opponent = opponent,
				RemainingSubs = 3,
				Simulation = new Simulation(server, user.Fox.players, deck, opponent.players, opponentDeck, seed),
			};
			match.Scenarios = match.Simulation.Play(0);
			playing.Remove(user);
			playing.Add(user, match);
			server.Log(kind + " " + matchId + " against " + opponent.name + ": " + match.Scenarios.Count + " scenarios");
			return match;
		}

		/// <summary>The kind of the match the user left unfinished (LoginOutDto.matchTypeInProgress); NONE when none runs.</summary>
		public static MatchType InProgress(GameUser user)
		{
			PlayedMatch match;
			if (!playing.TryGetValue(user, out match)) return MatchType.NONE;
			switch (match.Kind)
			{
				case HttpCommand.start_official_match: return MatchType.QUEST;
				case HttpCommand.start_friendly_match: return MatchType.FRIEND;
				case HttpCommand.start_special_quest: return MatchType.SPECIAL_MATCH;
				case HttpCommand.start_exhibition_match: return MatchType.CHALLENGE_MATCH;
				case HttpCommand.start_divergence_match: return MatchType.DIVERGENCE_MATCH;
				case HttpCommand.pvp_start_match: return MatchType.PVP;
				default: return MatchType.NONE;
			}
		}

		/// <summary>The match the user is playing; the error answer when none runs.</summary>
		public static PlayedMatch Playing(Server server, GameUser user)
		{
			PlayedMatch match;
			if (!playing.TryGetValue(user, out match)) throw new ServiceError("NO_MATCH_IN_PROGRESS", HttpResponseError.Handling.OK_DIALOG, "no match is being played");
			return match;
		}

		/// <summary>
		/// Ends the match begun by kind with matchId: the report of the score the client played, and the
		/// reward of its result (user and player experience, training and scout points) given to the user.
		/// </summary>
		public static Ending End(Server server, GameUser user, HttpCommand kind, int matchId, Match played)
		{
			var match = Playing(server, user);
			if (match.Kind != kind || match.MatchId != matchId)
				throw new ServiceError("NO_MATCH_IN_PROGRESS", HttpResponseError.Handling.OK_DIALOG, "match " + matchId + " was not started");
			playing.Remove(user);
			played = played ?? new Match();
			var quests = server.Master.Database.ConfigGame.configQuests;
			var config = server.Master.Database.ConfigGame.configMatch;
			ClearedType cleared = played.homeScore > played.awayScore ? ClearedType.WIN : played.homeScore == played.awayScore ? ClearedType.DRAW : ClearedType.LOSE;
			float xpPerLevel = cleared == ClearedType.WIN ? quests.winXpEarnedPerOpponentLevel : cleared == ClearedType.DRAW ? quests.drawXpEarnedPerOpponentLevel : quests.loseXpEarnedPerOpponentLevel;
			var reward = new PlayersAndItemsReward
			{
				experience = (int)(xpPerLevel * Math.Max(1, match.Opponent.level)),
				playerExp = 20 * (1 + (int)cleared),
				trainingPoints = 10 * (1 + (int)cleared),
				scoutPoints = cleared == ClearedType.WIN ? config.baseScoutPointsEarnedWhenWin : cleared == ClearedType.DRAW ? config.baseScoutPointsEarnedWhenDraw : config.baseScoutPointsEarnedWhenLose,
				items = new List<int>(),
				configPlayerIds = new List<PlayerReturnType>(),
				presents = new List<PresentedItem>(),
				eventPoints = new List<EventPoint>(),
				overflowPresents = new List<PresentedItem>(),
			};
			var levelUp = League.GainExperience(server, user, reward.experience);
			GainPlayerExperience(server, user, match.Simulation.UserDeck, reward.playerExp);
			user.Fox.points.training += reward.trainingPoints;
			user.Fox.points.scout += reward.scoutPoints;
			server.Log(kind + " " + matchId + " ended " + played.homeScore + "-" + played.awayScore + " (" + cleared + ")");
			return new Ending
			{
				Cleared = cleared,
				LevelUp = levelUp,
				Reward = reward,
				Report = new MatchReport
				{
					userScore = played.homeScore,
					opponentScore = played.awayScore,
					userPK = played.homePkScore,
					opponentPK = played.awayPkScore,
					firedKadaisByPlayerInvId = new Dictionary<int, Dictionary<int, Count>>(),
				},
			};
		}

		/// <summary>The players who played gain experience and levels by their rarity's level table (ConfigCardLevelsPerRarity).</summary>
		static void GainPlayerExperience(Server server, GameUser user, Deck deck, int experience)
		{
			var levels = server.Master.Database.ConfigCardTable.configCardLevelsPerRarity;
			foreach (int inventoryId in deck.playersInvIdToPositions.Keys)
			{
				Player player;
				if (!user.Fox.players.playersByInventoryId.TryGetValue(inventoryId, out player)) continue;
				player.experience += experience;
				while (true)
				{
					var next = levels.FirstOrDefault(l => l.rarity == player.rarity && l.level == player.level + 1);
					if (next == null || player.experience < next.experience) break;
					player.level++;
				}
			}
		}
	}

	/// <summary>
	/// The official league: one league of three divisions, each of three matches against computer
	/// teams; a user plays them in order and climbs or falls a division when the season ends.
	/// </summary>
	public static class League
	{
		public const int LeagueId = 1;
		public const int DivisionCount = 3;
		public const int MatchesPerDivision = 3;
		public const int RequiredStamina = 5;

		static readonly ConditionalWeakTable<GameUser, UserState> states = new ConditionalWeakTable<GameUser, UserState>();
		static readonly ConditionalWeakTable<Server, Dictionary<int, PublicUser>> opponents = new ConditionalWeakTable<Server, Dictionary<int, PublicUser>>();

		public class UserState
		{
			/// <summary>1 is the entry division, DivisionCount the top one.</summary>
			public int DivisionId = 1;
			public int MatchIndex;
			public int Played;
			public int Points;
			public int Win;
			public int Draw;
			public int Lost;
			public Dictionary<int, ClearedType> Results = new Dictionary<int, ClearedType>();
		}

		public static UserState State(Server server, GameUser user)
		{
			return states.GetValue(user, u => new UserState());
		}

		public static int MatchId(int divisionId, int index)
		{
			return divisionId * 100 + index + 1;
		}

		public static List<LeagueDivision> Leagues()
		{
			return new List<LeagueDivision> { new LeagueDivision { id = LeagueId, name = "Stand-in League", numberOfDivisions = DivisionCount } };
		}

		/// <summary>Points a season needs to go up, and the most with which a team goes down.</summary>
		static int PromotePoints(int divisionId) { return 4 + divisionId; }

		static int DemotePoints(int divisionId) { return divisionId == 1 ? -1 : 1; }

		static Division Division(int id)
		{
			// Ordered from the entry division to the top; the client sorts by order, highest first.
			return new Division { id = id, leagueDivisionid = LeagueId, name = "Division " + (DivisionCount + 1 - id), order = DivisionCount + 1 - id, minPointsToPromote = PromotePoints(id), maxPointsToDemote = DemotePoints(id) };
		}

		/// <summary>The computer team of a match: the initial team, stronger in higher divisions and later matches.</summary>
		public static PublicUser Opponent(Server server, int divisionId, int index)
		{
			var table = opponents.GetValue(server, s => new Dictionary<int, PublicUser>());
			int id = MatchId(divisionId, index);
			PublicUser opponent;
			if (table.TryGetValue(id, out opponent)) return opponent;
			var cpu = new GameUser(server, "cpu-" + id, "", "Rival " + id, 1);
			float factor = 0.8f + 0.1f * (divisionId - 1) + 0.05f * index;
			foreach (var player in cpu.Fox.players.playersByInventoryId.Values)
			{
				player.level = divisionId * 5 + index;
				foreach (var key in player.parameters.parameters.Keys.ToList())
					player.parameters.parameters[key] = (int)(player.parameters.parameters[key] * factor);
				player.parameters.paramsSum = player.parameters.parameters.Values.Sum();
			}
			cpu.PutDeck(cpu.Fox.players.decks[1]);
			opponent = new PublicUser { clientId = cpu.ClientId, name = cpu.Fox.profile.clubName, divisionId = divisionId, level = divisionId * 5 + index, players = cpu.Fox.players, loadedFields = new List<string>() };
			table[id] = opponent;
			return opponent;
		}

		/// <summary>Takes stamina, counting what has come back since it was last taken (one point every secondsToRecoverOneStamina).</summary>
		public static void SpendStamina(Server server, GameUser user, int amount)
		{
			var stamina = user.Fox.status.stamina;
			long now = server.Now();
			long step = Math.Max(1, server.Master.Database.ConfigGame.configStamina.secondsToRecoverOneStamina) * 1000L;
			if (stamina.currentValue < stamina.maxValue)
			{
				long back = (now - stamina.lastRestoreTime) / step;
				stamina.currentValue = (int)Math.Min(stamina.maxValue, stamina.currentValue + back);
				stamina.lastRestoreTime += back * step;
			}
			if (stamina.currentValue < amount) throw new ServiceError("INSUFFICIENT_STAMINA", HttpResponseError.Handling.CUSTOM, "not enough stamina");
			if (stamina.currentValue >= stamina.maxValue) stamina.lastRestoreTime = now;
			stamina.currentValue -= amount;
		}

		/// <summary>Adds experience to the running total and raises the level while the total reaches xpToLevelUp of the level (ConfigLevelInformation, a running total as UserProxy reads it).</summary>
		public static LevelUpInfo GainExperience(Server server, GameUser user, int experience)
		{
			var levels = server.Master.Database.ConfigUser.configLevelInformation;
			var fox = user.Fox;
			var info = new LevelUpInfo();
			fox.experience += experience;
			while (true)
			{
				var current = levels.FirstOrDefault(l => l.level == fox.level);
				var next = levels.FirstOrDefault(l => l.level == fox.level + 1);
				if (current == null || next == null || fox.experience < current.xpToLevelUp) break;
				fox.level++;
				info.numberOfLevelUp++;
				info.maxStaminaIncrease += next.maxStamina - current.maxStamina;
				fox.status.stamina.maxValue = next.maxStamina;
				fox.status.stamina.currentValue = Math.Max(fox.status.stamina.currentValue, next.maxStamina);
			}
			return info;
		}

		public static GetQuestStatusOutDto QuestStatus(Server server, GameUser user)
		{
			var state = State(server, user);
			var matches = new List<DivisionOfficialMatch>();
			for (int i = 0; i < MatchesPerDivision; i++)
			{
				int id = MatchId(state.DivisionId, i);
				matches.Add(new DivisionOfficialMatch
				{
					config = new ConfigDivisionOfficialMatch { id = id, opponentId = id, requiredStamina = RequiredStamina },
					opponent = Opponent(server, state.DivisionId, i),
					matchResult = state.Results.ContainsKey(id) ? new SimpleMatchResult() : null,
				});
			}
			return new GetQuestStatusOutDto
			{
				foxUser = user.Fox,
				allDivisions = Enumerable.Range(1, DivisionCount).Select(Division).ToList(),
				currentDivisionId = state.DivisionId,
				currentLeagueDivisionId = LeagueId,
				currentOfficialMatchId = MatchId(state.DivisionId, state.MatchIndex),
				officialMatches = matches,
				points = user.Fox.points,
				stamina = user.Fox.status.stamina,
				stats = new DivisionStats
				{
					currentPoints = state.Points,
					win = state.Win,
					draw = state.Draw,
					lost = state.Lost,
					minPointsToPromote = PromotePoints(state.DivisionId),
					maxPointsToDemote = DemotePoints(state.DivisionId),
					remainingMatches = MatchesPerDivision - state.MatchIndex,
				},
			};
		}

		/// <summary>Adds the result to the season; after the last match the user goes up, stays or goes down and a new season starts.</summary>
		public static void Record(Server server, GameUser user, UserState state, ClearedType cleared, ConfigQuests quests)
		{
			state.Results[MatchId(state.DivisionId, state.MatchIndex)] = cleared;
			state.Played++;
			switch (cleared)
			{
				case ClearedType.WIN: state.Win++; state.Points += quests.pointsWin; break;
				case ClearedType.DRAW: state.Draw++; state.Points += quests.pointsDraw; break;
				default: state.Lost++; state.Points += quests.pointsLoss; break;
			}
			state.MatchIndex++;
			if (state.MatchIndex < MatchesPerDivision) return;
			if (state.Points >= PromotePoints(state.DivisionId) && state.DivisionId < DivisionCount) state.DivisionId++;
			else if (state.Points <= DemotePoints(state.DivisionId) && state.DivisionId > 1) state.DivisionId--;
			state.MatchIndex = 0;
			state.Points = state.Win = state.Draw = state.Lost = 0;
			state.Results.Clear();
			user.Fox.questHeader.division = state.DivisionId;
		}
	}
}

namespace GameServer
{
	/// <summary>
	/// Works a match out from the two decks: a kick-off in each half and, between them, chances in
	/// which the attacking team (drawn by the teams' attacking strength) builds up, a forward takes
	/// on a defender (dribble against defence) and, past him, shoots at the keeper (shot against
	/// keeping). Each chance is a SimulationScenario: its turns place all 22 players on the summary's
	/// grid (15 columns along the pitch from the user's goal, 15 rows across it) and its focus
	/// sequence names the 3D scenes the client plays for it.
	/// </summary>
	internal class Simulation
	{
		const int Columns = 15;
		const int Rows = 15;
		/// <summary>Match time of each scenario in seconds; the second half starts at 2700.</summary>
		static readonly int[] Times = { 0, 900, 2100, 2700, 3300, 4500 };
		const int SecondHalfKickoff = 3;
		public const int KickoffScene = 103000000;
		public const int DuelScene = 203000001;
		/// <summary>The shot that scores, and its fail scene: the shot that misses.</summary>
		public const int ShotScene = 411000001;
		public const int MissScene = 411000002;

		readonly Server server;
		readonly Players userPlayers;
		readonly Players opponentPlayers;
		readonly Deck opponentDeck;
		readonly int seed;

		public Deck UserDeck;

		public Simulation(Server server, Players userPlayers, Deck userDeck, Players opponentPlayers, Deck opponentDeck, int seed)
		{
			this.server = server;
			this.userPlayers = userPlayers;
			this.opponentPlayers = opponentPlayers;
			this.opponentDeck = opponentDeck;
			this.seed = seed;
			UserDeck = userDeck;
		}

		class Team
		{
			public GoalSide Side;
			public Deck Deck;
			public Dictionary<int, Player> Players;
			/// <summary>Position id to inventory id of the eleven on the pitch.</summary>
			public Dictionary<int, int> ByPosition;
		}

		/// <summary>The scenarios from index from to the end of the match.</summary>
		public List<SimulationScenario> Play(int from)
		{
			var rnd = new Random(seed + from * 7919);
			var user = MakeTeam(GoalSide.USER, UserDeck, userPlayers);
			var opponent = MakeTeam(GoalSide.OPPONENT, opponentDeck, opponentPlayers);
			var subs = new List<OpponentSub>();
			if (from > SecondHalfKickoff) subs = PlannedOpponentSubs(opponent);
			foreach (var sub in subs) Substitute(opponent, sub);
			var list = new List<SimulationScenario>();
			for (int i = from; i < Times.Length; i++)
			{
				SimulationScenario scenario;
				if (i == 0 || i == SecondHalfKickoff)
				{
					List<OpponentSub> now = null;
					if (i == SecondHalfKickoff)
					{
						now = PlannedOpponentSubs(opponent);
						foreach (var sub in now) Substitute(opponent, sub);
					}
					scenario = Kickoff(i, i == 0 ? user : opponent, user, opponent);
					scenario.opponentSubs = now ?? new List<OpponentSub>();
				}
				else
				{
					scenario = Chance(i, rnd, user, opponent);
				}
				list.Add(scenario);
			}
			return list;
		}

		Team MakeTeam(GoalSide side, Deck deck, Players players)
		{
			return new Team
			{
				Side = side,
				Deck = deck,
				Players = players.playersByInventoryId,
				ByPosition = deck.playersInvIdToPositions.ToDictionary(p => p.Value, p => p.Key),
			};
		}

		/// <summary>At half time the computer team brings its first substitute on for its tiredest outfield player (the midfielder who runs most).</summary>
		List<OpponentSub> PlannedOpponentSubs(Team team)
		{
			var list = new List<OpponentSub>();
			if (team.Deck.substitutesByInvId == null || team.Deck.substitutesByInvId.Count == 0) return list;
			int position = team.ByPosition.Keys.Where(p => MasterData.RoleOf(p) == 3).DefaultIfEmpty(team.ByPosition.Keys.Max()).First();
			list.Add(new OpponentSub { outInvId = team.ByPosition[position], inInvId = team.Deck.substitutesByInvId[0] });
			return list;
		}

		static void Substitute(Team team, OpponentSub sub)
		{
			foreach (var pair in team.ByPosition.ToList())
				if (pair.Value == sub.outInvId) team.ByPosition[pair.Key] = sub.inInvId;
		}

		int Param(Team team, int position, ConfigPlayerPrimaryParameter parameter)
		{
			Player player;
			int value;
			if (!team.Players.TryGetValue(team.ByPosition[position], out player) || player.parameters == null || !player.parameters.parameters.TryGetValue(parameter, out value)) return 1;
			return Math.Max(1, value);
		}

		int Attack(Team team)
		{
			return team.ByPosition.Keys.Where(p => MasterData.RoleOf(p) >= 3).Sum(p => Param(team, p, ConfigPlayerPrimaryParameter.PASS) + Param(team, p, ConfigPlayerPrimaryParameter.DRIBBLE) + Param(team, p, ConfigPlayerPrimaryParameter.SHOOT));
		}

		/// <summary>The cell of a position in the team's formation: GK on its goal line, forwards near the half-way line.</summary>
		PlayerStatus Place(Team team, int position, int push, int time, Random rnd)
		{
			var config = server.Master.Database.ConfigFormation.configPlayerPosition.FirstOrDefault(p => p.id == position);
			float across = config != null ? config.screenX : 0.5f;
			float along = config != null ? config.screenY : 0.5f;
			int column = Clamp((int)Math.Round(along * 8) + (MasterData.RoleOf(position) == 1 ? 0 : push), 0, Columns - 1);
			int row = Clamp((int)Math.Round(across * (Rows - 1)), 0, Rows - 1);
			if (team.Side == GoalSide.OPPONENT)
			{
				column = Columns - 1 - column;
				row = Rows - 1 - row;
			}
			int stamina = Clamp(100 - time * 30 / 5400 - rnd.Next(5), 0, 100);
			return new PlayerStatus { x = row, y = column, staminaPercentage = stamina };
		}

		static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }

		Dictionary<int, PlayerStatus> Line(Team team, int push, int time, Random rnd)
		{
			return team.ByPosition.Keys.ToDictionary(p => p, p => Place(team, p, push, time, rnd));
		}

		SimulationTurn Turn(Team attack, Team user, Team opponent, int attackPush, int defencePush, int time, Random rnd, int gaugeUser, int gaugeOpponent)
		{
			var defence = attack == user ? opponent : user;
			var turn = new SimulationTurn
			{
				side = attack.Side,
				gauge = new Gauge { maxPoints = 100, userPoints = gaugeUser, opponentPoints = gaugeOpponent },
			};
			var a = Line(attack, attackPush, time, rnd);
			var d = Line(defence, defencePush, time, rnd);
			turn.userPlayerStatuses = attack == user ? a : d;
			turn.opponentPlayerStatuses = attack == user ? d : a;
			return turn;
		}

		static Dictionary<int, PlayerStatus> Statuses(SimulationTurn turn, Team team)
		{
			return team.Side == GoalSide.USER ? turn.userPlayerStatuses : turn.opponentPlayerStatuses;
		}

		static int First(Team team, int role, Func<int, int> by)
		{
			return team.ByPosition.Keys.Where(p => MasterData.RoleOf(p) == role).OrderByDescending(by).ThenBy(p => p).DefaultIfEmpty(team.ByPosition.Keys.Max()).First();
		}

		SimulationScenario Kickoff(int index, Team kicking, Team user, Team opponent)
		{
			var rnd = new Random(seed + index);
			var turn = Turn(kicking, user, opponent, 0, 0, Times[index], rnd, 0, 0);
			int forward = First(kicking, 4, p => p);
			int midfielder = First(kicking, 3, p => p);
			var holder = Statuses(turn, kicking)[forward];
			holder.active = new PlayerAction { action = PlayerActionType.PASS, target = midfielder };
			return new SimulationScenario
			{
				id = index,
				time = Times[index],
				turns = new List<SimulationTurn> { turn },
				focusSequence = new FocusSequence
				{
					side = kicking.Side,
					focusScenes = new List<FocusScene> { Scene(KickoffScene, null, kicking, new List<int> { forward, midfielder }, kicking == user ? opponent : user, new List<int>()) },
				},
				groupKadais = new List<GroupKadai>(),
				opponentSubs = new List<OpponentSub>(),
			};
		}

		FocusScene Scene(int id, MatchUp matchUp, Team attack, List<int> attackPositions, Team defence, List<int> defencePositions)
		{
			var attackSlots = new Dictionary<int, int>();
			for (int i = 0; i < attackPositions.Count; i++) attackSlots[i] = attackPositions[i];
			var defenceSlots = new Dictionary<int, int>();
			for (int i = 0; i < defencePositions.Count; i++) defenceSlots[i] = defencePositions[i];
			return new FocusScene
			{
				id = id,
				matchUp = matchUp,
				focusSceneKadais = new List<FocusSceneKadai>(),
				userPlayerFSIdToPosId = attack.Side == GoalSide.USER ? attackSlots : defenceSlots,
				opponentPlayerFSIdToPosId = attack.Side == GoalSide.USER ? defenceSlots : attackSlots,
			};
		}

		/// <summary>
		/// One chance: the midfielder passes to the forward (turn 0), the forward takes on the nearest
		/// defender (turn 1) and, when he gets past, shoots at the keeper (a scene of the focus sequence).
		/// </summary>
		SimulationScenario Chance(int index, Random rnd, Team user, Team opponent)
		{
			int time = Times[index];
			int userAttack = Attack(user), opponentAttack = Attack(opponent);
			var attack = rnd.Next(userAttack + opponentAttack) < userAttack ? user : opponent;
			var defence = attack == user ? opponent : user;
			int midfielder = First(attack, 3, p => Param(attack, p, ConfigPlayerPrimaryParameter.PASS));
			int forward = First(attack, 4, p => Param(attack, p, ConfigPlayerPrimaryParameter.SHOOT));
			int defender = First(defence, 2, p => Param(defence, p, ConfigPlayerPrimaryParameter.DEFENSE));
			int keeper = First(defence, 1, p => p);
			int gaugeUser = attack == user ? 30 : 10, gaugeOpponent = attack == user ? 10 : 30;

			var turns = new List<SimulationTurn>();
			var build = Turn(attack, user, opponent, 2, -1, time, rnd, gaugeUser, gaugeOpponent);
			Statuses(build, attack)[midfielder].active = new PlayerAction { action = PlayerActionType.PASS, target = forward };
			turns.Add(build);

			var duel = Turn(attack, user, opponent, 4, -2, time + 20, rnd, gaugeUser + 20, gaugeOpponent);
			int dribble = Param(attack, forward, ConfigPlayerPrimaryParameter.DRIBBLE), defend = Param(defence, defender, ConfigPlayerPrimaryParameter.DEFENSE);
			int duelRate = Clamp(100 * dribble / (dribble + defend), 10, 90);
			var duelUp = new MatchUp { action = PlayerActionType.KadaiMatch, target = forward, successRate = duelRate, outcome = rnd.Next(100) < duelRate ? Outcome.SUCCESS : Outcome.STEAL, offKadaiIds = new List<int>(), defKadaiIds = new List<int>(), matchUpUpgradedKadais = new List<MatchUpUpgradedKadai>() };
			Statuses(duel, attack)[forward].active = new PlayerAction { action = PlayerActionType.DRIBBLE, target = forward };
			Statuses(duel, defence)[defender].matchUp = duelUp;
			turns.Add(duel);
			var scenes = new List<FocusScene> { Scene(DuelScene, duelUp, attack, new List<int> { midfielder, forward }, defence, new List<int> { defender }) };

			// Past the defender the forward shoots: a scene that scores for a successful shot, another for a miss.
			if (duelUp.outcome == Outcome.SUCCESS)
			{
				int shoot = Param(attack, forward, ConfigPlayerPrimaryParameter.SHOOT), save = Param(defence, keeper, ConfigPlayerPrimaryParameter.DEFENSE);
				int shotRate = Clamp(100 * shoot / (shoot + save) - 20, 5, 80);
				var shotUp = new MatchUp { action = PlayerActionType.SHOOT, target = keeper, successRate = shotRate, outcome = rnd.Next(100) < shotRate ? Outcome.SUCCESS : Outcome.STEAL, offKadaiIds = new List<int>(), defKadaiIds = new List<int>(), matchUpUpgradedKadais = new List<MatchUpUpgradedKadai>() };
				scenes.Add(Scene(shotUp.outcome == Outcome.SUCCESS ? ShotScene : MissScene, shotUp, attack, new List<int> { forward }, defence, new List<int> { keeper, defender }));
			}

			return new SimulationScenario
			{
				id = index,
				time = time,
				turns = turns,
				focusSequence = new FocusSequence { side = attack.Side, focusScenes = scenes },
				groupKadais = new List<GroupKadai>(),
				opponentSubs = new List<OpponentSub>(),
			};
		}
	}
}
