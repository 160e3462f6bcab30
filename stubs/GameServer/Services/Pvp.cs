// Game server stand-in: the PvP league (pvp_get_status, pvp_join_league, pvp_get_tournament,
// pvp_get_opponent, pvp_get_ranking, pvp_leave_league, and its matches: pvp_start_match,
// pvp_end_match). A PvP league is a soccer league (the user's FoxUser.leagueId); its divisions are the
// quest divisions (QuestHeader.division). A season lasts seven days from the server's first PvP call;
// each division plays a knockout of eight per season: the division's users when the season's bracket
// is first asked for, by points (the best first), and computer teams in the other places; a leg
// played is recorded with AddLeg.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FOX3api;

namespace GameServer
{
	public static class PvpMaster
	{
		public const int SeasonId = 1;
		public const int SeasonDays = 7;

		/// <summary>The PvP master records: the league of the soccer league 1, its three divisions (Bronze, Silver, Gold) and season 1.</summary>
		public static void Build(ConfigPvp c)
		{
			c.configPvpLeagueDefinition = new List<ConfigPvpLeagueDefinition>
			{
				new ConfigPvpLeagueDefinition { id = 1, soccerLeagueId = 1, leagueName = "Stand-in PvP League", divisonsIdInCsv = "1,2,3", seasonsIdInCsv = "1", maxDemoteAllowed = 1 },
			};
			string[] names = { "Bronze1", "Silver1", "Gold1" };
			c.configPvpLeagueDivision = new List<ConfigPvpLeagueDivision>();
			for (int i = 0; i < names.Length; i++)
				c.configPvpLeagueDivision.Add(new ConfigPvpLeagueDivision { id = i + 1, leagueName = names[i], matchWinPoint = 3, matchWinByPkPoint = 2, matchLossByPkPoint = 1, matchLossPoint = 0, scorePoint = 1, numberOfUsersToRankUp = 2, numberOfUsersToRankDown = 2 });
			c.configPvpSeason = new List<ConfigPvpSeason> { new ConfigPvpSeason { id = SeasonId, seasonName = "Season 1", seasonsIdInCsv = "1" } };
		}
	}

	public class PvpServices : ServiceSet
	{
		/// <summary>A user's place in the PvP league.</summary>
		public class Entry
		{
			public int LeagueId;
			public int DeckId;
			public int Points;
			/// <summary>The season the user entered last (pvp_join_league); 0 before any entry.</summary>
			public int Season;
		}

		/// <summary>The knockout of one division in one season.</summary>
		public class Tournament
		{
			public List<LightUser> Entrants = new List<LightUser>();
			public List<PvpTournamentMatchingData> Quarter = new List<PvpTournamentMatchingData>();
		}

		static readonly ConditionalWeakTable<GameUser, Entry> entries = new ConditionalWeakTable<GameUser, Entry>();
		static readonly ConditionalWeakTable<Server, Dictionary<string, Tournament>> tournaments = new ConditionalWeakTable<Server, Dictionary<string, Tournament>>();
		static readonly ConditionalWeakTable<Server, StrongBox<long>> seasonStarts = new ConditionalWeakTable<Server, StrongBox<long>>();

		/// <summary>The user's id in rankings and brackets (LightUser.id): the client id as a number.</summary>
		public static int Id(GameUser user)
		{
			int id;
			return int.TryParse(user.ClientId, out id) ? id : user.ClientId.GetHashCode() & 0x7fffffff;
		}

		public static Entry EntryOf(GameUser user)
		{
			return entries.GetValue(user, u => new Entry { LeagueId = u.Fox.leagueId });
		}

		static long DaysSinceStart(Server server)
		{
			long start = seasonStarts.GetValue(server, s => new StrongBox<long>(s.Now())).Value;
			return Math.Max(0, server.Now() - start) / 86400000L;
		}

		public static int Season(Server server) { return 1 + (int)(DaysSinceStart(server) / PvpMaster.SeasonDays); }

		/// <summary>The user's PvP state at login and on home (LoginOutDto.pvpState): in the season once entered, else the season takes the entry.</summary>
		public static PvpEntryState EntryState(Server server, GameUser user)
		{
			int entered = EntryOf(user).Season;
			return entered > 0 && entered == Season(server) ? PvpEntryState.SEASON_IN_PROGRESS : PvpEntryState.OPEN_ENTRYABLE;
		}

		static int Day(Server server) { return 1 + (int)(DaysSinceStart(server) % PvpMaster.SeasonDays); }

		static int Division(GameUser user)
		{
			return user.Fox.questHeader != null && user.Fox.questHeader.division > 0 ? user.Fox.questHeader.division : 1;
		}

		static bool Plays(GameUser u, int leagueId)
		{
			return !u.ClientId.StartsWith("cpu-") && EntryOf(u).LeagueId == leagueId;
		}

		/// <summary>This season's knockout of the user's division, drawn when first asked for.</summary>
		public static Tournament TournamentOf(Server server, GameUser user, int leagueId)
		{
			int season = Season(server), division = Division(user);
			var table = tournaments.GetValue(server, s => new Dictionary<string, Tournament>());
			string key = season + "/" + leagueId + "/" + division;
			Tournament t;
			if (table.TryGetValue(key, out t)) return t;
			t = new Tournament();
			foreach (var u in server.Users.All.Where(u => Plays(u, leagueId) && Division(u) == division).OrderByDescending(u => EntryOf(u).Points).ThenBy(u => u.ClientId).Take(8))
				t.Entrants.Add(Ranked(u, t.Entrants.Count + 1));
			for (int i = 0; t.Entrants.Count < 8; i++)
			{
				var cpu = League.Opponent(server, division, i % League.MatchesPerDivision);
				t.Entrants.Add(new LightUser { id = -(division * 10 + t.Entrants.Count), name = cpu.name + (i >= League.MatchesPerDivision ? " B" : ""), level = cpu.level, divisionId = division, leagueId = leagueId });
			}
			for (int i = 0; i < 8; i += 2)
				t.Quarter.Add(new PvpTournamentMatchingData { userId1 = t.Entrants[i].id, userId2 = t.Entrants[i + 1].id, scores = new List<Score>() });
			table[key] = t;
			return t;
		}

		/// <summary>Records a leg the user played in this season's knockout (goals as the user sees them).</summary>
		public static Score AddLeg(Server server, GameUser user, int leagueId, int goals, int conceded, int pk = 0, int concededPk = 0)
		{
			int id = Id(user);
			var matching = TournamentOf(server, user, leagueId).Quarter.First(m => m.userId1 == id || m.userId2 == id);
			bool first = matching.userId1 == id;
			var score = first
				? new Score { user1Goals = goals, user2Goals = conceded, user1Pk = pk, user2Pk = concededPk }
				: new Score { user1Goals = conceded, user2Goals = goals, user1Pk = concededPk, user2Pk = pk };
			matching.scores.Add(score);
			return score;
		}

		ConfigPvpLeagueDefinition Definition(int leagueId)
		{
			var def = Master.Database.ConfigPvp.configPvpLeagueDefinition.FirstOrDefault(d => d.soccerLeagueId == leagueId);
			if (def == null) throw new ServiceError("PVP_LEAGUE_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no PvP league " + leagueId);
			return def;
		}

		[Service(HttpCommand.pvp_get_status)]
		BaseDto GetStatus(Call call)
		{
			return Status(call.User);
		}

		[Service(HttpCommand.pvp_join_league)]
		BaseDto Join(Call call)
		{
			var input = call.Input<PvpJoinLeagueInDto>();
			var user = call.User;
			Definition(input.leagueId);
			if (!user.Fox.players.decks.ContainsKey(input.deckId)) throw new ServiceError("DECK_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no deck " + input.deckId);
			var entry = EntryOf(user);
			entry.LeagueId = input.leagueId;
			entry.DeckId = input.deckId;
			entry.Season = Season(Server);
			Server.Log("pvp: " + user.ClientId + " joins league " + input.leagueId);
			return new PvpJoinLeagueInDto { leagueId = entry.LeagueId, deckId = entry.DeckId };
		}

		[Service(HttpCommand.pvp_leave_league)]
		BaseDto Leave(Call call)
		{
			var user = call.User;
			EntryOf(user).LeagueId = 0;
			return Status(user);
		}

		[Service(HttpCommand.pvp_get_tournament)]
		BaseDto GetTournament(Call call)
		{
			var input = call.Input<PvpLeagueInDto>();
			var user = call.User;
			Definition(input.leagueId);
			var t = TournamentOf(Server, user, input.leagueId);
			int id = Id(user);
			var mine = t.Quarter.FirstOrDefault(m => m.userId1 == id || m.userId2 == id);
			var dto = new PvpGetTournamentOutDto
			{
				foxUser = user.Fox,
				season = SeasonDto(),
				tournamentNameId = 1,
				tournamentUserDetails = t.Entrants.ToDictionary(u => u.id, u => u),
				userData = new PvpLeagueData
				{
					currentTournamentPhase = mine != null ? TournamentPhase.QUARTER : TournamentPhase.None,
					matchRound = mine != null ? mine.scores.Count : 0,
					tournament = new Dictionary<TournamentPhase, List<PvpTournamentMatchingData>> { { TournamentPhase.QUARTER, t.Quarter } },
				},
			};
			return Blank.Fill(dto, false);
		}

		[Service(HttpCommand.pvp_get_opponent)]
		BaseDto GetOpponent(Call call)
		{
			var input = call.Input<PvpLeagueInDto>();
			var user = call.User;
			Definition(input.leagueId);
			return Blank.Fill(new PvpOpponentOutputDto { foxUser = user.Fox, opponent = Opponent(user, input.leagueId) }, false);
		}

		/// <summary>The user's opponent in this season's knockout: the other user's team, or a computer team.</summary>
		PublicUser Opponent(GameUser user, int leagueId)
		{
			var t = TournamentOf(Server, user, leagueId);
			int id = Id(user);
			var mine = t.Quarter.FirstOrDefault(m => m.userId1 == id || m.userId2 == id);
			if (mine == null) throw new ServiceError("PVP_NOT_IN_TOURNAMENT", HttpResponseError.Handling.OK_DIALOG, "no match for you this season");
			int other = mine.userId1 == id ? mine.userId2 : mine.userId1;
			var rival = Server.Users.All.FirstOrDefault(u => Plays(u, leagueId) && Id(u) == other);
			return rival != null
				? new PublicUser { clientId = rival.ClientId, name = rival.Fox.profile.clubName, divisionId = Division(rival), level = rival.Fox.level, players = rival.Fox.players, loadedFields = new List<string>() }
				: League.Opponent(Server, Division(user), (t.Entrants.FindIndex(e => e.id == other) - t.Entrants.Count(e => e.id >= 0)) % League.MatchesPerDivision);
		}

		[Service(HttpCommand.pvp_start_match)]
		BaseDto StartMatch(Call call)
		{
			var input = call.Input<PvpStartMatchInDto>();
			var user = call.User;
			Definition(input.leagueId);
			var entry = EntryOf(user);
			var match = MatchPlay.Start(Server, user, HttpCommand.pvp_start_match, input.leagueId, entry.DeckId != 0 ? entry.DeckId : user.Fox.players.currentTeamDeckId, Opponent(user, input.leagueId));
			return Blank.Fill(new StartSpecialQuestStageOutDto { foxUser = user.Fox, scenarios = match.Scenarios, stadium = MatchPlay.Stadium(), stamina = user.Fox.status.stamina, expectedResult = new SimpleMatchResult() }, false);
		}

		/// <summary>A leg of the knockout: recorded in the bracket, and its points (ConfigPvpLeagueDivision) to the user.</summary>
		[Service(HttpCommand.pvp_end_match)]
		BaseDto EndMatch(Call call)
		{
			var input = call.Input<PvpEndMatchInDto>();
			var user = call.User;
			var end = MatchPlay.End(Server, user, HttpCommand.pvp_start_match, input.leagueId, input.match);
			var played = input.match ?? new Match();
			AddLeg(Server, user, input.leagueId, played.homeScore, played.awayScore, played.homePkScore, played.awayPkScore);
			var division = Master.Database.ConfigPvp.configPvpLeagueDivision.First(d => d.id == Division(user));
			bool pk = played.homeScore == played.awayScore, won = pk ? played.homePkScore > played.awayPkScore : played.homeScore > played.awayScore;
			EntryOf(user).Points += (won ? (pk ? division.matchWinByPkPoint : division.matchWinPoint) : (pk ? division.matchLossByPkPoint : division.matchLossPoint)) + played.homeScore * division.scorePoint;
			return Blank.Fill(new EndComMatchOutDto { foxUser = user.Fox, clearedType = end.Cleared, levelUpInfo = end.LevelUp, matchReport = end.Report, reward = end.Reward }, false);
		}

		[Service(HttpCommand.pvp_get_ranking)]
		BaseDto GetRanking(Call call)
		{
			var input = call.Input<PvpRankingInDto>();
			var user = call.User;
			Definition(input.leagueId);
			var ranking = Ranking(input.leagueId, null);
			var mine = ranking.FirstOrDefault(r => r.id == Id(user));
			int at = mine != null ? ranking.IndexOf(mine) : -1;
			var dto = new RankingOutDto
			{
				ranking = ranking.Take(10).ToList(), size = ranking.Count,
				rank = mine != null ? mine.rank : 0, points = mine != null ? mine.points : 0,
				rankingAroundUser = at >= 0 ? ranking.Skip(Math.Max(0, at - 2)).Take(5).ToList() : new List<DetailedRankingData>(),
			};
			return Blank.Fill(dto, false);
		}

		PvpGetStatusOutDto Status(GameUser user)
		{
			int leagueId = user.Fox.leagueId;
			var all = Ranking(leagueId, null);
			var mine = all.FirstOrDefault(r => r.id == Id(user));
			// The user's own row is among the friends' (the league top's own division lists it).
			var friends = new HashSet<string>(Friendships.Of(Server).Of(user).Where(t => t.Value == FriendStatus.FRIEND).Select(t => t.Key)) { user.ClientId };
			var dto = new PvpGetStatusOutDto
			{
				foxUser = user.Fox,
				season = SeasonDto(),
				userData = new PvpSeasonData { dayOfSeason = Day(Server), globalRankingPosition = mine != null ? mine.rank : all.Count + 1, globalRankingSize = all.Count },
				friendsRankingPerLeague = new Dictionary<int, List<DetailedRankingData>> { { leagueId, Ranking(leagueId, friends) } },
				previousSeasonResult = new PvpPreviousSeasonResult(),
			};
			return Blank.Fill(dto, false);
		}

		PvpSeason SeasonDto()
		{
			var leagues = new Dictionary<int, FOX3api.PvpLeague>();
			foreach (var def in Master.Database.ConfigPvp.configPvpLeagueDefinition)
			{
				var divisions = def.divisonsIdInCsv.Split(',').Select(int.Parse).ToList();
				leagues[def.soccerLeagueId] = new FOX3api.PvpLeague { minDivision = divisions.Min(), maxDivision = divisions.Max() };
			}
			return new PvpSeason { seasonName = "Season " + Season(Server), leagues = leagues };
		}

		/// <summary>The users of the league by points (only those of only, when given), ranked from 1.</summary>
		List<DetailedRankingData> Ranking(int leagueId, HashSet<string> only)
		{
			var users = Server.Users.All.Where(u => Plays(u, leagueId) && (only == null || only.Contains(u.ClientId)))
				.OrderByDescending(u => EntryOf(u).Points).ThenBy(u => u.ClientId).ToList();
			var list = new List<DetailedRankingData>();
			for (int i = 0; i < users.Count; i++) list.Add(Ranked(users[i], i + 1));
			return list;
		}

		static DetailedRankingData Ranked(GameUser u, int rank)
		{
			return new DetailedRankingData { id = Id(u), name = u.Fox.profile.clubName, level = u.Fox.level, leagueId = u.Fox.leagueId, divisionId = Division(u), pvpDivisionId = Division(u), points = EntryOf(u).Points, rank = rank, seasonResult = SeasonResult.STAY };
		}
	}
}
