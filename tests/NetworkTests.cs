/*
 * Tests that drive the client's proxies against the in-process game server through the shared
 * program fixture. Each test first calls LoggedIn to get past the start scenes to a logged-in
 * user, then sends a request through a proxy. It runs frames until the completion callback stores
 * the answer, and compares the client's state with the server's record of the same user. Await and
 * the nullable locals that callbacks fill are how the asynchronous answers are caught; a wait that
 * runs out of frames fails the assertion instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;
using Torravan;
using Xunit;

namespace NorroLin.Tests
{
	// Network, proxies and start-up sequences: each job through the proxy as the screens call
	// it, answered by the game server stand-in on 127.0.0.1, frames run until the callback.
	[Collection(ProgramFixture.Collection)]
	public class NetworkTests
	{
		readonly ProgramFixture program;

		public NetworkTests(ProgramFixture program) { this.program = program; }

		// The start path through the download screen, whose sequences create the user, log in and
		// download the master data; then frames until no scene change is under way (a scene change
		// clears the proxies' callbacks).
		GameServer.GameUser LoggedIn()
		{
			// The Download scene is reached only when no login answer exists yet, so a test
			// running after another reuses the session already logged in.
			if (HomeProxy.instance == null || HomeProxy.instance.LoginOutDto == null) program.Reach(SceneManager.SceneName.Download);
			Assert.True(program.RunUntil(() => HomeProxy.instance.LoginOutDto != null, 3000), "no login by " + program.Scene);
			var start = new[] { SceneManager.SceneName.LanguageSelect, SceneManager.SceneName.Licenses, SceneManager.SceneName.Title, SceneManager.SceneName.Download };
			// Array.IndexOf gives -1 once the scene is none of the start scenes; waiting also for
			// IsFinishChangeScene keeps the callbacks the test sets next from being cleared by a
			// scene change still in progress.
			Assert.True(program.RunUntil(() => Array.IndexOf(start, program.Scene) < 0 && SceneManager.instance.IsFinishChangeScene(), 3000), "still in " + program.Scene);
			// The server's user is looked up by the client id the client stored, which ties both
			// sides of the assertions to the same account.
			var user = program.Server.Users.Find(SingletonMono<UserData>.instance.clientId);
			Assert.NotNull(user);
			return user;
		}

		// Sends through a proxy and runs frames until its completion callback.
		KeyValuePair<HttpCommand, BaseDto> Await(Action<BaseProxy<PresentProxy>.RequestCompleted> send)
		{
			// Nullable so that an answer with a null dto still ends the wait: HasValue, not the
			// dto, is what RunUntil checks, for up to 900 frames.
			KeyValuePair<HttpCommand, BaseDto>? result = null;
			send((command, dto) => result = new KeyValuePair<HttpCommand, BaseDto>(command, dto));
			Assert.True(program.RunUntil(() => result.HasValue, 900), "no answer");
			return result.Value;
		}

		[Fact]
		public void Login_NewUserIsCreatedAndLoggedIn()
		{
			var user = LoggedIn();
			var received = program.Server.Received;
			// IndexOf gives -1 for a missing service, so the first check requires create_user to
			// have been sent, and the second that it came before login.
			Assert.True(received.IndexOf("create_user") >= 0 && received.IndexOf("create_user") < received.IndexOf("login"));
			Assert.Equal(user.ClientId, GameWork.instance.foxUser.clientId);
			Assert.Equal(user.Token, Torravan.HttpClient.httpHeader.token);
			Assert.Equal(user.Fox.players.playersByInventoryId.Count, PlayerProxy.instance.GetLocalPlayers().Length);
			Assert.True(HttpSendRequest.GetCurrentTime() > 0);
		}

		[Fact]
		public void MasterData_IsDownloadedAndLoaded()
		{
			LoggedIn();
			var master = program.Server.Master;
			var db = ServerMasterData.GetDatabase();
			Assert.Equal(master.Version, SingletonMono<UserData>.instance.mdversion);
			Assert.Equal(master.Database.ConfigPlayers.configPlayer.Select(p => p.name), db.ConfigPlayers.configPlayer.Select(p => p.name));
			Assert.Equal("4-3-3", db.ConfigFormation.configFormationDefinition.Single(f => f.id == 2).name);
			Assert.NotEmpty(db.ClientTeamKits);
			Assert.Empty(ServerMasterData.GetInstance().GetEmptyMemberCommands());
			// Kept in the cache as the client saved it, and read back from there.
			ServerMasterData.Init();
			// After Init the database is read again, so equal counts show the cached copy holds
			// what the server sent.
			Assert.Equal(master.Database.ConfigKadaiSystem.configKadaiManager.Count, ServerMasterData.GetDatabase().ConfigKadaiSystem.configKadaiManager.Count);
		}

		[Fact]
		public void Gacha_DrawnPlayerJoinsTheUsersList()
		{
			var user = LoggedIn();
			var gacha = GachaProxy.instance;
			// Starts at a command other than get_events, so the wait below ends only on the events
			// answer.
			HttpCommand loaded = HttpCommand.login;
			gacha.SetCompleteCallback((command, dto) => loaded = command);
			gacha.LoadGachaEvents();
			Assert.True(program.RunUntil(() => loaded == HttpCommand.get_events));
			var scout = gacha.GetListOfGachaEvents().First(e => e.metas[0].costType == ConfigCostType.SCOUT);
			int scoutPoints = GameWork.instance.foxUser.points.scout;

			GachaDrawOutDto drawn = null;
			// The callback is replaced before the draw, so the events handler no longer fires and
			// only the draw's dto is kept.
			gacha.SetCompleteCallback((command, dto) => drawn = dto as GachaDrawOutDto);
			gacha.WithdrawGacha(scout.eventMeta.eventId, scout.id, gacha.GetDictOfEventGroupDetails()[scout.groupId].categoryType, scout.metas[0], scout.groupId, false);
			Assert.True(program.RunUntil(() => drawn != null));

			var player = drawn.players.Single();
			Assert.Equal(player.playerTypeId, PlayerProxy.instance.GetLocalPlayer(player.inventoryId).id);
			Assert.Contains(player.inventoryId, user.Fox.players.playersByInventoryId.Keys);
			// The cost is taken from the event's first meta: with 300 scout points and a cost of
			// 100, 200 must remain.
			Assert.Equal(scoutPoints - scout.metas[0].costAmount, GameWork.instance.foxUser.points.scout);
		}

		[Fact]
		public void Presents_ClaimedPresentLeavesTheBoxAndGivesItsItem()
		{
			LoggedIn();
			var proxy = PresentProxy.instance;
			var listed = Await(done => proxy.GetLocalPresents(done));
			var present = ((PresentsOutDto)listed.Value).presents.First(p => p.itemId == 1);
			int count = proxy.GetLocalPresentBoxSize();
			int items = SingletonMono<UserProxy>.instance.GetRecoveryItemAmount(ConfigRecoveryType.STAMINA);

			// The completion callback is set inside the send, since Await hands its own done only
			// to the lambda.
			var claimed = Await(done => { proxy.SetCompleteCallback(done); proxy.ClaimPresent(present); });

			Assert.Equal(HttpCommand.claim_present, claimed.Key);
			Assert.Equal(present.presentId, ((ClaimPresentOutDto)claimed.Value).present.presentId);
			Assert.Equal(count - 1, proxy.GetLocalPresentBoxSize());
			Assert.Equal(items + 1, SingletonMono<UserProxy>.instance.GetRecoveryItemAmount(ConfigRecoveryType.STAMINA));
		}

		[Fact]
		public void Deck_ChangedFormationComesBackIntoTheLocalDeck()
		{
			LoggedIn();
			var proxy = DeckProxy.instance;
			var deck = proxy.GetLocalDeck(1);
			// Positions for formation 2 are worked out from the current deck and sent unchanged in
			// the change request; the answer comes back as change_formation.
			var moved = proxy.UpdateFormationIdsInLocalDeck(proxy.CloneDeck(deck), 2, deck.tactic);
			var change = new DeckChangeInDto
			{
				deckId = 1, formationId = 2, captainInvId = deck.captainInvId, currentTeamDeck = true,
				playersInvIdToPositions = moved.playersInvIdToPositions,
				substitutesByInvId = new List<int>(deck.substitutesByInvId),
			};
			HttpCommand? done = null;
			proxy.SetCompleteCallback((command, dto) => done = command);
			proxy.ChangeDeck(change);
			Assert.True(program.RunUntil(() => done.HasValue));

			Assert.Equal(HttpCommand.change_formation, done.Value);
			Assert.Equal(2, proxy.GetLocalDeck(1).formationId);
			Assert.Equal(11, proxy.GetStartingPlayerInventoryIds(proxy.GetLocalDeck(1)).Count);
		}

		[Fact]
		public void ServerError_ReachesTheProxysFailureCallback()
		{
			var user = LoggedIn();
			// A present that expired while the box was open: the server refuses it.
			var old = user.AddPresent(1, 1, "Old gift", "Expired", program.Server.Now() - 1000);
			var proxy = PresentProxy.instance;

			var answer = Await(done => { proxy.SetCompleteCallback(done); proxy.ClaimPresent(old); });

			// A refusal reaches the same completion callback as a normal answer, as an
			// HttpResponseError in place of the dto.
			var error = Assert.IsType<HttpResponseError>(answer.Value);
			Assert.Equal("PRESENT_EXPIRED", error.type);
			Assert.Equal(HttpResponseError.Handling.IGNORE, error.handling);
			// Even while refusing the claim, the server has dropped the expired present from the
			// user's box.
			Assert.DoesNotContain(user.Presents, p => p.presentId == old.presentId);
		}
	}
}
