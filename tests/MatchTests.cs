using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;
using NorroLin;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// The match: the official league's match top and setting, a match played back from
	// the server's start-match answer (the NorroLin scene: summaries, turns, 3D scenes), and its
	// result screens, driven with the screens' own buttons.
	[Collection(ProgramFixture.Collection)]
	public class MatchTests
	{
		readonly ProgramFixture program;

		public MatchTests(ProgramFixture program) { this.program = program; }

		static WidgetCommonFooter Footer()
		{
			return UnityEngine.Object.FindObjectsOfType<WidgetCommonFooter>().Last(f => f.gameObject.activeInHierarchy);
		}

		bool Idle(SceneManager.SceneName scene, int frames = 600)
		{
			return program.RunUntil(() => program.Scene == scene && program.Idle && Engine.RequestsInFlight == 0, frames);
		}

		// The official league's match top, with the user's stamina full on the server (the quest
		// status answer brings it to the client), after the team deck (which takes a copy of the
		// decks as it opens; saveSwap: two starters dragged to change places there and saved, which
		// leaves that copy older than the decks).
		void OpenMatchTop(bool saveSwap = false)
		{
			Assert.True(program.StandAtHome());
			SceneManager.instance.ChangeScene(SceneManager.SceneName.TeamDeck);
			Assert.True(Idle(SceneManager.SceneName.TeamDeck));
			if (saveSwap)
			{
				var starters = UnityEngine.Object.FindObjectsOfType<WidgetTeamDeck>().Single(w => w.gameObject.activeInHierarchy)
					.GetComponentsInChildren<PlayerItemFlat>().Where(c => c.name.StartsWith("Main")).ToArray();
				Drop(starters[1].gameObject, starters[2].gameObject);
				ProgramFixture.Tap(Footer().NextButton);
				Assert.True(Idle(SceneManager.SceneName.Home));
			}
			var stamina = program.User.Fox.status.stamina;
			stamina.currentValue = stamina.maxValue;
			MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
			SceneManager.instance.ChangeScene(SceneManager.SceneName.MatchTop);
			Assert.True(Idle(SceneManager.SceneName.MatchTop));
		}

		RendaLor.MatchQuestLeagueSetting OpenMatchSetting(bool saveSwap = false)
		{
			OpenMatchTop(saveSwap);
			var league = UnityEngine.Object.FindObjectsOfType<RendaLor.MatchLeague>().Single();
			ProgramFixture.Tap(league.goBtn);
			Assert.True(Idle(SceneManager.SceneName.MatchSetting));
			return UnityEngine.Object.FindObjectsOfType<RendaLor.MatchQuestLeagueSetting>().Single();
		}

		// Next on the match setting (or the download screen before a match) starts the match; frames
		// run (as fast as they go while no request is out) until the result screen idles. onFrame
		// sees every frame of the playback.
		void PlayMatch(Action onFrame = null, bool fromDownload = false)
		{
			if (fromDownload)
			{
				OpenMatchTop();
				SceneManager.instance.ChangeScene(SceneManager.SceneName.DownloadBeforeMatch);
			}
			else
			{
				var setting = OpenMatchSetting();
				ProgramFixture.Tap(setting.widgetTeamDeck.widgetCommonFooter.NextButton);
			}
			Assert.True(program.RunUntil(() =>
			{
				if (onFrame != null && program.Scene == SceneManager.SceneName.NorroLin) onFrame();
				return program.Scene == SceneManager.SceneName.MatchResult;
			}, 6000));
			Assert.True(Idle(SceneManager.SceneName.MatchResult));
			// The score, then the rewards one after another (a level-up dialog waits for its OK), then the footer.
			var result = SceneManager.instance.GetNowSceneGameObject().GetComponent<SceneMatchResult>();
			Assert.True(program.RunUntil(() =>
			{
				ProgramFixture.TapDialog("Dialog/Button/ButtonCenter");
				return ProgramFixture.Field<object>(result, "m_Step").ToString() == "Finish";
			}, 600));
		}

		static string Digits(Transform locator)
		{
			return string.Concat(locator.Cast<Transform>().Select(t => t.name.Substring("Num_R_".Length, 1)));
		}

		[Fact]
		public void MatchTopAndSetting_ShowTheNextOfficialMatchAndItsOpponent()
		{
			// Opened with no earlier status to animate from, the league's top settles in its normal state.
			Assert.True(program.StandAtHome());
			MatchProxy.instance.PrevGetQuestStatusOutDto = null;
			OpenMatchTop(true);
			var league = UnityEngine.Object.FindObjectsOfType<RendaLor.MatchLeague>().Single();
			Assert.True(program.RunUntil(() => ProgramFixture.Field<object>(league, "mode").ToString() == "Normal", 60));
			ProgramFixture.Tap(league.goBtn);
			Assert.True(Idle(SceneManager.SceneName.MatchSetting));
			var setting = UnityEngine.Object.FindObjectsOfType<RendaLor.MatchQuestLeagueSetting>().Single();

			var state = GameServer.League.State(program.Server, program.User);
			var match = MatchProxy.instance.selectQuestLeagueMatch;
			Assert.Equal(GameServer.League.MatchId(state.DivisionId, state.MatchIndex), match.config.id);
			Assert.Equal(GameServer.League.Opponent(program.Server, state.DivisionId, state.MatchIndex).name, match.opponent.name);
			// The setting first shows the opponent's decks, read only.
			Assert.Equal(match.opponent.players.decks.Keys, setting.widgetTeamDeck.Decks.Keys);

			// My Team, then Back: the decks stay as the team deck saved them (the setting's own team edits
			// nothing to restore), with the jersey numbers that the match's players are built from.
			ProgramFixture.Tap(setting.widgetTeamDeck.widgetCommonFooter.MiddleButton);
			Assert.True(program.RunUntil(() => setting.widgetTeamDeck.IsWidgetLoaded));
			ProgramFixture.Tap(setting.widgetTeamDeck.widgetCommonFooter.BackButton);
			int deckId = MatchProxy.instance.ChosenDeckId;
			Assert.Equal(program.User.Fox.players.decks[deckId].playersInvIdToPositions, DeckProxy.instance.GetLocalDecks()[deckId].playersInvIdToPositions);
			Assert.Equal(program.User.Fox.players.decks[deckId].playerInvIdByJerseyNumber, DeckProxy.instance.GetLocalDecks()[deckId].playerInvIdByJerseyNumber);
		}

		[Fact]
		public void Match_PlayedFromTheStartAnswer_ResultShowsTheScoreOfTheEndAnswer()
		{
			int played = GameServer.League.State(program.Server, program.User).Played;
			int startCount = program.Server.Received.Count;
			int scenarios = 0, reached = 0, matches = 0;
			string shown = null;
			// The user's players made far stronger on the server, so that most of the user's chances end in a
			// goal (a shot scores at most four times in five): matches are played until one holds a user's goal.
			var parameters = program.User.Fox.players.playersByInventoryId.Values.Select(p => p.parameters.parameters).ToList();
			var kept = parameters.Select(p => p.ToList()).ToList();
			foreach (var p in parameters) foreach (var key in p.Keys.ToList()) p[key] *= 100;
			List<GoalSide> goals;
			// The speed button tapped twice during a summary: the second and the third speed.
			var speeds = new List<float>();
			MatchProxy.instance.MatchPlaySpeedIndex = 0;
			try
			{
				do
				{
					PlayMatch(() =>
					{
						var speedButton = UnityEngine.Object.FindObjectsOfType<NorroLin.UI.MatchSpeedPlaybackButton>().FirstOrDefault();
						var scenes = SingletonMono<MatchSceneManager>.instance;
						if (speeds.Count < 2 && speedButton != null && scenes != null && !scenes.isJuegoScene && JuegoSceneManager.instance != null)
						{
							ProgramFixture.Tap(speedButton.gameObject);
							speeds.Add(JuegoSceneManager.instance.speedPlayback);
						}
						var turns = SingletonMono<TurnSummary>.instance;
						if (turns != null) { scenarios = turns.maxScenario; reached = turns.currentScenario; }
						var bar = UnityEngine.Object.FindObjectsOfType<MatchScore>().FirstOrDefault();
						if (bar != null) shown = ProgramFixture.Field<UILabel>(bar, "m_HomeScore").text + "-" + ProgramFixture.Field<UILabel>(bar, "m_AwayScore").text;
					});
					matches++;
					goals = (from s in MatchProxy.instance.StartMatchOutDto.scenarios from f in s.focusSequence.focusScenes
						where f.matchUp != null && f.matchUp.action == PlayerActionType.SHOOT && f.matchUp.outcome == Outcome.SUCCESS select s.focusSequence.side).ToList();
				} while (!goals.Contains(GoalSide.USER) && matches < 3);
			}
			finally
			{
				for (int i = 0; i < parameters.Count; i++) foreach (var pair in kept[i]) parameters[i][pair.Key] = pair.Value;
				MatchProxy.instance.MatchPlaySpeedIndex = 0;
			}
			Assert.Equal(new[] { 2f, 4f }, speeds);

			var received = program.Server.Received.Skip(startCount).ToList();
			Assert.Contains("start_official_match", received);
			Assert.Contains("end_official_match", received);
			// Every scenario of the start answer was played through.
			Assert.Equal(MatchProxy.instance.StartMatchOutDto.scenarios.Count, scenarios);
			Assert.Equal(scenarios, reached);

			var report = ((EndComMatchOutDto)MatchProxy.instance.EndMatchOutDto).matchReport;
			var score = UnityEngine.Object.FindObjectsOfType<MatchResult.MatchResultScoreAnimation>().Single();
			Assert.Equal(report.userScore.ToString(), Digits(ProgramFixture.Field<Transform>(score, "m_ScoreHomeLocator")));
			Assert.Equal(report.opponentScore.ToString(), Digits(ProgramFixture.Field<Transform>(score, "m_ScoreAwayLocator")));
			// Each successful shot of the answer was a goal of its side, and a missed one none.
			Assert.Contains(GoalSide.USER, goals);
			Assert.Equal(goals.Count(g => g == GoalSide.USER), report.userScore);
			Assert.Equal(goals.Count(g => g == GoalSide.OPPONENT), report.opponentScore);
			// The match's score bar showed each goal as it came.
			Assert.Equal(report.userScore + "-" + report.opponentScore, shown);
			// The server took the results into the user's season.
			Assert.Equal(played + matches, GameServer.League.State(program.Server, program.User).Played);

			// Next shows the team after the match, its abilities list, and then the match top again.
			ProgramFixture.Tap(Footer().NextButton);
			Assert.True(Idle(SceneManager.SceneName.MatchResultFormation));
			ProgramFixture.Tap(Footer().MiddleButton);
			Assert.True(Idle(SceneManager.SceneName.MatchResultAbility));
			ProgramFixture.Tap(Footer().BackButton);
			Assert.True(Idle(SceneManager.SceneName.MatchResultFormation));
			ProgramFixture.Tap(Footer().NextButton);
			Assert.True(Idle(SceneManager.SceneName.MatchTop));
		}

		[Fact]
		public void Playback_SecondHalfAndSubstitutions_ShowTheSecondPeriodEachSubstitutionAndTheTeamItEndedWith()
		{
			// (the substitution screen's own tutorial seen, as StandAtHome has it for a returning player,
			// and a player's detail left open by an earlier test closed: the screen counts it as its own)
			Assert.True(program.StandAtHome());
			TutorialProxy.instance.IsMatchSubstitutionTutorialFinished = true;
			if (WidgetPlayerListDetail.IsActive()) ProgramFixture.Tap(WidgetPlayerListDetail.CurrentWidget.transform.Find("backButton").gameObject);
			int subs = 0, subbedAt = -1;
			bool gridKept = false;
			var pairs = new List<KeyValuePair<int, int>>();
			var rows = new HashSet<string>();
			IEnumerable<int> onPitch = null;
			// Started from the download screen before a match, which starts it once nothing is left to download.
			var clock = new Dictionary<int, string>();
			PlayMatch(() =>
			{
				// A time-out in each of the first two summaries brings a substitute on.
				var summaryUI = SingletonMono<NorroLin.MatchSummary.MatchSummaryUIManager>.instance;
				var summaryManager = SingletonMono<NorroLin.MatchSummary.MatchSummaryManager>.instance;
				bool running = summaryManager != null && ProgramFixture.Field<object>(summaryManager, "m_Step").ToString() == "WideSceneUpdate";
				int at = SingletonMono<TurnSummary>.instance == null ? -1 : SingletonMono<TurnSummary>.instance.currentScenario;
				if (subs < 2 && at != subbedAt && summaryUI != null && summaryUI.JuegoTimeout.gameObject.activeInHierarchy && running) { subbedAt = at; pairs.Add(Substitute(summaryUI, ++subs)); }
				// The next summary's substitution window ("in for out" rows), and the user's players on its pitch.
				foreach (var row in UnityEngine.Object.FindObjectsOfType<NorroLin.MatchSummary.SubstitutionEffectsPlayersPair>())
					rows.Add(ProgramFixture.Field<UILabel>(row, "m_InPlayerName").text + " for " + ProgramFixture.Field<UILabel>(row, "m_OutPlayerName").text);
				if (running)
					onPitch = ((System.Collections.IDictionary)ProgramFixture.Field<System.Collections.IDictionary>(ProgramFixture.Field<object>(summaryManager, "mPlayerManager"), "m_InventoryIdToPlayerItem")[MatchDef.TeamSide.Player]).Keys.Cast<int>().ToList();
				// The footer's list of substitutes lays them out with its own grid, which its refreshes keep.
				var members = UnityEngine.Object.FindObjectsOfType<MatchSubstitutionMembers>().SingleOrDefault();
				if (members != null) gridKept = ProgramFixture.Field<UIGrid>(members, "m_Grid") != null;
				var summary = SingletonMono<TurnSummary>.instance;
				var timer = SingletonMono<MatchRemainingTimer>.instance;
				if (summary == null || timer == null || summary.currentScenario == 0 || summary.currentScenario >= summary.maxScenario || clock.ContainsKey(summary.currentScenario)) return;
				clock[summary.currentScenario] = ProgramFixture.Field<UILabel>(timer, "m_Period").text + " " + ProgramFixture.Field<UILabel>(timer, "m_Minutes").text;
			}, true);

			// Scenario times 900, 2100, 2700, 3300, 4500 s: from 2700 on the second half, counted from its start.
			var times = MatchProxy.instance.StartMatchOutDto.scenarios.Skip(1).Select(s => s.time).ToArray();
			Assert.Equal(new[] { 900, 2100, 2700, 3300, 4500 }, times);
			Assert.Equal(new[] { "1st 15", "1st 35", "2nd 00", "2nd 10", "2nd 30" }, clock.OrderBy(p => p.Key).Select(p => p.Value).ToArray());

			Assert.Equal(2, program.Server.Received.Count(r => r == "substitute_players"));
			Assert.True(gridKept);
			// The opponent's substitution of the half-time scenario went into its deck.
			var sub = MatchProxy.instance.StartMatchOutDto.scenarios.SelectMany(s => s.opponentSubs).Single();
			var lineup = MatchProxy.instance.GetOpponentDeck().playersInvIdToPositions;
			Assert.True(lineup.ContainsKey(sub.inInvId));
			Assert.False(lineup.ContainsKey(sub.outInvId));

			// Each of the user's substitutions: the window's row names the player coming on first, and the
			// summary's pitch has him in the place of the one going off.
			Func<int, string> name = id => PlayerProxy.instance.GetPlayerByConfigId(DeckProxy.instance.GetLocalPlayersByInvId()[id].id).nameShort;
			Assert.Equal(2, pairs.Count);
			foreach (var pair in pairs)
			{
				Assert.Contains(name(pair.Key) + " for " + name(pair.Value), rows);
				Assert.Contains(pair.Key, onPitch);
				Assert.DoesNotContain(pair.Value, onPitch);
			}
			// The team after the match: the lineup it ended with, its rating moved from the deck it began with.
			ProgramFixture.Tap(Footer().NextButton);
			Assert.True(Idle(SceneManager.SceneName.MatchResultFormation));
			var ended = UnityEngine.Object.FindObjectsOfType<WidgetTeamDeck>().Single(w => w.gameObject.activeInHierarchy).Decks.Values.Single();
			Assert.All(pairs, pair => Assert.True(ended.playersInvIdToPositions.ContainsKey(pair.Key) && !ended.playersInvIdToPositions.ContainsKey(pair.Value)));
			// (Substitutes as strong as the players they replaced leave the rating as it was, and no change plays.)
			int before = DeckProxy.instance.GetDeckPotentialRating(MatchProxy.instance.StartMatchCopy.Values.Single()), after = DeckProxy.instance.GetDeckPotentialRating(ended);
			var change = UnityEngine.Object.FindObjectsOfType<TeamRateChangeAnimation>().SingleOrDefault();
			Assert.Equal(before != after, change != null);
			if (change == null) return;
			Assert.Equal(before.ToString(), ProgramFixture.Field<UILabel>(change, "m_BeforeRateLabel").text);
			Assert.Equal(after, ProgramFixture.Field<int>(change, "m_AfterRate"));
		}

		// The time-out's substitution screen: the n-th substitute dragged onto the 9+n-th player of the lineup, and
		// confirmed, with the substitutions left (three a match) shown before and after; the pair, in to out.
		KeyValuePair<int, int> Substitute(NorroLin.MatchSummary.MatchSummaryUIManager summaryUI, int n)
		{
			ProgramFixture.Tap(summaryUI.JuegoTimeout.gameObject);
			WidgetTeamDeck deck = null;
			Assert.True(program.RunUntil(() => (deck = summaryUI.GetComponentInChildren<WidgetTeamDeck>()) != null && deck.IsWidgetLoaded));
			program.Frames(2);
			var items = deck.GetComponentsInChildren<BasePlayerItem>();
			var mains = items.Where(i => i.name.StartsWith("Main")).ToArray();
			BasePlayerItem card = items.First(i => i.name == "Sub" + n), target = mains[mains.Length - 3 + n];
			var left = ProgramFixture.Field<GameObject>(deck, "subInfoDisplay");
			Assert.Equal("Substitutions left: " + (4 - n), left.GetComponentsInChildren<UILabel>().Single().text);
			var pair = new KeyValuePair<int, int>(card.player.inventoryId, target.player.inventoryId);
			Drop(card.gameObject, target.gameObject);
			Assert.Equal("Substitutions left: " + (3 - n), left.GetComponentsInChildren<UILabel>().Single().text);
			ProgramFixture.Tap(deck.widgetCommonFooter.NextButton);
			return pair;
		}

		// A card dragged onto a target: moved past the long press's distance, held past the drag's delay, then dragged.
		void Drop(GameObject card, GameObject target)
		{
			card.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			card.SendMessage("OnDrag", new Vector2(0f, 40f), SendMessageOptions.DontRequireReceiver);
			program.Frames(8);
			card.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
			card.SendMessage("OnDrag", new Vector2(0f, 40f), SendMessageOptions.DontRequireReceiver);
			UICamera.hoveredObject = target;
			target.SendMessage("OnDragOver", card, SendMessageOptions.DontRequireReceiver);
			program.Frames(1);
			card.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
			card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnDrop", card, SendMessageOptions.DontRequireReceiver);
			UICamera.hoveredObject = null;
			program.Frames(10);
		}

		[Fact]
		public void MatchSetting_WithoutStamina_AsksForStaminaAndDoesNotStart()
		{
			var setting = OpenMatchSetting();
			// The user runs out of stamina; the client learns it with the next answer that carries the user.
			program.User.Fox.status.stamina.currentValue = 0;
			program.User.Fox.status.stamina.lastRestoreTime = program.Server.Now();
			MatchProxy.instance.RequestQuestStatus();
			Assert.True(program.RunUntil(() => UserProxy.instance.GetNowStamina() == 0 && Engine.RequestsInFlight == 0, 300));
			int startCount = program.Server.Received.Count;

			ProgramFixture.Tap(setting.widgetTeamDeck.widgetCommonFooter.NextButton);
			program.Frames(60);

			Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<DialogYesNo>());
			Assert.Equal(SceneManager.SceneName.MatchSetting, program.Scene);
			Assert.DoesNotContain("start_official_match", program.Server.Received.Skip(startCount));
			ProgramFixture.TapDialog("Dialog/Button/ButtonLeft");
			program.User.Fox.status.stamina.currentValue = program.User.Fox.status.stamina.maxValue;
		}
	}
}
