/*
 * These tests drive the running program through the shared ProgramFixture. Each test stands at
 * Home or opens a scene through SceneManager, taps objects found by their scene path, and runs
 * frames until a condition holds. It then checks labels against the server's data and the user's
 * state. Server-side state such as the clock, presents, stamina or experience is set directly on
 * program.Server and program.User before the UI is driven. Tests that change state the next test
 * would see (home page, music volume, graphics quality) set it back in finally blocks.
 */
using System.Linq;
using FOX3api;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// Home and its screens: home and navigator, login bonus, present box, information and
	// web view, other menu, options and sound, serial code, achievements, with their texts from the
	// server's localized strings.
	[Collection(ProgramFixture.Collection)]
	public class HomeTests
	{
		/// <summary>
		/// Milliseconds in one day, 24 × 60 × 60 × 1000 = 86400000; used to move the server clock
		/// and present timestamps by whole days.
		/// </summary>
		const long Day = 86400000L;

		/// <summary>
		/// xUnit passes the collection's fixture to the constructor, so every test in the
		/// collection runs against the same program and server, and each sees what the one before
		/// it left.
		/// </summary>
		readonly ProgramFixture program;

		public HomeTests(ProgramFixture program) { this.program = program; }

		/// <summary>
		/// Home event data of the server, read both to set up cases and to build expected texts.
		/// </summary>
		GameServer.HomeEvents Events { get { return program.Server.Events.Home; } }

		static GameObject UI(string path) { return ProgramFixture.SceneUI(path); }

		/// <summary>
		/// The object at the path must carry a UILabel.
		/// </summary>
		static string Text(string path) { return UI(path).GetComponent<UILabel>().text; }

		static string DialogText(string part)
		{
			// Line breaks become spaces so one-line expected strings can match wrapped dialog
			// text; for example "A\nB" is compared as "A B".
			return ProgramFixture.OpenDialog().GetDialogUI().transform.Find("Dialog/" + part).GetComponent<UILabel>().text.Replace("\n", " ");
		}

		// The entry of the other menu's table whose button label reads text.
		static GameObject Entry(string table, string text)
		{
			// Enumerating a Transform yields its direct children only; children without a UILabel
			// are skipped, and the result is null when no label matches.
			return UI(table).transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text == text);
		}

		// The player types into an input box (the input's onChange runs; its label shows the text).
		static void Type(string inputBox, string text)
		{
			UI(inputBox).GetComponent<UIInput>().value = text;
		}

		// The footer's own buttons (the scene's WidgetCommonFooter).
		static GameObject FooterNext() { return UI("WidgetCommonFooter").GetComponent<WidgetCommonFooter>().NextButton; }

		static GameObject FooterBack() { return UI("WidgetCommonFooter").GetComponent<WidgetCommonFooter>().BackButton; }

		// Taps a button and runs frames until the scene it leads to reached its idle state.
		void TapTo(string path, SceneManager.SceneName scene)
		{
			// RunUntil's result is asserted so that a scene that never arrives fails with the
			// scene's name, instead of failing later on a missing object.
			ProgramFixture.Tap(UI(path));
			Assert.True(program.RunUntil(() => program.Scene == scene && program.Idle), "did not reach " + scene);
		}

		void Open(SceneManager.SceneName scene)
		{
			// Requires Home first, so every scene opened this way starts from the same place; the
			// scene is changed directly rather than through a button.
			Assert.True(program.StandAtHome());
			SceneManager.instance.ChangeScene(scene, true);
			Assert.True(program.RunUntil(() => program.Scene == scene && program.Idle), "did not reach " + scene);
		}

		// The first start of a new day: Title, login, then Home.
		void StartNextDay()
		{
			Assert.True(program.StandAtHome());
			// The clock moves forward before the restart, so the login on the way back counts as
			// the first one of a new day.
			program.Server.TimeOffsetMs += Day;
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Title, true);
			// Waiting for Title first makes sure the change has happened before ReachIdle looks
			// for Home, the scene it started from.
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.Title));
			Assert.True(program.ReachIdle(SceneManager.SceneName.Home));
		}

		[Fact]
		public void Home_NewDayLoginShowsTheDaysBonusThenTheNavigator()
		{
			StartNextDay();
			// Read after the new day's login, so its last entry is the day just granted.
			var claimed = Events.State(program.User).BonusDaysClaimed;
			Assert.Equal(Events.LoginCampaign.titleText, Text("LoginBonusDialog(Clone)/Repeat/Header/textLayer"));
			// "{0:00}" pads to two digits (Icon01 … Icon30); one slot should be active per
			// schedule entry.
			var days = Enumerable.Range(1, 30).Count(i => UI(string.Format("LoginBonusDialog(Clone)/Repeat/Icons/Icon{0:00}", i)).activeSelf);
			Assert.Equal(Events.LoginSchedule.Count, days);
			// The day's bonus arrives as a present whose text names the day just claimed.
			Assert.Contains(program.User.Presents, p => p.text == "Day " + claimed.Last() + " of the login bonus");
			Assert.Equal(program.User.Presents.Count.ToString(), Text("RendaLorTop/HomeMenu/MenuHomePanel/IconButtons/ButtonPresent/Button/Badge/Label"));

			// Its button closes it (no campaign is left) and the home's navigator speaks again.
			ProgramFixture.Tap(UI("LoginBonusDialog(Clone)/Button"));
			// The dialog needs a few frames to be destroyed before it is searched for.
			program.Frames(10);
			Assert.Empty(Object.FindObjectsOfType<LoginBonusDialog>());
			var navi = UI("RendaLorTop/MenuNavi(Clone)");
			Assert.True(navi.activeSelf);
			// Possible navigator lines for the HOME screen from master data; Contains allows the
			// label to hold more than a single comment.
			var comments = ServerMasterData.GetDatabase().ConfigNavigators.configNavigatorDetail.Where(n => n.screen == ConfigScreenType.HOME).Select(n => n.comment);
			var said = navi.transform.Find("transPanel/Comments/Comment_0/Panel/Label").GetComponent<UILabel>().text.Replace("\n", " ");
			Assert.Contains(comments, c => said.Contains(c));
		}

		// A plate of the home's swipe footer turns the home to its page, and back.
		[Fact]
		public void Home_FooterPlateTurnsToItsPage()
		{
			Assert.True(program.StandAtHome());
			const string footer = "RendaLorTop/WidgetHomeFooter/";
			try
			{
				// Footer plates are named "Menu:" followed by the page's integer value.
				ProgramFixture.Tap(UI(footer + "SwipeFooter(Clone)/Menu:" + (int)RendaLor.Page.Team + "/PlateTop"));
				Assert.True(program.RunUntil(() => SceneHome.nowPage == RendaLor.Page.Team, 120));
				Assert.True(UI("RendaLorTop/TeamMenu").activeSelf);
				Assert.False(UI("RendaLorTop/HomeMenu").activeSelf);
				Assert.Equal("Team", Text(footer + "headerLabel"));
			}
			finally
			{
				// Turning back in finally leaves later tests on the home page even when an
				// assertion above fails.
				ProgramFixture.Tap(UI(footer + "SwipeFooter(Clone)/Menu:" + (int)RendaLor.Page.Home + "/PlateTop"));
				// Not asserted here, so a failure in finally cannot replace the exception from the
				// try block.
				program.RunUntil(() => SceneHome.nowPage == RendaLor.Page.Home, 120);
			}
			Assert.True(UI("RendaLorTop/HomeMenu").activeSelf);
			Assert.Equal("Home", Text(footer + "headerLabel"));
		}

		// The footer's Players plate shows the player page's buttons with their texts; its player
		// list button fills the list with the squad and opens it.
		[Fact]
		public void Home_PlayersPageShowsItsButtonsAndOpensThePlayerList()
		{
			Assert.True(program.StandAtHome());
			const string panel = "RendaLorTop/PlayerMenu/MenuPlayerPanel/";
			try
			{
				ProgramFixture.Tap(UI("RendaLorTop/WidgetHomeFooter/SwipeFooter(Clone)/Menu:" + (int)RendaLor.Page.Player + "/PlateTop"));
				Assert.True(program.RunUntil(() => SceneHome.nowPage == RendaLor.Page.Player, 120));
				Assert.True(UI("RendaLorTop/PlayerMenu").activeSelf);
				// The five buttons ButtonPanel01 to ButtonPanel05 are expected in this order.
				Assert.Equal(new[] { "Train Players", "Evolve Players", "Limit Break", "Trade", "Player List" }, Enumerable.Range(1, 5).Select(i => Text(panel + "ButtonPanel0" + i + "/Label")));
				// Emptied first, so the count checked below comes from opening the list and not
				// from an earlier test.
				PlayerListWindow.SetPlayersOnList(new Player[0]);
				TapTo(panel + "ButtonPanel05", SceneManager.SceneName.PlayerList);
				Assert.Equal(PlayerProxy.instance.GetLocalPlayers(true).Length, PlayerListWindow.GetPlayersInsideList().Length);
			}
			finally
			{
				// Set directly, without a tap, so the next Home shows its home page.
				SceneHome.nowPage = RendaLor.Page.Home;
			}
		}

		// A match left unfinished (the app closed during it): the next Home offers to resume it, which
		// ends it on the server and shows its result. The match is started with a recovery item for
		// want of stamina, and its experience raises the level.
		[Fact]
		public void Home_OffersToResumeAMatchLeftUnfinishedAndShowsItsResult()
		{
			Assert.True(program.StandAtHome());
			var stamina = program.User.Fox.status.stamina;
			// Zero stamina with a restore time of now leaves nothing regenerated, so starting the
			// match must spend a recovery item.
			stamina.currentValue = 0;
			stamina.lastRestoreTime = program.Server.Now();
			int items = program.User.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA];
			// Chosen before MatchTop opens, so the screen offers the quest league.
			MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
			SceneManager.instance.ChangeScene(SceneManager.SceneName.MatchTop, true);
			// Also waits for no requests in flight, so goBtn is tapped only after the screen's
			// data has arrived.
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.MatchTop && program.Idle && Engine.RequestsInFlight == 0));
			ProgramFixture.Tap(Object.FindObjectsOfType<RendaLor.MatchLeague>().Single().goBtn);
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.MatchSetting && program.Idle && Engine.RequestsInFlight == 0));
			ProgramFixture.Tap(Object.FindObjectsOfType<RendaLor.MatchQuestLeagueSetting>().Single().widgetTeamDeck.widgetCommonFooter.NextButton);
			// The two dialogs that follow are answered with their right and then their centre
			// button; the item count checked below shows they lead to spending one recovery item.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.NorroLin && program.Idle, 1500));
			// The server now records a quest match in progress for the user.
			Assert.Equal(MatchType.QUEST, GameServer.MatchPlay.InProgress(program.User));
			Assert.Equal(items - 1, program.User.Fox.items.recoveryItems[ConfigRecoveryType.STAMINA]);
			var levels = program.Server.Master.Database.ConfigUser.configLevelInformation;
			int level = program.User.Fox.level;
			// levels is zero-based, so level 5 reads levels[4]; experience one short of
			// xpToLevelUp makes any gain raise the level.
			program.User.Fox.experience = levels[level - 1].xpToLevelUp - 1;

			// The app is closed during the match and started again.
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Title, true);
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.Title));
			Assert.True(program.ReachIdle(SceneManager.SceneName.Home));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("Match Interrupted", DialogText("Title"));
			// Marks where new requests begin, so Skip(sent) looks only at those made by resuming.
			int sent = program.Server.Received.Count;
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.MatchResult && program.Idle, 1500));
			Assert.Contains("end_official_match", program.Server.Received.Skip(sent));
			Assert.Equal(MatchType.NONE, GameServer.MatchPlay.InProgress(program.User));

			// One short of the next level: the gauge fills, the level-up dialog's OK, and the new level's gauge holds the rest.
			var result = SceneManager.instance.GetNowSceneGameObject().GetComponent<SceneMatchResult>();
			// Each frame taps a dialog's centre button if there is one (the level-up dialog),
			// until the private m_Step field reads Finish; TapDialog's result is ignored because
			// most frames have no dialog.
			Assert.True(program.RunUntil(() =>
			{
				ProgramFixture.TapDialog("Dialog/Button/ButtonCenter");
				return ProgramFixture.Field<object>(result, "m_Step").ToString() == "Finish";
			}, 600));
			var exp = Object.FindObjectsOfType<MatchResult.UserExp>().Single();
			Assert.Equal(level + 1, program.User.Fox.level);
			// One point of the gain fills the old level, so the new level shows the rest; an
			// acquired "30" should show a current "29".
			Assert.Equal((int.Parse(ProgramFixture.Field<UILabel>(exp, "m_AcquirementExp").text) - 1).ToString(), ProgramFixture.Field<UILabel>(exp, "m_CurrentExp").text);
		}

		[Fact]
		public void PresentBox_OpensFromHomeListsThePresentsAndReceivesThemAll()
		{
			Assert.True(program.StandAtHome());
			// Ensures the box holds at least one present.
			program.User.AddPresent(2, 1, "Test gift", "A present of the test");
			TapTo("RendaLorTop/HomeMenu/MenuHomePanel/IconButtons/ButtonPresent", SceneManager.SceneName.PresentBox);
			int count = program.User.Presents.Count;
			// The title shows the count only once the box's data has loaded.
			Assert.True(program.RunUntil(() => Text("Title/TEXT01") == "Presents: " + count));
			// Counts the children named Item…, so every present must be rendered as a row.
			Assert.Equal(count, UI("List/Panel/WidgetCommonScrollView/InfiniteScroller").transform.Cast<Transform>().Count(t => t.name.StartsWith("Item")));
			Assert.False(UI("List/Panel/WidgetCommonScrollView/InfiniteScroller/Item0/Boosted").activeSelf);

			int tickets = program.User.Fox.items.gachaTicketItems.Values.Sum();
			ProgramFixture.Tap(FooterNext());
			// Receiving empties the list, which shows its None object, and opens a dialog that
			// reports the count.
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null && UI("List/None").activeSelf));
			Assert.Equal("You received " + count + " presents.", DialogText("Message"));
			Assert.Empty(program.User.Presents);
			// Receiving the presents must not lower the user's total of gacha tickets.
			Assert.True(program.User.Fox.items.gachaTicketItems.Values.Sum() >= tickets);
		}

		// The box lists what ran out first; the rest comes newest first, even a month apart.
		[Fact]
		public void PresentBox_ShowsExpiredPresentsFirstThenTheRestNewestFirst()
		{
			Assert.True(program.StandAtHome());
			long now = program.Server.Now();
			// Forty days old, more than a month before the newest.
			program.User.AddPresent(1, 1, "Old gift", "Received long ago").timestamp = now - 40 * Day;
			// The fifth argument is an expiration time one millisecond in the past, so this
			// present has already run out.
			program.User.AddPresent(1, 1, "Run out", "Expired", now - 1);
			// One second ahead of now, so it is the newest.
			program.User.AddPresent(1, 1, "New gift", "Just received").timestamp = now + 1000;
			SceneManager.instance.ChangeScene(SceneManager.SceneName.PresentBox, true);
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.PresentBox && ProgramFixture.OpenDialog() != null));
			Assert.Equal("Some presents have expired.", DialogText("Message"));
			Assert.Equal("Run out", Text("List/Panel/WidgetCommonScrollView/InfiniteScroller/Item0/Title"));

			ProgramFixture.Tap(FooterNext());
			// Counts only presents without an expiration time, the ones the title should list once
			// the expired present is gone.
			int count = program.User.Presents.Count(p => p.expirationTime == 0);
			Assert.True(program.RunUntil(() => Text("Title/TEXT01") == "Presents: " + count));
			Assert.Equal("New gift", Text("List/Panel/WidgetCommonScrollView/InfiniteScroller/Item0/Title"));
			// count - 1 is the last row's index; the oldest present is expected there.
			Assert.Equal("Old gift", Text("List/Panel/WidgetCommonScrollView/InfiniteScroller/Item" + (count - 1) + "/Title"));
		}

		[Fact]
		public void Information_PagesListTheirItemsAndOpenThemInAWebViewOrADialog()
		{
			Open(SceneManager.SceneName.Information);
			var ctrl = SceneManager.instance.GetNowSceneUI().GetComponent<InformationCtrl>();
			// One carousel page per entry of the page data.
			Assert.Equal(ctrl.pageDataTbl.Length, ctrl.carouselCtrl.pages.Count);
			for (int i = 0; i < ctrl.pageDataTbl.Length; i++)
			{
				var table = ctrl.carouselCtrl.pages[i].transform.Find("List/ScrollView/Table");
				// Each page's table should have one row per widget, with the first row titled from
				// its first widget.
				Assert.Equal(ctrl.pageDataTbl[i].widgetList.Count, table.childCount);
				Assert.Equal(ctrl.pageDataTbl[i].widgetList[0].title, table.GetChild(0).Find("Title").GetComponent<UILabel>().text);
			}
			var top = ctrl.carouselCtrl.pages[0].transform.Find("List/ScrollView/Table");

			// An HTML item opens its page in a web view; a text item shows its text.
			ProgramFixture.Tap(top.Find("000type1").gameObject);
			Assert.True(program.RunUntil(() => Object.FindObjectsOfType<UniWebView>().Length > 0));
			// The newest web view should load the first item's content as its URL.
			Assert.Equal(ctrl.pageDataTbl[0].widgetList[0].content, Object.FindObjectsOfType<UniWebView>().LastOrDefault().url);
			ProgramFixture.Tap(top.Find("002type2").gameObject);
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() is NormalDialog));
			// Newlines in the content are replaced in the same way DialogText replaces them.
			Assert.Equal(ctrl.pageDataTbl[0].widgetList[2].content.Replace("\n", " "), DialogText("Message"));

			ProgramFixture.Tap(FooterBack());
			// Back returns to Home, where Open came from.
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.Home && program.Idle));
		}

		[Fact]
		public void OtherMenu_OpensFromHomeWithItsItemsAndItsNewsShowsTheServersNewsPage()
		{
			Assert.True(program.StandAtHome());
			TapTo("RendaLorTop/HomeMenu/MenuHomePanel/IconButtons/ButtonMenu", SceneManager.SceneName.HomeOtherMenu);
			const string table = "ScrollFrame/ScrollView/Table";
			// Every child of the table must carry a UILabel; Assert.Equal then also checks the
			// order of the menu items.
			var labels = UI(table).transform.Cast<Transform>().Select(t => t.GetComponent<UILabel>().text).ToArray();
			Assert.Equal(new[] { "News", "Achievements", "Items", "Invitation / Serial Code", "Community", "Contact Us", "Point Transfer", "Options", "Help" }, labels);

			ProgramFixture.Tap(Entry(table, "News"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() is InfoWebViewDialog && Object.FindObjectsOfType<UniWebView>().LastOrDefault() != null));
			Assert.Equal("News", DialogText("Title"));
			Assert.Equal(HomeProxy.instance.LoginOutDto.newsUrl, Object.FindObjectsOfType<UniWebView>().LastOrDefault().url);
			// The news page is served from the test server's base URL.
			Assert.StartsWith(program.Server.BaseUrl, HomeProxy.instance.LoginOutDto.newsUrl);

			// Its button closes the dialog and the web view with it.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			// Both the web view window and the dialog must be gone.
			Assert.True(program.RunUntil(() => WebView.WebViewWindow.instance == null && ProgramFixture.OpenDialog() == null));
		}

		[Fact]
		public void News_TheInformationLinkOfHomesNewsPageOpensTheInformationScreen()
		{
			Assert.True(program.StandAtHome());
			// Home opens its news dialog once a start (HomeProxy begins with the flag clear): Home as a new start opens it.
			HomeProxy.instance.bInformationWebView = false;
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Home, true);
			// Waits until the page has finished loading, so the link below acts on a loaded page.
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.Home && program.Idle && ProgramFixture.OpenDialog() is InfoWebViewDialog
				&& WebView.WebViewWindow.instance != null && !WebView.WebViewWindow.instance.IsLoading()));
			Assert.Equal(HomeProxy.instance.LoginOutDto.newsUrl, Object.FindObjectsOfType<UniWebView>().LastOrDefault().url);

			// FollowLink is expected to return true, meaning the link was handled; the uniwebview
			// scheme carries a scene change.
			Assert.True(Object.FindObjectsOfType<UniWebView>().LastOrDefault().FollowLink("uniwebview://scenechange?scene=Information"));
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.Information && program.Idle));
			// Leaving for Information also closes the web view window.
			Assert.Null(WebView.WebViewWindow.instance);
		}

		[Fact]
		public void Achievements_ClaimingAReachedStageGivesItsRewardAndShowsTheNextStage()
		{
			Open(SceneManager.SceneName.HomeOtherMenu);
			// The LOGIN_DAYS achievement is expected on the first row after the header.
			var ev = Events.Achievements.First(a => a.type == "LOGIN_DAYS");
			// The badge on the menu's Achievements entry shows the user's count of unclaimed
			// achievements.
			Assert.Equal(program.User.Fox.status.unclaimedAchCount.ToString(), Text("ScrollFrame/ScrollView/Table/" + Entry("ScrollFrame/ScrollView/Table", "Achievements").name + "/Badge/Label"));
			TapTo("ScrollFrame/ScrollView/Table/" + Entry("ScrollFrame/ScrollView/Table", "Achievements").name, SceneManager.SceneName.Achievement);

			// One header per limit type, the one-time achievements first.
			const string row = "List/ScrollView/Table/achivement01/";
			Assert.Equal("One Time", Text("List/ScrollView/Table/achivement00/Header/Sprite/Label"));
			Assert.Equal(ev.titleText, Text(row + "lblName"));
			// Before claiming, the row shows stage 1 of the stage count, with the collect marker
			// on.
			Assert.Equal("1/" + ev.stages.Count, Text(row + "lblLevel"));
			Assert.True(UI(row + "goCollect").activeSelf);

			// Its first stage gives 100 coins, which the header shows.
			long coins = program.User.Fox.bank.googleBalance;
			ProgramFixture.Tap(UI(row + "goPanel"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("Reward Collected", DialogText("Title"));
			// The claim is recorded on the user as stage 1.
			Assert.Equal(1, program.User.Fox.achievements.achievementMap[ev.id].lastClaimedStage);
			Assert.Equal(coins + 100, program.User.Fox.bank.googleBalance);

			// The dialog's button opens the list again, at the next stage.
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			// The list reopens with stage 2 shown once the server's answer has arrived.
			Assert.True(program.RunUntil(() => program.Idle && Text(row + "lblLevel") == "2/" + ev.stages.Count));
			Assert.Equal(ev.stages[2].description, Text(row + "lblDescription"));
			Assert.Equal(program.User.Fox.points.training.ToString(), Text("MenuHeader(Clone)/pointLabel"));
			// "{0:#,0}" adds group separators, so with an English culture 12345 is shown as
			// "12,345".
			Assert.Equal(string.Format("{0:#,0}", coins + 100), Text("MenuHeader(Clone)/coinLabel"));
			// The next stage has not been reached, so there is nothing to collect.
			Assert.False(UI(row + "goCollect").activeSelf);
		}

		// A banner image that the server doesn't have is passed over, and the download still ends (the
		// home and shop menus wait for that end).
		[Fact]
		public void Banners_AnImageMissingOnTheServerStillEndsTheDownload()
		{
			Assert.True(program.StandAtHome());
			bool ended = false;
			// A random GUID in "N" format (32 hex digits without hyphens) names an image the
			// server cannot have.
			ImagePool.instance.PrepareDownload(new[] { program.Server.BaseUrl + "missing/" + System.Guid.NewGuid().ToString("N") + ".png" });
			ImagePool.instance.StartDownload(() => ended = true);
			// The callback sets ended, which RunUntil polls for at most 300 of its steps.
			Assert.True(program.RunUntil(() => ended, 300));
		}

		// The options screen's music switch silences the music the home plays (ConfigSound: Home).
		[Fact]
		public void Options_MusicSwitchSilencesTheHomeMusicAndGraphicsSwitchSelects()
		{
			Assert.True(program.StandAtHome());
			// The Home screen's music from the sound config, cast below to a BGM label to ask
			// whether it is playing.
			var music = ServerMasterData.GetDatabase().ConfigSound.configScreenToBGM.First(s => s.screenName == "Home").id;
			Assert.True(SoundManager.instance.IsBgmPlaying((SoundLabel.BGMLabel)music));
			Open(SceneManager.SceneName.HomeOption);
			const string widget = "List/ScrollView/Table/WidgetOption(Clone)/";
			// Saved so the finally block can put the previous graphics quality back.
			var quality = GameOptions.GraphicsQuality;
			try
			{
				ProgramFixture.Tap(UI(widget + "btnBGM"));
				Assert.Equal(0f, GameOptions.BGMVolume);
				// The switch must change what is already playing: every BGM source, not only the
				// stored option.
				Assert.All(SoundManager.instance.GetBgmAudioSource(), a => Assert.Equal(0f, a.volume));
				Assert.True(UI(widget + "btnBGM/Off").activeSelf);

				ProgramFixture.Tap(UI(widget + "btnGraphicsLow"));
				Assert.Equal(GameOptions.GraphicsQualityOptions.LOW, GameOptions.GraphicsQuality);
				// The selected quality's button is disabled and the other one enabled.
				Assert.False(UI(widget + "btnGraphicsLow").GetComponent<SimpleSpriteButton>().IsEnable());
				Assert.True(UI(widget + "btnGraphicsHigh").GetComponent<SimpleSpriteButton>().IsEnable());
			}
			finally
			{
				// Both the stored option and the playing sources are set back, so the following
				// tests start with music at full volume.
				GameOptions.BGMVolume = 1f;
				SoundManager.instance.ChangeVolumeBgm(1f);
				GameOptions.GraphicsQuality = quality;
			}
			// Back leads to the other menu, not to Home, where Open came from.
			ProgramFixture.Tap(FooterBack());
			Assert.True(program.RunUntil(() => program.Scene == SceneManager.SceneName.HomeOtherMenu && program.Idle));
		}

		[Fact]
		public void SerialCode_AnIssuedCodeAndAnInvitationSendTheirRewardsToThePresentBox()
		{
			Open(SceneManager.SceneName.HomeSerialCode);
			const string serial = "ScrollFrame/ScrollView/Table/WidgetSerialCode(Clone)/frame/friendID/";
			Assert.Equal(Events.SerialCodes[0].titleText, Text("ScrollFrame/ScrollView/Table/WidgetSerialCode(Clone)/base/textLayer"));
			// The first code the server's world has issued.
			Type(serial + "InputBox", program.Server.World.SerialCodes[0]);
			ProgramFixture.Tap(UI(serial + "BtnSubmit"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("Serial Code Accepted", DialogText("Title"));
			// The reward arrives as a present titled after the first serial code event.
			Assert.Contains(program.User.Presents, p => p.title == Events.SerialCodes[0].presentTitle);
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() == null));

			// An invitation: the inviter's ID; both get a present and the screen goes back.
			var inviter = program.Server.World.Managers[1];
			const string invite = "ScrollFrame/ScrollView/Table/WidgetInvitationCode(Clone)/frame/";
			// The invitation widget shows the user's own client ID.
			Assert.Equal(program.User.ClientId, Text(invite + "myID/InputBox/Label"));
			Type(invite + "friendID/InputBox", inviter.ClientId);
			ProgramFixture.Tap(UI(invite + "friendID/BtnSubmit"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("Invitation Accepted", DialogText("Title"));
			// The inviter receives exactly one Invitation present.
			Assert.Single(inviter.Presents, p => p.title == "Invitation");
			// Read before the dialog closes, so the wait knows which scene going back leads to.
			var back = SceneManager.instance.GetPrevSceneName();
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.True(program.RunUntil(() => program.Scene == back && program.Idle));
		}

		// A wrong code gets the server's error dialog; one's own ID is refused before any request.
		[Fact]
		public void SerialCode_WrongCodeAndOwnIdAreRefused()
		{
			Open(SceneManager.SceneName.HomeSerialCode);
			// Counted before both attempts; neither may add a present.
			int presents = program.User.Presents.Count;
			const string serial = "ScrollFrame/ScrollView/Table/WidgetSerialCode(Clone)/frame/friendID/";
			// A code the server has not issued.
			Type(serial + "InputBox", "NOSUCHCODE12");
			ProgramFixture.Tap(UI(serial + "BtnSubmit"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("Input Error", DialogText("Title"));
			Assert.Equal("This serial code is not valid.", DialogText("Message"));
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() == null));

			// Marks the request count; no request may follow, since one's own ID is refused on the
			// client.
			int sent = program.Server.Received.Count;
			const string invite = "ScrollFrame/ScrollView/Table/WidgetInvitationCode(Clone)/frame/";
			Type(invite + "friendID/InputBox", program.User.ClientId);
			ProgramFixture.Tap(UI(invite + "friendID/BtnSubmit"));
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() != null));
			Assert.Equal("This is your own ID. Enter the ID of another manager.", DialogText("Message"));
			Assert.Equal(sent, program.Server.Received.Count);
			Assert.Equal(presents, program.User.Presents.Count);
			// Both refusals leave the player on the serial code screen.
			Assert.Equal(SceneManager.SceneName.HomeSerialCode, program.Scene);
		}
	}
}
