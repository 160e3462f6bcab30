/*
 * Drives the shared running program through the gacha, coin shop, point transfer and exchange, and
 * friend screens, and checks both what the screens show and what the game server recorded. Each
 * test gets the user through Me, which runs the start path to Home once, then changes scene with
 * Open and waits until that scene's own steps are idle. Actions go through the screens' own
 * buttons and dialogs, with frames run between them. Server-side state is read and sometimes set
 * directly before a screen opens. A test takes the server's Received count before an action, so
 * SentSince lists only the requests sent after it. All tests share one program and one server, so
 * state carries over between them; assertions compare against values read at the start of each
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;
using GameServer;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// The gacha, shop, point exchange/transfer and friends screens, opened from the
	// running program after login and driven with their own buttons.
	[Collection(ProgramFixture.Collection)]
	public class ShopAndFriendsTests
	{
		readonly ProgramFixture program;

		/// <summary>
		/// xUnit passes the collection's single ProgramFixture here, so every test in this class
		/// drives the same program and server.
		/// </summary>
		public ShopAndFriendsTests(ProgramFixture program) { this.program = program; }

		// The user the program logged in as, on the server (the start is run to Home first).
		GameUser Me
		{
			get
			{
				// StandAtHome runs only while the tutorial is unfinished, so only the first use
				// pays for the start path; later uses skip straight to the lookup.
				if (TutorialProxy.instance == null || !TutorialProxy.instance.IsTutorialFinished)
					Assert.True(program.StandAtHome(), "the start did not reach Home");
				// Find can return null for an unknown id, which is why Open asserts on Me before
				// doing anything else.
				return program.Server.Users.Find(GameWork.instance.FoxUser.clientId);
			}
		}

		// Opens the scene from the running program and runs frames until its own steps are idle.
		T Open<T>(SceneManager.SceneName scene) where T : Component
		{
			// Reading Me here makes sure the start path and tutorial are done before any scene is
			// requested.
			Assert.NotNull(Me);
			// Waits until no scene change is in progress before asking for a new one.
			Assert.True(program.RunUntil(() => SceneManager.instance.IsFinishChangeScene()));
			SceneManager.instance.ChangeScene(scene, true);
			// Idle<T> needs both the T component on the current scene object and a SceneTop step
			// of UpdateScene, so the previous scene can't satisfy it; RunUntil allows 900 frames
			// by default.
			Assert.True(program.RunUntil(() => Idle<T>()), scene + " did not reach its idle state");
			return Now<T>();
		}

		/// <summary>
		/// Returns null when there is no scene object or it lacks a T component, which keeps
		/// Idle&lt;T&gt; false during the change.
		/// </summary>
		static T Now<T>() where T : Component
		{
			var go = SceneManager.instance.GetNowSceneGameObject();
			return go == null ? null : go.GetComponent<T>();
		}

		bool Idle<T>() where T : Component { return Now<T>() != null && program.Idle; }

		/// <summary>
		/// Returns null when there is no active dialog or no child at "Dialog/" plus the part, so
		/// tests can poll on it without throwing.
		/// </summary>
		static string DialogText(string part)
		{
			var dialog = ProgramFixture.NewestDialog();
			var t = dialog == null || dialog.GetDialogUI() == null ? null : dialog.GetDialogUI().transform.Find("Dialog/" + part);
			// Line breaks in the label become spaces before the text is compared.
			return t == null ? null : t.GetComponent<UILabel>().text.Replace("\n", " ");
		}

		// Taps a button of the newest dialog once it is open.
		void TapDialogAndWait(string button)
		{
			// TapDialog returns false until the newest dialog reaches its Update step, so RunUntil
			// retries each frame and stops after the first successful tap; the button gets tapped
			// once, within 300 frames.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/" + button), 300), "no open dialog with " + button);
		}

		// Plays the draw scene through: a tap starts the stage's animation, whose clips stop the score and
		// pause the camera; a tap at the result ends it.
		void PlayDraw()
		{
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.ShopGachaDetail && program.Idle), "the draw scene did not open");
			var continueButton = SceneManager.instance.GetNowSceneUI().transform.Find("ContinueBtn").gameObject;
			// RunUntil checks its condition before running a frame, so each wait returns at once
			// if the button is already active.
			Assert.True(program.RunUntil(() => continueButton.activeInHierarchy), "the draw did not wait for a tap");
			ProgramFixture.Tap(continueButton);
			Assert.True(program.RunUntil(() => continueButton.activeInHierarchy), "the draw did not show its result");
			ProgramFixture.Tap(continueButton);
		}

		// Taps a free gacha plate (of those with a gacha) and confirms the draw.
		void DrawFreeGacha(int plate)
		{
			// Only plates with gachaInfo are kept, so the plate index counts within this filtered
			// list, not within all the plates.
			var plates = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetGachaFreePlate>().Where(p => p.options != null && p.options.gachaInfo != null).ToList();
			program.Frame();
			ProgramFixture.Tap(plates[plate].buttonPlateObj);
			// ButtonRight is the dialog's confirm button for the draw.
			TapDialogAndWait("ButtonRight");
		}

		// The scene's footer button (backButton, middleButton, nextButton).
		static GameObject FooterButton(string name)
		{
			// When several footers exist, the last one in hierarchy order is used.
			var footers = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetCommonFooter>();
			// Field reads the private field by name up the class chain and throws
			// MissingFieldException if no class in the chain has it.
			return ProgramFixture.Field<GameObject>(footers[footers.Length - 1], name);
		}

		/// <summary>
		/// Skip(mark) drops the entries already received when mark was taken as Received.Count,
		/// leaving only the later requests.
		/// </summary>
		List<string> SentSince(int mark) { return program.Server.Received.Skip(mark).ToList(); }

		// --- gacha ---

		[Fact]
		public void GachaFree_DrawShowsTheDrawnPlayerAndAddsHimToTheSquad()
		{
			var me = Me;
			// Adds exactly the 100 scout points that the draw costs, as the later assert on scout
			// minus 100 shows.
			me.Fox.points.scout += 100;
			Open<SceneShopGachaFree>(SceneManager.SceneName.ShopGachaFree);
			int before = me.Fox.players.playersByInventoryId.Count;
			int scout = me.Fox.points.scout;

			DrawFreeGacha(0);
			PlayDraw();

			Assert.True(program.RunUntil(() => Idle<SceneGachaResult>()), "the result did not open");
			// The newest player is taken as the one with the highest inventoryId.
			var drawn = me.Fox.players.playersByInventoryId.Values.OrderBy(p => p.inventoryId).Last();
			Assert.Equal(before + 1, me.Fox.players.playersByInventoryId.Count);
			Assert.Equal(scout - 100, me.Fox.points.scout);
			var name = SceneManager.instance.GetNowSceneUI().transform.Find("DetailHeader/PlayerName").GetComponent<UILabel>().text;
			// The name on the result screen must match the master data name for the drawn player's
			// id.
			Assert.Equal(program.Server.Master.Player(drawn.id).name, name);
		}

		[Fact]
		public void GachaRetry_RedrawsUntilAcceptedAndOnlyTheAcceptedCardJoinsTheSquad()
		{
			// Single throws unless exactly one gacha event has retries on its first meta.
			var retryGacha = program.Server.Events.GachaEvents.Single(g => g.metas[0].retryCount > 0);
			var me = Me;
			me.Fox.points.scout += 100;
			Open<SceneShopGachaFree>(SceneManager.SceneName.ShopGachaFree);
			int before = me.Fox.players.playersByInventoryId.Count;
			var plates = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetGachaFreePlate>().Where(p => p.options != null && p.options.gachaInfo != null).ToList();
			// FindIndex gives -1 if the retry gacha's plate is missing, and plates[-1] then
			// throws.
			DrawFreeGacha(plates.FindIndex(p => p.options.gachaInfo.gachaEvent.id == retryGacha.id));
			PlayDraw();
			Assert.True(program.RunUntil(() => Idle<SceneGachaResult>()), "the result did not open");
			// The squad count is unchanged because a retry draw holds its card until it is
			// accepted; one retry remains afterwards.
			Assert.Equal(before, me.Fox.players.playersByInventoryId.Count);
			Assert.Equal(1, me.Fox.gacha.retryGacha.remainingCount);

			// One retry: drawn again for free.
			int scout = me.Fox.points.scout;
			ProgramFixture.Tap(SceneManager.instance.GetNowSceneUI().transform.Find("RetryButton").gameObject);
			TapDialogAndWait("ButtonRight");
			PlayDraw();
			Assert.True(program.RunUntil(() => Idle<SceneGachaResult>()), "the retried result did not open");
			// The retry draw costs no scout points, and it leaves the retry count at zero, which
			// disables the retry button.
			Assert.Equal(scout, me.Fox.points.scout);
			Assert.Equal(0, me.Fox.gacha.retryGacha.remainingCount);
			var retryButton = SceneManager.instance.GetNowSceneUI().transform.Find("RetryButton").GetComponent<SimpleSpriteButton>();
			Assert.False(retryButton.IsEnable());
			// The card in drawnPlayers[0] is the one expected to join the squad on acceptance.
			int drawnId = me.Fox.gacha.retryGacha.drawnPlayers[0].playerTypeId;

			// No retry left: the confirm button accepts the card and goes back to the free gacha.
			ProgramFixture.Tap(FooterButton("backButton"));
			TapDialogAndWait("ButtonCenter");
			Assert.True(program.RunUntil(() => Idle<SceneShopGachaFree>()), "accepting did not go back to the gacha");
			// Acceptance clears the pending retry state and adds exactly one player, the held
			// card.
			Assert.Null(me.Fox.gacha.retryGacha);
			Assert.Equal(before + 1, me.Fox.players.playersByInventoryId.Count);
			Assert.Equal(drawnId, me.Fox.players.playersByInventoryId.Values.OrderBy(p => p.inventoryId).Last().id);
		}

		[Fact]
		public void GachaList_ShowsThePaidGachasAndWithoutEnoughCoinsOffersTheCoinShopInsteadOfDrawing()
		{
			// The paid gacha costs more coins than the user holds (the list is read anew when it opens).
			var meta = program.Server.Events.GachaEvents.First(e => program.Server.Events.GachaGroups[e.groupId].categoryType == ConfigGachaCategoryType.Standard).metas[0];
			int cost = meta.costAmount;
			// The cost is set to 50 above the larger of the server's and the client's coin
			// balance, so neither side sees enough coins; for example, balances of 120 and 100
			// give a cost of 170.
			meta.costAmount = (int)Math.Max(Me.Fox.bank.googleBalance, GameWork.instance.FoxUser.bank.googleBalance) + 50;
			// The try/finally puts the cost back, because later tests share the same server
			// events.
			try
			{
				Open<SceneShopGacha>(SceneManager.SceneName.ShopGacha);
				// The expected titles are, for each Standard group in dictionary order, the first
				// meta title of the gacha named by the group's first meta id; they must match the
				// pages in child order.
				var paid = program.Server.Events.GachaGroups.Values.Where(g => g.categoryType == ConfigGachaCategoryType.Standard)
					.Select(g => program.Server.Events.GachaEvents.First(e => e.id == g.gachaMetaIds[0]).metas[0].titleText).ToList();
				var pages = SceneManager.instance.GetNowSceneUI().transform.Find("Panel");
				var titles = new List<string>();
				foreach (Transform page in pages) titles.Add(page.Find("Title/TitleText").GetComponent<UILabel>().text);
				Assert.Equal(paid, titles);

				int mark = program.Server.Received.Count;
				// The first page's single draw; in the dialog that follows, ButtonRight takes the
				// coin-shop offer instead of drawing.
				ProgramFixture.Tap(pages.GetChild(0).Find("Buttons/ButtonSingle").gameObject);
				TapDialogAndWait("ButtonRight");
				Assert.True(program.RunUntil(() => Idle<SceneShopCoin>()), "the coin shop did not open");
				// No draw request was sent, and the shop switched to coin mode.
				Assert.DoesNotContain("gacha_draw", SentSince(mark));
				Assert.Equal(ShopProxy.Mode.Coin, ShopProxy.instance.mode);
			}
			finally
			{
				meta.costAmount = cost;
			}
		}

		// --- shop ---

		List<WidgetShop> ShopWidgets(int page)
		{
			// pageTable holds the scene's pages; here page 1 lists coin packs and page 0 lists
			// items bought with coins.
			var pageObj = ProgramFixture.Field<GameObject[]>(Now<SceneShopCoin>(), "pageTable")[page];
			// Inactive widgets are included, and widgets without an item are dropped.
			return pageObj.GetComponentsInChildren<WidgetShop>(true).Where(w => ProgramFixture.Field<ShopProxy.Item>(w, "item") != null).ToList();
		}

		static void TapShopWidget(WidgetShop widget)
		{
			ProgramFixture.Tap(widget.gameObject);
		}

		[Fact]
		public void ShopCoin_CatalogueShownAndAnUnpaidPurchaseGrantsNothing()
		{
			// The mode is set before Open so the scene opens on the coin catalogue.
			ShopProxy.instance.mode = ShopProxy.Mode.Coin;
			Open<SceneShopCoin>(SceneManager.SceneName.ShopCoin);
			var products = program.Server.Master.Database.ConfigStore.configGoogleItem;
			var coins = ShopWidgets(1);
			// The widgets' SKUs must equal the configured product ids, compared in sorted order.
			Assert.Equal(products.Select(p => p.id).OrderBy(x => x), coins.Select(w => ProgramFixture.Field<ShopProxy.Item>(w, "item").sku).OrderBy(x => x));
			Assert.Equal("100 Coins", coins.Select(w => w.transform.Find("Button/LabelTitle").GetComponent<UILabel>().text).First());

			long balance = Me.Fox.bank.googleBalance;
			int mark = program.Server.Received.Count;
			// No purchase has been marked paid, and the test expects the store to report it as
			// cancelled.
			TapShopWidget(coins[0]);
			Assert.True(program.RunUntil(() => ProgramFixture.NewestDialog() != null), "no answer from the store");
			Assert.Equal(LocalizationProxy.instance.GetKey("Shop.Error.MTX.Canceled"), DialogText("Message"));
			// Ten frames give any receipt request time to go out before checking that none was
			// sent and the balance is unchanged.
			program.Frames(10);
			Assert.DoesNotContain("apply_receipt", SentSince(mark));
			Assert.Equal(balance, Me.Fox.bank.googleBalance);
			TapDialogAndWait("ButtonCenter");
		}

		[Fact]
		public void ShopCoin_APaidPurchaseAddsItsCoinsWhichBuyAnItemAndTheBundleOnce()
		{
			ShopProxy.instance.mode = ShopProxy.Mode.Coin;
			Open<SceneShopCoin>(SceneManager.SceneName.ShopCoin);
			var me = Me;
			long balance = me.Fox.bank.googleBalance;
			var coins = ShopWidgets(1).First(w => ProgramFixture.Field<ShopProxy.Item>(w, "item").sku == "coins_100");
			// Marks the next coins_100 purchase as paid before the tap, so the balance rises by
			// 100.
			NimbleBridge_MTX.MarkNextPurchasePaid("coins_100");
			TapShopWidget(coins);
			Assert.True(program.RunUntil(() => ProgramFixture.NewestDialog() != null && DialogText("Title") == LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.Title")), "the paid purchase did not complete");
			Assert.Equal(balance + 100, me.Fox.bank.googleBalance);
			TapDialogAndWait("ButtonCenter");

			// An item of the shop for coins: confirmed, bought, its count up and its price paid.
			var item = ShopWidgets(0).First(w => ProgramFixture.Field<ShopProxy.Item>(w, "item").gameItemId == 1 && ProgramFixture.Field<ShopProxy.Item>(w, "item").bundleItems == null);
			int have = me.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA];
			TapShopWidget(item);
			TapDialogAndWait("ButtonRight");
			Assert.True(program.RunUntil(() => ProgramFixture.NewestDialog() != null && DialogText("Title") == LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.Title")), "the item was not bought");
			Assert.Equal(have + 1, me.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA]);
			Assert.Equal(balance + 100 - 10, me.Fox.bank.googleBalance);
			TapDialogAndWait("ButtonCenter");

			// The bundle (two recovery items and a scout ticket, one per user): bought once, then sold out.
			var bundle = program.Server.Events.ShopBundles[0];
			var bundleTile = ShopWidgets(0).First(w => ProgramFixture.Field<ShopProxy.Item>(w, "item").id == bundle.id && ProgramFixture.Field<ShopProxy.Item>(w, "item").bundleItems != null);
			int tickets;
			me.Fox.items.gachaTicketItems.TryGetValue("SCOUT_TICKET", out tickets);
			TapShopWidget(bundleTile);
			TapDialogAndWait("ButtonRight");
			Assert.True(program.RunUntil(() => ProgramFixture.NewestDialog() != null && DialogText("Title") == LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.Title")), "the bundle was not bought");
			// have plus 3 means the one earlier item plus two from the bundle; the balance is the
			// start plus 100, minus 10, minus the bundle price.
			Assert.Equal(have + 3, me.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA]);
			Assert.Equal(tickets + 1, me.Fox.items.gachaTicketItems["SCOUT_TICKET"]);
			Assert.Equal(balance + 100 - 10 - bundle.price, me.Fox.bank.googleBalance);
			TapDialogAndWait("ButtonCenter");
			// Once bought, the bundle tile shows its gray mask and its button is disabled.
			Assert.True(bundleTile.transform.Find("GrayMask").gameObject.activeSelf);
			Assert.False(bundleTile.GetComponent<SimpleSpriteButton>().IsEnable());
		}

		// --- point transfer and exchange ---

		[Fact]
		public void PointTransfer_MovesAnEarlierAccountsPointsOnceAndTheExchangeSpendsThem()
		{
			// Transferred points are expected under the first exchange's targetEventId.
			var exchange = program.Server.Events.PointExchanges[0];
			var world = program.Server.World;
			Open<SceneHomeOtherMenu>(SceneManager.SceneName.HomeOtherMenu);
			var me = Me;

			// A wrong password: the failure dialog, no points.
			ClaimTransfer(world.EarlierId, world.EarlierPassword + "x");
			Assert.Equal(LocalizationProxy.instance.GetKey("PointEvent.RewardFailed"), DialogText("Message"));
			TapDialogAndWait("ButtonCenter");
			Assert.False(me.Fox.eventStatus.eventPoints.ContainsKey(exchange.targetEventId));

			ClaimTransfer(world.EarlierId, world.EarlierPassword);
			Assert.Equal(LocalizationProxy.instance.GetKey("PointEvent.RewardTitle"), DialogText("Title"));
			TapDialogAndWait("ButtonCenter");
			// A correct claim adds exactly EarlierPoints.
			Assert.Equal(world.EarlierPoints, me.Fox.eventStatus.eventPoints[exchange.targetEventId].left.value);

			// The same account again: refused, nothing more.
			ClaimTransfer(world.EarlierId, world.EarlierPassword);
			Assert.Equal(LocalizationProxy.instance.GetKey("PointEvent.RewardFailed"), DialogText("Message"));
			TapDialogAndWait("ButtonCenter");
			Assert.Equal(world.EarlierPoints, me.Fox.eventStatus.eventPoints[exchange.targetEventId].left.value);

			// The exchange page shows the points and trades 50 of them for a recovery item.
			ShopProxy.instance.mode = ShopProxy.Mode.PointExchange;
			Open<SceneShopCoin>(SceneManager.SceneName.ShopCoin);
			// Single throws unless the scene holds exactly one exchange page, inactive ones
			// included.
			var page = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<PagePointExchange>(true).Single();
			var points = page.transform.Find("Title/LabelPointValue").GetComponent<UILabel>();
			Assert.Equal(world.EarlierPoints.ToString(), points.text);
			var widget = page.GetComponentsInChildren<WidgetPointExchange>(true).First(w => w.item != null && w.item.itemId == 1);
			int have = me.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA];
			ProgramFixture.Tap(widget.gameObject);
			TapDialogAndWait("ButtonRight");
			// One recovery item costs 50 points, so the label is polled until it shows the claimed
			// points minus 50.
			Assert.True(program.RunUntil(() => points.text == (world.EarlierPoints - 50).ToString()), "the exchange did not take the points");
			Assert.Equal(have + 1, me.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA]);
			// The server's exchange status must show 2 exchanges left for item 1 after this one.
			Assert.Equal(2, ShopServices.ExchangeStatus(program.Server, me)[0].itemsStatus.First(s => s.id == 1).remainingCount);
			TapDialogAndWait("ButtonCenter");
		}

		// The other menu's point event: its id/password dialog, filled in and sent.
		void ClaimTransfer(string id, string password)
		{
			var table = SceneManager.instance.GetNowSceneUI().transform.Find("ScrollFrame/ScrollView/Table");
			// ButtonMenu_06 in the menu table opens the id and password dialog.
			ProgramFixture.Tap(table.Find("ButtonMenu_06").gameObject);
			Assert.True(program.RunUntil(() => ProgramFixture.NewestDialog() is DialogIdPassword && ProgramFixture.DialogReady(ProgramFixture.NewestDialog())), "no id/password dialog");
			var dialog = ProgramFixture.NewestDialog().GetDialogUI().transform;
			// The inputs are set directly on their UIInput values rather than typed.
			dialog.Find("Dialog/id").GetComponent<UIInput>().value = id;
			dialog.Find("Dialog/pass").GetComponent<UIInput>().value = password;
			// Marked after the dialog opened, so only the request sent by the tap below is
			// checked.
			int mark = program.Server.Received.Count;
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonRight"));
			// Waits for a different dialog, ready for input, as the answer; every claim must send
			// the transfer request.
			Assert.True(program.RunUntil(() => !(ProgramFixture.NewestDialog() is DialogIdPassword) && ProgramFixture.NewestDialog() != null && ProgramFixture.DialogReady(ProgramFixture.NewestDialog())), "no answer to the transfer");
			Assert.Contains("get_transfer_event_reward", SentSince(mark));
		}

		// --- friends ---

		GameUser NewUser(string name)
		{
			var user = program.Server.Users.Create(name, 1, "device-" + name);
			return user;
		}

		[Fact]
		public void FriendList_ShowsRequestsAndFriendsSeenLatelyAndApprovesARequestFromTheDeck()
		{
			var me = Me;
			var friends = Friendships.Of(program.Server);
			// The world's asker has sent each new manager a request, which Home's friend button counts.
			var asker = program.Server.World.Asker;
			// The friend button's badge must read "1", the single request from the asker.
			Assert.True(program.StandAtHome());
			Assert.Equal("1", ProgramFixture.SceneUI("RendaLorTop/HomeMenu/MenuHomePanel/IconButtons/ButtonFriend/Button/Badge/Label").GetComponent<UILabel>().text);
			var friend = NewUser("Friend");
			var gone = NewUser("Gone");
			friends.Set(me, friend, FriendStatus.FRIEND);
			friends.Set(me, gone, FriendStatus.FRIEND);
			// Gone's last login is moved back 150 times 86400000 from Now().
			gone.LastLogin = program.Server.Now() - 150L * 86400000L;

			FriendProxy.instance.friendListMode = FriendProxy.FriendListMode.Menu;
			Open<SceneFriend>(SceneManager.SceneName.Friend);
			// Only one friend is counted, which means Gone is left out while Friend is counted.
			Assert.Equal(1, FriendProxy.instance.nowFriendNum);
			var rows = ProgramFixture.Field<System.Collections.IList>(Now<SceneFriend>(), "friendInfoList");
			// The list holds two rows.
			Assert.Equal(2, rows.Count);

			// The request's row opens the asker's deck; approving makes them friends.
			var widgets = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetFriend>().OrderBy(w => w.GetComponent<InfiniteItemBehavior>().itemDataIndex).ToList();
			ProgramFixture.Tap(widgets[0].transform.Find("Panel").gameObject);
			Assert.True(program.RunUntil(() => Idle<SceneFriendDeck>()), "the friend's deck did not open");
			Assert.Equal(asker.ClientId, FriendProxy.instance.selectedId);
			Assert.Equal(FriendProxy.FriendDeckMode.Approve, FriendProxy.instance.friendDeckMode);
			// In approve mode the footer's next button approves the request, confirmed with
			// ButtonCenter.
			ProgramFixture.Tap(FooterButton("nextButton"));
			TapDialogAndWait("ButtonCenter");
			Assert.True(program.RunUntil(() => Idle<SceneFriend>()), "approving did not go back to the list");
			Assert.Equal(FriendStatus.FRIEND, friends.Between(me, asker));
			// Approving brings the friend count from one to two.
			Assert.Equal(2, FriendProxy.instance.nowFriendNum);
		}

		[Fact]
		public void FriendSearch_AnInviteCodeFindsTheUserAndSendsARequestButNotForYourOwnOrAnUnknownCode()
		{
			var me = Me;
			var friends = Friendships.Of(program.Server);
			// The last world manager is the user the search is expected to find.
			var other = program.Server.World.Managers.Last();
			var scene = Open<SceneFriendSearch>(SceneManager.SceneName.FriendSearch);
			// Recommended managers: one row each, none of them you or already tied to you.
			var recommended = FriendProxy.instance.multiPublicUserOutDto.publicUsers;
			Assert.NotEmpty(recommended);
			Assert.Equal(recommended.Count, ProgramFixture.Field<System.Collections.IList>(scene, "friendInfoList").Count);
			// Your own id never appears among the recommended managers.
			Assert.DoesNotContain(me.ClientId, recommended.Select(u => u.user.clientId));

			var code = SceneManager.instance.GetNowSceneUI().GetComponentInChildren<WidgetInvitationCode>();
			// The widget shows your own client id as your code.
			Assert.Equal(me.ClientId, code.transform.Find("frame/myID/InputBox/Label").GetComponent<UILabel>().text);
			int mark = program.Server.Received.Count;

			// Your own code: a warning, nothing sent.
			SubmitCode(code, me.ClientId);
			Assert.Equal(LocalizationProxy.instance.GetKey("FriendSearchDialog.MessageYourID"), DialogText("Message"));
			TapDialogAndWait("ButtonCenter");
			// An unknown code: not found.
			SubmitCode(code, "no-such-user");
			Assert.True(program.RunUntil(() => DialogText("Message") == LocalizationProxy.instance.GetKey("FriendDialog.MessageNotFoundID")), "no not-found dialog");
			TapDialogAndWait("ButtonCenter");
			// Neither the own code nor the unknown one sent a friend request.
			Assert.DoesNotContain("friend_operation", SentSince(mark));

			SubmitCode(code, other.ClientId);
			Assert.True(program.RunUntil(() => Idle<SceneFriendDeck>()), "the searched user's deck did not open");
			Assert.Equal(other.Fox.name, FriendProxy.instance.GetSelectedFriendClubName());
			Assert.Equal(FriendProxy.FriendDeckMode.Request, FriendProxy.instance.friendDeckMode);
			ProgramFixture.Tap(FooterButton("nextButton"));
			TapDialogAndWait("ButtonCenter");
			Assert.True(program.RunUntil(() => Idle<SceneFriendSearch>()), "the request did not go back to the search");
			// The request is recorded in both directions: sent on your side and received on
			// theirs.
			Assert.Equal(FriendStatus.REQUEST_SENT, friends.Between(me, other));
			Assert.Equal(FriendStatus.REQUEST_RECEIVED, friends.Between(other, me));
		}

		void SubmitCode(WidgetInvitationCode code, string id)
		{
			// Sets the input value directly, taps submit, and runs one frame; callers poll
			// afterwards for whatever the submit opens.
			code.transform.Find("frame/friendID/InputBox").GetComponent<UIInput>().value = id;
			ProgramFixture.Tap(code.transform.Find("frame/friendID/BtnSubmit").gameObject);
			program.Frame();
		}
	}
}
