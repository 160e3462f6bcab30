using System;
using System.Linq;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// The jobs of the events, challenge, head coach, kadai player, divergence and PvP league screens,
	// each from Home in the running program with the game server stand-in answering.
	[Collection(ProgramFixture.Collection)]
	public class EventsAndLeagueTests
	{
		readonly ProgramFixture program;

		public EventsAndLeagueTests(ProgramFixture program) { this.program = program; }

		bool Reached(SceneManager.SceneName scene)
		{
			return program.RunUntil(() => program.Scene == scene && program.Idle, 600);
		}

		void Open(SceneManager.SceneName scene)
		{
			SceneManager.instance.ChangeScene(scene);
			Assert.True(Reached(scene), scene + " did not reach its idle state");
		}

		// The scene the program turned to (its screen may still be on its way in).
		bool TurnedTo(SceneManager.SceneName scene)
		{
			return program.RunUntil(() => program.Scene == scene, 600);
		}

		static Transform Find(Transform t, string name)
		{
			if (t.name == name) return t;
			foreach (Transform child in t)
			{
				var found = Find(child, name);
				if (found != null) return found;
			}
			return null;
		}

		static Transform UI(string name) { return Find(SceneManager.instance.GetNowSceneUI().transform, name); }

		static T[] Widgets<T>() where T : Component { return SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<T>(true); }

		// A footer button of the open screen (field backButton, middleButton or nextButton of its WidgetCommonFooter).
		static GameObject Footer(string button)
		{
			return ProgramFixture.Field<GameObject>(Widgets<WidgetCommonFooter>().Single(), button);
		}

		static string Text(Transform t, string path) { return t.Find(path).GetComponent<UILabel>().text; }

		// Taps a button of the newest dialog once its opening animation is over (taps during it are dropped).
		bool TapDialog(string button)
		{
			program.RunUntil(() =>
			{
				var dialogs = UnityEngine.Object.FindObjectsOfType<DialogBase>();
				return dialogs.Length > 0 && ProgramFixture.DialogReady(dialogs[dialogs.Length - 1]);
			}, 300);
			return ProgramFixture.TapDialog("Dialog/Button/" + button);
		}

		[Fact]
		public void Events_ListTheServersMatchEvents_AndAStagePicksItsSpecialMatch()
		{
			Assert.True(program.StandAtHome());
			Open(SceneManager.SceneName.EventList);
			// Headings (special, permanent), the two cup stages, the divergence event and the friend match.
			Assert.True(program.RunUntil(() => Widgets<WidgetEventList>().Length == 6));

			ProgramFixture.Tap(UI("03_Recommend01").Find("Panel").gameObject);
			Assert.True(Reached(SceneManager.SceneName.EventStageSelect));
			Assert.Equal(MatchProxy.MatchTypes.Special, MatchProxy.instance.matchType);
			Assert.Equal(7001, MatchProxy.instance.specialMatchStageId);
			Assert.True(program.RunUntil(() => Widgets<WidgetEventStageSelect>().Length == 2));
			var stages = Widgets<WidgetEventStageSelect>().Select(w => w.transform.Find("Panel")).ToArray();
			Assert.Equal(new[] { "Normal", "Hard" }, stages.Select(p => Text(p, "Event/SpecialMatchInfo/LabelLevel")));
			Assert.Equal(new[] { "3", "1" }, stages.Select(p => Text(p, "Event/Remain/LabelRemainValue")));

			ProgramFixture.Tap(stages[1].gameObject);
			Assert.True(TurnedTo(SceneManager.SceneName.MatchSetting));
			Assert.Equal(7002, MatchProxy.instance.specialMatchStageId);
		}

		[Fact]
		public void Divergence_ListRoadAndResult_AndTheWonStageUnlocksTheNextDifficultyOnTheList()
		{
			Assert.True(program.StandAtHome());
			Open(SceneManager.SceneName.EventList);
			Assert.True(program.RunUntil(() => UI("03_Recommend04") != null));
			ProgramFixture.Tap(UI("03_Recommend04").Find("Panel").gameObject);
			Assert.True(Reached(SceneManager.SceneName.DivergenceList));

			var plates = Widgets<WidgetDivergenceListPlate>().OrderBy(p => p.name).ToArray();
			Assert.Equal(new[] { "Normal", "Hard" }, plates.Select(p => Text(p.transform, "titleLabel")));
			Assert.Equal("5 plays left today", Text(plates[0].transform, "remainCountLabel"));
			// Hard stays locked until a stage of Normal is won.
			Assert.False(plates[0].transform.Find("noneOpenObj").gameObject.activeSelf);
			Assert.True(plates[1].transform.Find("noneOpenObj").gameObject.activeSelf);
			Assert.Equal("Win a stage of the Normal road", Text(plates[1].transform, "conditionLabels0"));

			// Normal has one road, so the list goes straight to its road map, which offers the road's entry stage.
			ProgramFixture.Tap(plates[0].transform.Find("buttonObj").gameObject);
			Assert.True(Reached(SceneManager.SceneName.DivergenceRoadMap));
			var status = program.User.Fox.eventStatus.divergenceMatchStatus[GameServer.MatchEvents.DivergenceEventId];
			Assert.Equal(1, status.currentDifficulty);
			Assert.Equal(11, status.currentLeague);
			var entry = Widgets<WidgetRoadMapPlate>().Single();
			Assert.Equal("Main road 1", Text(entry.transform, "titleLabel"));

			// The stage tapped is the match setting's divergence match.
			ProgramFixture.Tap(entry.transform.Find("buttonObj").gameObject);
			Assert.True(Reached(SceneManager.SceneName.MatchSetting));
			var divergence = DivergenceProxy.instance;
			Assert.Equal(111, divergence.selectedMatchStageConfig.stage.stageId);
			Assert.Equal(MatchProxy.MatchTypes.Divergence, MatchProxy.instance.matchType);
			Assert.Equal(divergence.selectedMatchStageConfig.opponent.name, MatchProxy.instance.divergenceOpponent.name);

			PlayDivergenceMatch(2, 0);
			Assert.Contains(divergence.selectedMatchStageConfig.stage.stageId, status.stagesWon);

			// The result screens go on from the team to the divergence result.
			Open(SceneManager.SceneName.MatchResultFormation);
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.DivergenceResult));
			var result = UI("animCtrl").GetComponent<UIAnimDivergenceUnlock>();
			Assert.Equal("Main road", result.nowRouteLabel.text);
			// The status fetched on the way tells of the difficulty the won stage opened.
			Assert.StartsWith("Hard\n", result.unlockRouteLabels[0].text);
			Assert.True(program.RunUntil(() => result.IsShowTapButton));
			program.Frames(2);
			ProgramFixture.Tap(result.buttonObj);
			Assert.True(Reached(SceneManager.SceneName.DivergenceList));

			// The won stage opened Hard: back on the list it unlocks (its button comes with the unlock
			// effect, so it is tapped until it answers), and its two roads list.
			var hard = Widgets<WidgetDivergenceListPlate>().Single(p => Text(p.transform, "titleLabel") == "Hard").transform.Find("buttonObj");
			Assert.True(program.RunUntil(() =>
			{
				if (DivergenceProxy.instance.listMode == DivergenceProxy.ListMode.Leagues) return true;
				ProgramFixture.Tap(hard.gameObject);
				return false;
			}, 300));
			Assert.True(program.RunUntil(() => program.Idle && Widgets<WidgetDivergenceListPlate>().Length == 2));
			// (the title label wraps long titles at its width)
			Assert.Equal(new[] { "Mountain pass", "Coast road" }, Widgets<WidgetDivergenceListPlate>().OrderBy(p => p.name).Select(p => Text(p.transform, "titleLabel").Replace("\n", " ")));

			// The main road goes on from the won stage: the event opens its road map, where it divides.
			Open(SceneManager.SceneName.EventList);
			Assert.True(program.RunUntil(() => UI("03_Recommend04") != null));
			ProgramFixture.Tap(UI("03_Recommend04").Find("Panel").gameObject);
			Assert.True(Reached(SceneManager.SceneName.DivergenceRoadMap));
			var map = SceneManager.instance.GetNowSceneUI().GetComponent<ParamsDivergenceRoadMap>();
			Assert.Equal(2, map.nextStageObjs.Count(o => o.activeSelf));
			Assert.Equal("Main road 2", map.matchTitleLabel.text);
			ProgramFixture.Tap(map.nextStageObjs[1]);
			Assert.Equal("Main road 3", map.matchTitleLabel.text);
			ProgramFixture.Tap(map.matchStartButtonObj);
			Assert.True(TurnedTo(SceneManager.SceneName.MatchSetting));
			Assert.Equal(113, divergence.selectedMatchStageConfig.stage.stageId);

			// Lost there, the road ends; taken again, its road map counts the new run from its first stage.
			PlayDivergenceMatch(0, 2);
			Open(SceneManager.SceneName.EventList);
			Assert.True(program.RunUntil(() => UI("03_Recommend04") != null));
			ProgramFixture.Tap(UI("03_Recommend04").Find("Panel").gameObject);
			Assert.True(Reached(SceneManager.SceneName.DivergenceList));
			ProgramFixture.Tap(Widgets<WidgetDivergenceListPlate>().Single(p => Text(p.transform, "titleLabel") == "Normal").transform.Find("buttonObj").gameObject);
			Assert.True(Reached(SceneManager.SceneName.DivergenceRoadMap));
			Assert.Equal("1", SceneManager.instance.GetNowSceneUI().GetComponent<ParamsDivergenceRoadMap>().nowStageLabel.text);
		}

		// A divergence match on the chosen stage, by the calls of the match setting (the stage fixed, the
		// match started) and of the playback (its end, with the score it would send).
		void PlayDivergenceMatch(int userScore, int opponentScore)
		{
			bool done = false;
			DivergenceProxy.instance.RequestSelectDivergenceStage((c, r) => done = true, r => { });
			Assert.True(program.RunUntil(() => done));
			done = false;
			MatchProxy.instance.SetCompleteCallback((c, r) => done = true);
			MatchProxy.instance.StartMatch();
			Assert.True(program.RunUntil(() => done));
			done = false;
			MatchProxy.instance.EndDivergenceMatch(userScore, opponentScore, (c, r) => done = true);
			Assert.True(program.RunUntil(() => done));
		}

		[Fact]
		public void HeadCoach_ChangingTheCoachPaysItsFee_AndTheCoachScreenShowsTheNewOne()
		{
			Assert.True(program.StandAtHome());
			Open(SceneManager.SceneName.KadaiHeadCoach);
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.HeadCoachList));
			var rows = Widgets<WidgetKadaiHeadCoachStatus>().Select(w => w.transform.Find("Button")).ToArray();
			Assert.Equal(2, rows.Length);
			var other = rows.Single(r => !r.Find("EmploymentPlate/ManagerInUse").gameObject.activeSelf);
			var coach = program.Server.Master.Database.ConfigKadaiSystem.configKadaiManager.Single(m => m.name == Text(other, "Name"));
			Assert.Equal(coach.cost > 0 ? coach.cost.ToString() : "{Kadai.Cost.None}", Text(other, "EmploymentPlate/Cost/Cost"));

			ProgramFixture.Tap(other.gameObject);
			Assert.True(Reached(SceneManager.SceneName.KadaiHeadCoachCompare));
			int points = program.User.Fox.points.training;
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(TapDialog("ButtonRight"));
			Assert.True(Reached(SceneManager.SceneName.KadaiHeadCoach));

			Assert.Equal(coach.id, program.User.Fox.players.kadaiManager.managerId);
			Assert.Equal(points - coach.cost, program.User.Fox.points.training);
			var header = UI("WidgetKadaiHeadCoachStatusBig(Clone)");
			Assert.Equal(coach.name, Text(header, "Name"));
			// The kadai items of the coach that no player of the deck could take.
			var dealt = program.User.Fox.players.kadaiManager.playersInvIdImpactedByManagerToKadaiList.Values.Sum(l => l.Count);
			int items = program.Server.Master.Database.ConfigKadaiSystem.configKadaiFilter.Count(f => f.kadaiManagerId == coach.id);
			Assert.Equal((items - dealt).ToString(), Text(header, "RemainingAbility/WidgetCoachRemainingAbility/m_RemainingCount"));
		}

		[Fact]
		public void KadaiPlayer_ListsEveryPlayer_AndTheDetailErasesTheKadaiShown()
		{
			Assert.True(program.StandAtHome());
			var players = program.User.Fox.players.playersByInventoryId.Values;
			var player = players.Where(p => p.kadais != null && p.kadais.ContainsKey(1)).OrderBy(p => p.inventoryId).First();
			var item = program.Server.Master.Database.ConfigKadaiSystem.configKadaiItem.Single(i => i.id == player.kadais[1].id);
			Open(SceneManager.SceneName.KadaiPlayer);
			Assert.True(program.RunUntil(() => Widgets<WidgetKadaiStatusPlayer>().Length == players.Count));
			var row = Widgets<WidgetKadaiStatusPlayer>().Single(r => Find(r.transform, "PlayerItem_" + player.id + "_" + player.inventoryId) != null);
			Assert.Equal(item.name, Text(row.transform, "Slot1/name"));

			ProgramFixture.Tap(row.gameObject);
			Assert.True(Reached(SceneManager.SceneName.KadaiPlayerDetail));
			Assert.Equal(item.name, Text(UI("Kadai"), "KadaiName"));
			ProgramFixture.Tap(UI("ButtonErase").gameObject);
			Assert.True(TapDialog("ButtonRight"));
			Assert.True(Reached(SceneManager.SceneName.KadaiPlayer));
			Assert.False(player.kadais.ContainsKey(1));
		}

		void TapPlate(int index)
		{
			ProgramFixture.Tap(UI("ChallengeTrainingSelectPlateWidget" + (index + 1)).GetComponent<ChallengeTrainingSelectPlateWidget>().buttonTopObj);
		}

		[Fact]
		public void Challenge_KadaiSelectReadyAndStart_TrainingAndRestDaysPass_AndTheLastDayEndsInTheResult()
		{
			Assert.True(program.StandAtHome());
			var state = GameServer.ChallengeState.Of(program.User);
			Assert.False(state.Running);
			int tickets = program.User.Fox.status.challengeTickets.currentValue;

			// The match menu's league page, then its challenge tab: a plate per story of the head coach.
			ProgramFixture.Tap(UI("ButtonPanel01").gameObject);
			Assert.True(Reached(SceneManager.SceneName.MatchTop));
			var challengeButton = UI("SwitchButtonParent").Find("WidgetCommonSwitchButton(Clone)/Right").gameObject;
			Assert.Equal("Challenge", challengeButton.GetComponentInChildren<UILabel>().text);
			ProgramFixture.Tap(challengeButton);
			var kadaiSystem = program.Server.Master.Database.ConfigKadaiSystem;
			var stories = kadaiSystem.configChallengeStory.Where(c => c.managerId == program.User.Fox.players.kadaiManager.managerId).ToList();
			Assert.Equal(stories.Select(c => "ChallengeCategoryPlateWidget" + c.id), Widgets<ChallengeCategoryPlateWidget>().Select(w => w.name));
			var story = stories[0];
			ProgramFixture.Tap(UI("ChallengeCategoryPlateWidget" + story.id).Find("buttonObj").gameObject);

			// The story's kadais: those of its rarity that the user's players hold and have not mastered.
			Assert.True(Reached(SceneManager.SceneName.ChallengeKadaiSelect));
			int open = program.User.Fox.players.playersByInventoryId.Values.Where(p => p.kadais != null).SelectMany(p => p.kadais.Values)
				.Count(k => !k.achieved && kadaiSystem.configKadaiItem.Single(i => i.id == k.id).rarity == story.kadaiRarity);
			var rows = Widgets<WidgetKadaiPlayerChallengeSelectLong>();
			Assert.Equal(open, rows.Length);
			string name = Text(rows[0].transform, "LabelKadaiName");
			ProgramFixture.Tap(rows[0].gameObject);

			Assert.True(Reached(SceneManager.SceneName.ChallengeKadaiReady));
			var kadai = ChallengeProxy.instance.SelectedChallengeKadaiList.Single().playerKadai;
			Assert.Equal(name, kadai.configKadaiItem.name);
			Assert.Equal(story.requiredTickets.ToString(), Text(UI("Coaching"), "StaminaValue"));
			Assert.Equal(story.trainingTurns.ToString(), Text(UI("Coaching"), "DayValue"));
			ProgramFixture.Tap(Footer("nextButton"));

			// The start screen, then the first day.
			Assert.True(Reached(SceneManager.SceneName.ChallengeStart));
			Assert.Equal(state.TotalTurns.ToString(), Text(UI("animCtrl"), "DayValue"));
			Assert.Equal(story.id, state.StoryId);
			Assert.Equal(tickets - story.requiredTickets, program.User.Fox.status.challengeTickets.currentValue);
			var trained = program.User.Fox.players.playersByInventoryId[kadai.player.inventoryId].inTrainingKadai;
			Assert.Equal(kadai.kadaiId, trained.id);
			trained.xp = 0; // XP from an earlier test would let a lucky first day complete the kadai
			Assert.True(Reached(SceneManager.SceneName.ChallengeTrainingSelect));
			Assert.Equal(state.Menu.Select(o => o.title), Widgets<ChallengeTrainingSelectPlateWidget>().Where(w => w.gameObject.activeSelf).Select(w => w.transform.Find("titleLabel").GetComponent<UILabel>().text));

			// Day 1, full stamina: a training shows the XP it brought. The story is cut to two days
			// here, so that the second is the last.
			TapPlate(0);
			Assert.True(Reached(SceneManager.SceneName.ChallengeTraining));
			Assert.Equal(2, state.Turn);
			Assert.Equal(trained.psuedoXp.ToString(), Text(UI("animCtrl"), "uiLabelXp"));
			Assert.Equal(Math.Min(trained.xp + trained.psuedoXp, kadai.configKadaiItemRarity.xpToActivate).ToString(), Text(UI("animCtrl"), "uiLabelKadaiXp"));
			state.TotalTurns = 2;

			// Day 2: left for Home, the running challenge is offered again on the match top and resumed.
			Assert.True(Reached(SceneManager.SceneName.ChallengeTrainingSelect));
			ProgramFixture.Tap(Footer("backButton"));
			Assert.True(TapDialog("ButtonRight"));
			Assert.True(Reached(SceneManager.SceneName.Home));
			ProgramFixture.Tap(UI("ButtonPanel02").gameObject);
			Assert.True(Reached(SceneManager.SceneName.MatchTop));
			Assert.True(TapDialog("ButtonRight"));

			// Tired, the last plate is a rest day.
			Assert.True(Reached(SceneManager.SceneName.ChallengeTrainingSelect));
			int power = state.Power, balls = state.Balls, xp = trained.xp + trained.psuedoXp;
			TapPlate(state.Menu.Count - 1);
			Assert.True(Reached(SceneManager.SceneName.ChallengeRest));
			Assert.True(state.Power > power);

			// The last day over, the challenge ends: the kadai keeps its XP and the balls are the reward.
			Assert.True(Reached(SceneManager.SceneName.ChallengeTrainingResult));
			Assert.False(state.Running);
			Assert.Contains(trained, program.User.Fox.players.playersByInventoryId[kadai.player.inventoryId].kadais.Values);
			Assert.Equal(xp, trained.xp);
			var reward = UI("Item01").GetComponent<ChallengeTrainingResultItem>();
			Assert.True(program.RunUntil(() => reward.IsNormal()));
			Assert.Equal(balls.ToString(), Text(reward.transform, "Label"));
			Assert.False(UI("Item02").gameObject.activeSelf);
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.MatchTop));
		}

		// The season takes the user's entry on its opening first; the top then shows the league entered.
		void OpenPvpLeagueTop()
		{
			Assert.True(program.StandAtHome());
			ProgramFixture.Tap(UI("ButtonPanel04").gameObject);
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueOpening));
			int season = GameServer.PvpServices.Season(program.Server);
			Assert.Equal("Season " + season, Text(SceneManager.instance.GetNowSceneUI().transform, "SeasonName"));
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueTop));
			Assert.Equal(program.User.Fox.leagueId, PvpLeagueProxy.instance.CurrentLeagueId);
			Assert.Equal(season, GameServer.PvpServices.EntryOf(program.User).Season);
		}

		void OpenPvpTournament()
		{
			OpenPvpLeagueTop();
			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueTournament));
		}

		[Fact]
		public void PvpLeague_TopShowsTheSeason_AndOpensTheTournamentRankingAndSeasonHistory()
		{
			OpenPvpLeagueTop();
			var ranking = UI("GlobalRanking");
			int users = program.Server.Users.All.Count(u => u.Fox.leagueId == program.User.Fox.leagueId && GameServer.PvpServices.EntryOf(u).LeagueId == program.User.Fox.leagueId);
			Assert.Equal("#" + users, Text(ranking, "m_AllRank"));

			ProgramFixture.Tap(Footer("nextButton"));
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueTournament));
			var bracket = GameServer.PvpServices.TournamentOf(program.Server, program.User, program.User.Fox.leagueId);
			int me = GameServer.PvpServices.Id(program.User);
			var mine = bracket.Quarter.Single(m => m.userId1 == me || m.userId2 == me);
			var opponent = bracket.Entrants.Single(e => e.id == (mine.userId1 == me ? mine.userId2 : mine.userId1));
			Assert.Equal(opponent.name, Text(UI("Header"), "m_OpponentName"));

			ProgramFixture.Tap(Footer("backButton"));
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueTop));
			ProgramFixture.Tap(Footer("middleButton"));
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueRanking));
			// The player's own row sits on top; the list's rows are the screen's own sample data.
			Assert.Equal(program.User.Fox.profile.clubName, Text(UI("User"), "m_UserName"));
			Assert.Equal(10, Widgets<global::PvpLeague.WidgetPvpLeagueRankingUser>().Count(w => w.name.StartsWith("Item")));
			ProgramFixture.Tap(UI("User").gameObject);
			Assert.True(Reached(SceneManager.SceneName.PvpLeagueSeasonHistory));
			Assert.Equal(10, Widgets<global::PvpLeague.WidgetPvpLeagueSeasonHistory>().Length);
		}

		// The tournament header of a new season: its bracket (a new opponent, whose details the
		// client must take from the new answer) and the legs counted from the player's side, here
		// the second user of the pairing.
		[Fact]
		public void PvpTournament_NextSeasonsHeaderNamesTheNewOpponent_AndCountsTheLegsFromThePlayersSide()
		{
			long offset = program.Server.TimeOffsetMs;
			try
			{
				program.Server.TimeOffsetMs += 7L * 86400000L;
				OpenPvpTournament();

				// A rival of the player's division with the most points draws the first place, the player the second.
				var rival = program.Server.Users.Create("Rival", 1, "rival-device");
				rival.Fox.profile.clubName = "Rival United";
				rival.Fox.questHeader.division = program.User.Fox.questHeader.division;
				int best = program.Server.Users.All.Max(u => GameServer.PvpServices.EntryOf(u).Points);
				GameServer.PvpServices.EntryOf(program.User).Points = best + 1;
				GameServer.PvpServices.EntryOf(rival).Points = best + 2;
				program.Server.TimeOffsetMs += 7L * 86400000L;
				GameServer.PvpServices.AddLeg(program.Server, program.User, program.User.Fox.leagueId, 2, 1);
				GameServer.PvpServices.AddLeg(program.Server, program.User, program.User.Fox.leagueId, 0, 1);
				GameServer.PvpServices.AddLeg(program.Server, program.User, program.User.Fox.leagueId, 3, 0);
				OpenPvpTournament();

				var header = UI("Header");
				Assert.Equal("Rival United", Text(header, "m_OpponentName"));
				Assert.Equal("2 W", Text(header, "m_WinCount"));
				Assert.Equal("1 L", Text(header, "m_LoseCount"));
				Assert.Equal("GF 5", Text(header, "m_GoalPoint"));
				Assert.Equal("GA 2", Text(header, "m_LossPoint"));

				// Next on the tournament and on the match setting starts the match of the league entered.
				ProgramFixture.Tap(Footer("nextButton"));
				Assert.True(Reached(SceneManager.SceneName.MatchSetting));
				var setting = UnityEngine.Object.FindObjectsOfType<RendaLor.MatchQuestLeagueSetting>().Single();
				ProgramFixture.Tap(setting.widgetTeamDeck.widgetCommonFooter.NextButton);
				Assert.True(TurnedTo(SceneManager.SceneName.NorroLin));
				Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.MatchResult, 6000), "the match did not end");
			}
			finally
			{
				program.Server.TimeOffsetMs = offset;
			}
		}
	}
}
