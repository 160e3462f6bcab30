using System.Collections.Generic;
using System.Linq;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// Team deck, formation and auto preview; players: list and detail, training, evolution, rebirth,
	// transfer; inventory. Each test gives the shared user the players it needs on the server,
	// lets Home fetch the user again, then drives the screens with their own buttons and cards.
	[Collection(ProgramFixture.Collection)]
	public class PlayersTests
	{
		readonly ProgramFixture program;

		public PlayersTests(ProgramFixture program) { this.program = program; }

		Dictionary<int, FOX3api.Player> ServerPlayers { get { return program.User.Fox.players.playersByInventoryId; } }

		// Frames until no request has been out for ten frames: the answers have reached the screen.
		void Settle()
		{
			int quiet = 0;
			Assert.True(program.RunUntil(() => (quiet = UnityEngine.Engine.RequestsInFlight == 0 ? quiet + 1 : 0) > 10));
		}

		void Open(SceneManager.SceneName scene)
		{
			SceneManager.instance.ChangeScene(scene, true);
			Assert.True(program.ReachIdle(scene), "did not reach " + scene);
		}

		// Home again: its get_home_data hands the client the user as the server now has it.
		void HomeFetchesUser()
		{
			Open(SceneManager.SceneName.Home);
		}

		// The player list as the global menu's player list button opens it (the list is filled first).
		void OpenPlayerList()
		{
			PlayerListWindow.SetPlayersOnList(PlayerProxy.instance.GetLocalPlayers(true), false);
			Open(SceneManager.SceneName.PlayerList);
		}

		static T InScene<T>() where T : Component
		{
			return SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<T>(true).First();
		}

		static WidgetCommonFooter Footer { get { return InScene<WidgetCommonFooter>(); } }

		static string Label(Transform parent, string path) { return parent.Find(path).GetComponent<UILabel>().text; }

		static GameObject Card(int inventoryId)
		{
			return PlayerListWindow.instance.GetComponentsInChildren<BasePlayerItem>(true).First(i => i.player != null && i.player.inventoryId == inventoryId).gameObject;
		}

		// The UI camera hands a touch to the card under the finger before the frame's updates (the card
		// times its press against Time.time there); the release comes frames later.
		class Finger : MonoBehaviour
		{
			public GameObject target;

			void Start()
			{
				target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}

		void Press(GameObject card, int holdFrames = 1)
		{
			new GameObject("Finger").AddComponent<Finger>().target = card;
			program.Frames(holdFrames);
			card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			program.Frames(1);
		}

		// A drag as the UI camera hands it on: press, drag start and a move on the card, then its release
		// over the target (the hovered object), which gets the drop; the card hears of its release only
		// while it is active.
		void Drop(GameObject card, GameObject target)
		{
			card.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			card.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
			card.SendMessage("OnDrag", new Vector2(0f, 40f), SendMessageOptions.DontRequireReceiver);
			program.Frames(1);
			UICamera.hoveredObject = target;
			if (card.activeInHierarchy) card.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
			if (card.activeInHierarchy) card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnDrop", card, SendMessageOptions.DontRequireReceiver);
			UICamera.hoveredObject = null;
			program.Frames(10);
		}

		[Fact]
		public void TeamDeck_AutoPreviewAcceptedThenANewFormationIsSaved()
		{
			Assert.True(program.StandAtHome());
			Open(SceneManager.SceneName.TeamDeck);
			ProgramFixture.Tap(InScene<WidgetTeamDeck>().transform.Find("buttonAuto").gameObject);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TeamAutoPreview));
			var picked = InScene<WidgetTeamDeck>().Decks.Values.Single().playersInvIdToPositions.Keys.OrderBy(i => i).ToList();
			Assert.NotEqual(program.User.Fox.players.decks[1].playersInvIdToPositions.Keys.OrderBy(i => i), picked);

			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TeamDeck));
			var deck = InScene<WidgetTeamDeck>();
			// A starter dragged onto another: the two change places, the dragged card shown in its new one.
			var starters = deck.GetComponentsInChildren<PlayerItemFlat>().Where(c => c.name.StartsWith("Main")).ToArray();
			string place = starters[1].name;
			Drop(starters[0].gameObject, starters[1].gameObject);
			Assert.True(starters[0].gameObject.activeInHierarchy, "the dragged card stayed hidden");
			Assert.Equal(place, starters[0].name);
			int formation = program.User.Fox.players.decks[1].formationId == 2 ? 1 : 2;
			ProgramFixture.Tap(deck.transform.Find("buttonFormation").gameObject);
			program.Frames(5);
			ProgramFixture.Tap(deck.transform.Find("teamWindow/WidgetTeamFormation/FormationScroller/Grid/F" + formation).gameObject);
			program.Frames(20);
			// The slots' lines are the formation's name, and the rating shown before the save is the one the save gives.
			var lines = deck.transform.Find("teamWindow/Decks").GetComponentsInChildren<UILabel>().Where(l => l.name == "Position").ToLookup(l => l.text);
			Assert.Equal(Label(deck.transform, "widgetDeckHeader/PlayerBar/FormationName"), lines["DF"].Count() + "-" + lines["MF"].Count() + "-" + lines["FW"].Count());
			string rating = Label(deck.transform, "widgetDeckHeader/userParts/Formation/TeamLevel/PotentialRating");
			ProgramFixture.Tap(Footer.NextButton);

			Assert.True(program.ReachIdle(SceneManager.SceneName.Home), "the team deck did not go back after saving");
			Assert.Equal(rating, program.User.Fox.players.decks[1].teamRating.ToString());
			Assert.Equal(formation, program.User.Fox.players.decks[1].formationId);
			Assert.Equal(picked, program.User.Fox.players.decks[1].playersInvIdToPositions.Keys.OrderBy(i => i));

			// A change left by Back and No: the team deck's dialog has closed before Home opens.
			Open(SceneManager.SceneName.TeamDeck);
			starters = InScene<WidgetTeamDeck>().GetComponentsInChildren<PlayerItemFlat>().Where(c => c.name.StartsWith("Main")).ToArray();
			Drop(starters[0].gameObject, starters[1].gameObject);
			ProgramFixture.Tap(Footer.BackButton);
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonLeft")));
			Assert.True(program.ReachIdle(SceneManager.SceneName.Home), "No did not leave the team deck");
			Assert.Null(ProgramFixture.OpenDialog());
		}

		[Fact]
		public void PlayerList_ShowsTheSquadAndALongPressOpensThePlayersDetail()
		{
			Assert.True(program.StandAtHome());
			var legend = program.User.AddPlayer(1016);
			HomeFetchesUser();
			OpenPlayerList();
			Assert.Equal(ServerPlayers.Count, PlayerListWindow.GetPlayersInsideList().Length);

			// The filter bar's sorts, descending: a stat's, and the kadais' (the rarity's slots, then the kadais held).
			SortDescending("Shooting");
			var shots = PlayerListWindow.GetPlayersInsideList().Select(p => p.parameters.parameters[FOX3api.ConfigPlayerPrimaryParameter.SHOOT]).ToList();
			Assert.Equal(shots.OrderByDescending(n => n), shots);
			SortDescending("Kadais");
			var rarities = program.Server.Master.Database.ConfigCardTable.configRarity;
			var kadais = PlayerListWindow.GetPlayersInsideList().Select(p => rarities.First(r => r.id == p.rarity).numKadaiSlot * 100 + p.kadais.Count + p.kadaiSkills.Count + (p.inTrainingKadai == null ? 0 : 1)).ToList();
			Assert.Equal(kadais.OrderByDescending(n => n), kadais);

			// A player holding kadais: the detail adds their bonus to his stats.
			var holder = ServerPlayers.Values.First(p => p.kadais != null && p.kadais.Count > 0);
			Press(Card(holder.inventoryId), 20);
			var labels = WidgetPlayerListDetail.CurrentWidget.transform.Find("SkillsPentagon/Labels").GetComponentsInChildren<UILabel>();
			Assert.Contains(labels, l => l.name.EndsWith("Diff") && l.text.Length > 0 && l.text != "0");
			ProgramFixture.Tap(WidgetPlayerListDetail.CurrentWidget.transform.Find("backButton").gameObject);
			program.Frames(30);

			Press(Card(legend.inventoryId), 20);
			var detail = WidgetPlayerListDetail.CurrentWidget.transform;
			Assert.Equal("P. Legend", Label(detail, "DetailHeader/PlayerName"));
			Assert.Equal("Lv.1/20", Label(detail, "Tabs/LevelText"));
			Assert.Equal(legend.potentialRating.ToString(), Label(detail, "Tabs/PotentialLabel"));
		}

		// The player chooses a sort line of the filter bar (a line applies as it closes the open list), then descending.
		void SortDescending(string line)
		{
			var filter = PlayerListWindow.instance.GetComponentInChildren<WidgetCommonFilter>().transform;
			var option = filter.GetComponentsInChildren<LabelLine>(true).First(l => l.name == line).gameObject;
			for (int i = 0; i < 2 && Label(filter, "sortButton") != line; i++) ProgramFixture.Tap(option);
			if (Label(filter, "ascendantButton/Label") != "Descending") ProgramFixture.Tap(filter.Find("ascendantButton").gameObject);
			program.Frames(5);
		}

		[Fact]
		public void Training_FromTheListTheChosenPartnersRaiseThePlayer()
		{
			Assert.True(program.StandAtHome());
			var a = program.User.AddPlayer(1012);
			var b = program.User.AddPlayer(1013);
			var target = program.User.AddPlayer(1001, 2);
			int points = program.User.Fox.points.training;
			HomeFetchesUser();
			OpenPlayerList();
			Press(Card(target.inventoryId));
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Footer/TrainingBtn")));
			Assert.True(program.ReachIdle(SceneManager.SceneName.PlayerTraining));

			var training = InScene<TrainingInterface>();
			Press(training.partnerPlayers[0].gameObject);
			Press(Card(a.inventoryId));
			Press(Card(b.inventoryId));
			ProgramFixture.Tap(Footer.NextButton);
			Settle();
			Assert.Contains("player_training_preview", program.Server.Received);
			Assert.Equal("-30", training.requiredTP.text);
			Assert.Equal("200", training.experience.text);

			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TrainingResult));
			Assert.Equal(points - 30, program.User.Fox.points.training);
			Assert.Equal(11, target.level);
			Assert.False(ServerPlayers.ContainsKey(a.inventoryId) || ServerPlayers.ContainsKey(b.inventoryId));
			var ui = SceneManager.instance.GetNowSceneUI().transform;
			Assert.Equal("+200", Label(ui, "NewExpLevel"));
			Assert.True(program.RunUntil(() => Label(ui, "resultText") == "11"), "the result did not count up to the new level");

			// The stats are still growing: the first tap ends the show, the second leaves for the next training.
			var tap = ui.GetComponentsInChildren<UIAnimTraining>(true).First().transform.Find("TapButton").gameObject;
			ProgramFixture.Tap(tap);
			program.Frames(1);
			ProgramFixture.Tap(tap);
			Assert.True(program.ReachIdle(SceneManager.SceneName.PlayerTraining));
			Assert.Equal(target.inventoryId, TrainingProxy.instance.TrainedPlayerInventoryId);

			// The preview's levels: experience just at the top level's threshold is the top level.
			int top = PlayerProxy.instance.GetConfigRarityForId(target.rarity).maxLevel;
			int topExperience = TrainingProxy.instance.GetMaxExperienceForRarityAndLevel(target.rarity, top);
			Assert.Equal(top, TrainingProxy.instance.GetLevelForExperienceAndRarity(target.rarity, topExperience));
		}

		// The training screen as the global menu opens it: the player and one partner chosen on its list, then Go.
		TrainingInterface TrainingWith(FOX3api.Player target, FOX3api.Player partner)
		{
			Open(SceneManager.SceneName.PlayerTraining);
			Press(Card(target.inventoryId));
			var training = InScene<TrainingInterface>();
			Press(training.partnerPlayers[0].gameObject);
			Press(Card(partner.inventoryId));
			ProgramFixture.Tap(Footer.NextButton);
			Settle();
			return training;
		}

		int Sent(string service) { return program.Server.Received.Count(s => s == service); }

		static string OpenDialogText(string part)
		{
			return Label(ProgramFixture.OpenDialog().GetDialogUI().transform, "Dialog/" + part);
		}

		[Fact]
		public void Training_ShortOfPointsTheScreenWarnsAndARefusalKeepsThePartner()
		{
			Assert.True(program.StandAtHome());
			var target = program.User.AddPlayer(1013);
			var partner = program.User.AddPlayer(1014);
			int points = program.User.Fox.points.training;
			try
			{
				// The client sees the points are short (10 needed): the preview warns, and Train sends nothing.
				program.User.Fox.points.training = 5;
				HomeFetchesUser();
				int trainings = Sent("player_training");
				var training = TrainingWith(target, partner);
				Assert.Equal("-10", training.requiredTP.text);
				Assert.Equal("Not enough training points", OpenDialogText("Title"));
				Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
				ProgramFixture.Tap(Footer.NextButton);
				Settle();
				Assert.Equal(trainings, Sent("player_training"));

				// The server has spent the points meanwhile: it refuses, and the screen stays with the partner.
				program.User.Fox.points.training = 50;
				HomeFetchesUser();
				TrainingWith(target, partner);
				program.User.Fox.points.training = 5;
				ProgramFixture.Tap(Footer.NextButton);
				Settle();
				Assert.Equal(trainings + 1, Sent("player_training"));
				Assert.Equal("Insufficient TP", OpenDialogText("Title"));
				Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
				program.Frames(5);
				Assert.Equal(SceneManager.SceneName.PlayerTraining, program.Scene);
				Assert.True(ServerPlayers.ContainsKey(partner.inventoryId));
				Assert.Equal(1, ServerPlayers[target.inventoryId].level);
				Assert.Equal(new List<int> { partner.inventoryId }, TrainingProxy.instance.GetTrainingPartners());
			}
			finally
			{
				program.User.Fox.points.training = points;
			}
		}

		[Fact]
		public void Evolution_PartnersAtTheirHighestLevelRaiseTheRarity()
		{
			Assert.True(program.StandAtHome());
			var target = program.User.AddPlayer(1012);
			var feeder = program.User.AddPlayer(1016);
			var a = program.User.AddPlayer(1013, 1, 20);
			var b = program.User.AddPlayer(1014, 1, 20);
			HomeFetchesUser();
			// One training partner takes a one-star player to the top of its rarity.
			TrainingWith(target, feeder);
			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TrainingResult));
			Assert.Equal(20, ServerPlayers[target.inventoryId].level);
			int points = program.User.Fox.points.training;
			Open(SceneManager.SceneName.PlayerEvolution);
			Press(Card(target.inventoryId));
			var widget = InScene<WidgetPlayerEvolution>();
			Assert.Equal("-100", Label(widget.transform, "needTP/TPCostLabel"));
			ProgramFixture.Tap(widget.GetComponentsInChildren<PlayerItemEmpty>(true).First().gameObject);
			Press(Card(a.inventoryId));
			Press(Card(b.inventoryId));
			ProgramFixture.Tap(Footer.NextButton);
			ProgramFixture.Tap(Footer.NextButton);

			Assert.True(program.RunUntil(() => program.Server.Received.Contains("player_evolve") && EvolutionProxy.instance.EvolutionSuccess));
			Assert.Equal(2, ServerPlayers[target.inventoryId].rarity);
			Assert.Equal(1, ServerPlayers[target.inventoryId].level);
			Assert.Equal(points - 100, program.User.Fox.points.training);
			Assert.False(ServerPlayers.ContainsKey(a.inventoryId) || ServerPlayers.ContainsKey(b.inventoryId));
			var skip = SceneManager.instance.GetNowSceneUI().transform.Find("finishBtn/BtnBg14").gameObject;
			Press(skip);
			Press(skip);
			Assert.True(program.ReachIdle(SceneManager.SceneName.PlayerEvolution));

			Open(SceneManager.SceneName.EvolutionResult);
			Assert.Equal(2, InScene<PlayerItemBig>().player.rarity);
			ProgramFixture.Tap(Footer.BackButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.PlayerEvolution));
			Assert.Null(EvolutionProxy.instance.trainedPlayer);
		}

		[Fact]
		public void Rebirth_TheSamePlayerAsMaterialAddsARebirthAsPreviewed()
		{
			Assert.True(program.StandAtHome());
			var target = program.User.AddPlayer(1011);
			var material = program.User.AddPlayer(1011);
			var tapped = program.User.AddPlayer(1011);
			int points = program.User.Fox.points.training;
			HomeFetchesUser();
			Open(SceneManager.SceneName.PlayerRebirth);
			Press(Card(target.inventoryId));
			var widget = InScene<WidgetPlayerRebirth>();
			var partnerIcon = widget.transform.Find("player/PartnerIcon").gameObject;

			// A partner tapped, then Back: none is confirmed, so the rebirth can't consume it.
			partnerIcon.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			program.Frames(1);
			Press(Card(tapped.inventoryId));
			ProgramFixture.Tap(Footer.BackButton);
			ProgramFixture.Tap(Footer.NextButton);
			Settle();
			Assert.True(ServerPlayers.ContainsKey(tapped.inventoryId));

			partnerIcon.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			program.Frames(1);
			Press(Card(material.inventoryId));
			Assert.Equal("100%", Label(PlayerListWindow.instance.GetInfoHeader(), "successRate"));
			ProgramFixture.Tap(Footer.NextButton);
			program.Frames(1);
			Assert.Equal("-100", Label(widget.transform, "need_tp/required_tp"));
			var preview = RebirthProxy.instance.PreviewStats.after.parameters;
			ProgramFixture.Tap(Footer.NextButton);

			Assert.True(program.RunUntil(() => program.Server.Received.Contains("player_rebirth") && RebirthProxy.instance.GetResult() == RebirthProxy.RebirthResult.SUCCESS));
			Assert.Equal(1, ServerPlayers[target.inventoryId].rebirths);
			Assert.Equal(preview, ServerPlayers[target.inventoryId].parameters.parameters);
			Assert.Equal(points - 100, program.User.Fox.points.training);
			Assert.False(ServerPlayers.ContainsKey(material.inventoryId));
		}

		[Fact]
		public void Transfer_CheckedPlayersTurnIntoThePointsShown()
		{
			Assert.True(program.StandAtHome());
			var a = program.User.AddPlayer(1012);
			var b = program.User.AddPlayer(1013, 1, 5);
			var star = program.User.AddPlayer(1015, 3);
			var c = program.User.AddPlayer(1012);
			int points = program.User.Fox.points.training;
			HomeFetchesUser();
			OpenPlayerList();
			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TransferMain));
			// Nothing checked: the transfer button takes no touch.
			ProgramFixture.Tap(Footer.NextButton);
			program.Frames(10);
			Assert.Null(ProgramFixture.NewestDialog());
			Press(Card(a.inventoryId));
			Press(Card(b.inventoryId));
			Assert.Equal("130", Label(PlayerListWindow.instance.GetInfoHeader(), "cost"));
			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Settle();
			Assert.False(ServerPlayers.ContainsKey(a.inventoryId));
			Assert.True(program.RunUntil(() => ServerPlayers.Count == PlayerListWindow.GetPlayersInsideList().Length));
			Assert.StartsWith(ServerPlayers.Count + " / ", Label(PlayerListWindow.instance.GetInfoHeader(), "inventorySize"));
			Assert.Equal(points + 130, program.User.Fox.points.training);

			// A player of three stars goes through the confirmation screen's warning, and brings an item.
			int stamina = program.User.Fox.items.recoveryItems[FOX3api.ConfigRecoveryType.STAMINA];
			Press(Card(star.inventoryId));
			Open(SceneManager.SceneName.TransferConfirm);
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Settle();
			Assert.False(ServerPlayers.ContainsKey(star.inventoryId));
			Assert.Equal(points + 130 + 165, program.User.Fox.points.training);
			Assert.Equal(stamina + 1, program.User.Fox.items.recoveryItems[FOX3api.ConfigRecoveryType.STAMINA]);
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Assert.True(program.ReachIdle(SceneManager.SceneName.TransferMain));

			// The confirmation screen's OK transfers players that need no warning.
			Press(Card(c.inventoryId));
			Open(SceneManager.SceneName.TransferConfirm);
			ProgramFixture.Tap(Footer.NextButton);
			Assert.True(program.ReachIdle(SceneManager.SceneName.TransferMain));
			Assert.False(ServerPlayers.ContainsKey(c.inventoryId));
		}

		[Fact]
		public void Inventory_ListsEveryItemTheUserHolds()
		{
			Assert.True(program.StandAtHome());
			program.User.AddItem(11, 2);
			HomeFetchesUser();
			Open(SceneManager.SceneName.Inventory);
			var rows = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetPresentBox>(true);
			var held = program.User.Fox.items.gachaTicketItems.Values.Concat(program.User.Fox.items.recoveryItems.Values).Where(n => n > 0).ToList();
			Assert.Equal(held.Count, rows.Length);
			Assert.Equal(held.Select(n => "×" + n).OrderBy(s => s), rows.Select(r => Label(r.transform, "Amount")).OrderBy(s => s));
		}
	}
}
