using System;
using System.Collections.Generic;
using System.Linq;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// Title options and the ID/password device transfer, the new user's tutorial, and the client's
	// own master database (Resources/ProtoBufDatabase.bytes).
	[Collection(ProgramFixture.Collection)]
	public class TitleTests
	{
		readonly ProgramFixture program;

		public TitleTests(ProgramFixture program) { this.program = program; }

		static GameObject UI(string path) { return ProgramFixture.SceneUI(path); }

		static string Text(string path) { return UI(path).GetComponent<UILabel>().text; }

		static Transform DialogPart(string path) { return ProgramFixture.OpenDialog().GetDialogUI().transform.Find(path); }

		void Open(SceneManager.SceneName scene)
		{
			SceneManager.instance.ChangeScene(scene, true);
			Assert.True(program.ReachIdle(scene), scene + " did not reach its idle state");
		}

		// Waits for a dialog of type T to open and take taps.
		T WaitDialog<T>() where T : DialogBase
		{
			Assert.True(program.RunUntil(() => ProgramFixture.OpenDialog() is T && ProgramFixture.DialogReady(ProgramFixture.OpenDialog())), typeof(T).Name + " did not open");
			return (T)ProgramFixture.OpenDialog();
		}

		// The player types into the ID/password dialog's boxes and taps OK.
		void EnterIdPassword(string id, string password)
		{
			WaitDialog<DialogIdPassword>();
			if (id != null) DialogPart("Dialog/id").GetComponent<UIInput>().value = id;
			DialogPart("Dialog/pass").GetComponent<UIInput>().value = password;
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonRight"));
		}

		[Fact]
		public void TitleOption_OpensFromTitle_ShowsTheClientIdAndGoesBack()
		{
			Assert.True(program.StandAtHome());
			Open(SceneManager.SceneName.Title);
			ProgramFixture.Tap(UI("ButtonOption"));
			Assert.True(program.ReachIdle(SceneManager.SceneName.TitleOption));
			Assert.Equal(SingletonMono<UserData>.instance.clientId, Text("plate01/PlateB/Header/GameId"));
			ProgramFixture.Tap(UI("ButtonBack"));
			Assert.True(program.ReachIdle(SceneManager.SceneName.Title));
			Assert.True(program.StandAtHome());
		}

		// The password is set from the options (set_password) for the user's own ID; a new device
		// (no client id) restores from the title: a wrong password is refused with the server's
		// message, the right one takes the user over with a new token.
		[Fact]
		public void Password_IssuedForTheUser_AndANewDeviceTakesItOverOnlyWithIt()
		{
			Assert.True(program.StandAtHome());
			var user = program.Server.Users.Find(SingletonMono<UserData>.instance.clientId);
			Open(SceneManager.SceneName.HomeOption);
			ProgramFixture.Tap(UI("List/ScrollView/Table/WidgetOption(Clone)/btnPassword"));
			Assert.Equal(user.ClientId, WaitDialog<DialogIdPassword>().GetID());
			// Under 8 letters the dialog's OK stays off.
			EnterIdPassword(null, "short");
			program.Frames(10);
			Assert.IsType<DialogIdPassword>(ProgramFixture.OpenDialog());
			Assert.Null(user.Password);
			DialogPart("Dialog/pass").GetComponent<UIInput>().value = "kickoff2016";
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonRight"));
			Assert.True(program.RunUntil(() => user.Password == "kickoff2016"));
			WaitDialog<DialogOk>();
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonCenter"));

			string oldToken = user.Token;
			SingletonMono<UserData>.instance.clientId = null;
			Open(SceneManager.SceneName.Title);
			Assert.True(ProgramFixture.TapIfActive(UI("ButtonRestore")));
			EnterIdPassword(user.ClientId, "kickoff2017");
			WaitDialog<DialogOk>();
			Assert.Equal("Input Error", DialogPart("Dialog/Title").GetComponent<UILabel>().text);
			Assert.Equal("the ID or the password is wrong", DialogPart("Dialog/Message").GetComponent<UILabel>().text.Replace("\n", " "));
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonCenter"));
			Assert.Null(SingletonMono<UserData>.instance.clientId);
			Assert.Equal(oldToken, user.Token);

			Assert.True(ProgramFixture.TapIfActive(UI("ButtonRestore")));
			EnterIdPassword(user.ClientId, "kickoff2016");
			WaitDialog<DialogOk>();
			Assert.True(ProgramFixture.TapDialog("Dialog/Button/ButtonCenter"));
			Assert.True(program.RunUntil(() => !UI("ButtonRestore").activeSelf));
			Assert.Equal(user.ClientId, SingletonMono<UserData>.instance.clientId);
			Assert.NotEqual(oldToken, user.Token);
			Assert.Equal(user.Token, SingletonMono<UserData>.instance.token);
			Assert.Null(user.Password);
			Assert.True(program.StandAtHome());
		}

		// One act of a player who follows the tutorial: taps a dialog's OK, taps the screen while the
		// navigator talks (the overlay's own press handler), drags where the finger shows, taps the
		// button under the highlight, and types a name when asked. False while there is nothing to do.
		bool FollowTutorial(List<string> said)
		{
			if (ProgramFixture.TapDialog("Dialog/Button/ButtonRight") || ProgramFixture.TapDialog("Dialog/Button/ButtonCenter")) return true;
			if (!SceneManager.instance.IsFinishChangeScene()) return false;
			if (program.Scene == SceneManager.SceneName.ShopGachaDetail && ProgramFixture.TapIfActive(UI("ContinueBtn"))) return true;
			var overlay = WidgetTutorialOverlay.widgetTutorialOverlay;
			bool shown = overlay != null && overlay.gameObject.activeInHierarchy;
			if (shown && ProgramFixture.Field<UIWidget>(overlay, "navigator").gameObject.activeInHierarchy && ProgramFixture.Field<WidgetTutorialOverlay.NaviOptions>(overlay, "naviOptions").onScreenPressed != null)
			{
				said.Add(ProgramFixture.Field<string>(ProgramFixture.Field<object>(Menu.MenuNavi.instance, "commentObject"), "comment"));
				ProgramFixture.Field<WidgetTutorialOverlay.NaviOptions>(overlay, "naviOptions").onScreenPressed();
				return true;
			}
			if (shown && ProgramFixture.Field<UIWidget>(overlay, "overlay").gameObject.activeInHierarchy)
			{
				if (ProgramFixture.Field<UIWidget>(overlay, "finger").gameObject.activeSelf && TutorialHelper.instance.TutorialDragPlayerItem != null)
				{
					// NGUI's drag messages, the finger's card dropped on the deck's player of its position.
					var card = TutorialHelper.instance.TutorialDragPlayerItem.gameObject;
					card.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					card.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
					card.SendMessage("OnDrag", new Vector2(10, 0), SendMessageOptions.DontRequireReceiver);
					UICamera.hoveredObject = TutorialHelper.instance.TutorialDropPlayerItem.gameObject;
					card.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
					UICamera.hoveredObject = null;
					card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					return true;
				}
				// The button at the highlight: the highlighted widget's own, or the nearest one around it.
				var area = ProgramFixture.Field<UIWidget>(TutorialHelper.instance, "highlightArea");
				for (var t = area == null ? null : area.transform; t != null; t = t.parent)
				{
					var buttons = t.GetComponentsInChildren<SimpleButtonBase>();
					if (buttons.Length > 0) return ProgramFixture.TapIfActive(buttons[0].gameObject);
				}
			}
			var input = UI("Window/Input");
			if (program.Scene == SceneManager.SceneName.TutorialInputName && program.Idle && input.activeInHierarchy && input.GetComponent<UIInput>().value == "")
			{
				input.GetComponent<UIInput>().value = "Tester";
				return ProgramFixture.TapIfActive(UI("Window/Tutorial/Ok"));
			}
			return false;
		}

		// The new user's tutorial (login and new user), from the agreement of a fresh install to its
		// end at Home: the navigator says the lines of the server's master data, step by step.
		[Fact]
		public void Tutorial_NewUserFollowsItsStepsToTheEnd()
		{
			if (!program.Opened.Exists(p => p.Key == SceneManager.SceneName.Title)) Assert.True(program.Reach(SceneManager.SceneName.Title));
			SingletonMono<UserData>.instance.clientId = null;
			TutorialProxy.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.TUTORIAL_AGREEMENT;
			Open(SceneManager.SceneName.Title);
			try
			{
				Assert.True(program.Reach(SceneManager.SceneName.Home));
				var user = program.Server.Users.Find(SingletonMono<UserData>.instance.clientId);
				var said = new List<string>();
				int wait = 0;
				Assert.True(program.RunUntil(() =>
				{
					if (++wait > 10 && FollowTutorial(said)) wait = 0;
					return TutorialProxy.instance.IsTutorialFinished && program.Scene == SceneManager.SceneName.Home && program.Idle;
				}, 9000), "the tutorial stopped at " + TutorialProxy.instance.CurrentStep + " in " + program.Scene);

				var navigators = program.Server.Master.Database.ConfigNavigators;
				var lines = navigators.configNavigatorDetail.Where(d => d.screen == FOX3api.ConfigScreenType.TUTORIAL_BUTTON && navigators.configNaviCondition.Single(c => c.id == int.Parse(d.conditionIdCsv)).name.StartsWith("TUTORIAL_STEP.")).Select(d => d.comment);
				Assert.Equal(lines, said.Distinct());
				Assert.Equal((int)TutorialProxy.TUTORIAL_STEP.FINISH, user.TutorialStep);
				Assert.Equal("Tester", user.Fox.name);
				var deck = user.Fox.players.decks[user.Fox.players.currentTeamDeckId];
				Assert.Contains(deck.playersInvIdToPositions.Keys, inv => user.Fox.players.playersByInventoryId[inv].id == TutorialProxy.instance.TutorialGachaPlayerId);
			}
			finally
			{
				// The tutorials of later play done, as a returning player has them.
				TutorialProxy.instance.IsMatchSubstitutionTutorialFinished = true;
				TutorialProxy.instance.IsMatchLeagueTutorialFinished = true;
				TutorialProxy.instance.IsChallengeTutorialFinished = true;
			}
		}

		// The client's own master database (Resources/ProtoBufDatabase.bytes, read by MasterData): a
		// scout drawn on the free gacha screen, the stage's camera and ambient light while it plays are
		// those of the draw's lighting (a points gacha: sunny) in Gacha3DDataSet.
		[Fact]
		public void MasterDatabase_LightsTheStageOfAGachaDraw()
		{
			Assert.True(program.StandAtHome());
			// The scout gacha's plate (paid in scout points, which a new user has) on the free gacha screen.
			Open(SceneManager.SceneName.ShopGachaFree);
			// A plate takes taps once it has found its screen (its first Update).
			var plate = SceneManager.instance.GetNowSceneUI().GetComponentsInChildren<WidgetGachaFreePlate>().First(p => p.gameObject.activeInHierarchy).buttonPlateObj;
			Assert.True(program.RunUntil(() => { ProgramFixture.Tap(plate); return ProgramFixture.OpenDialog() != null; }));
			Assert.True(program.RunUntil(() => ProgramFixture.TapDialog("Dialog/Button/ButtonRight")));
			Assert.True(program.ReachIdle(SceneManager.SceneName.ShopGachaDetail));
			Assert.True(program.RunUntil(() => UI("ContinueBtn").activeSelf), "the stage did not play");
			var lighting = MasterData.GetDatabase().Gacha3DDataSet.LightingDataList[(int)Gacha3DLightingType.SUNNY];
			var stage = ProgramFixture.Field<GameObject>(SceneManager.instance.GetNowSceneGameObject().GetComponent("SceneShopGachaDetail"), "gacha");
			Assert.Equal((Color)lighting.BackgroundColor, stage.transform.Find("Gacha3D_camera/MainCamera").GetComponent<Camera>().backgroundColor);
			Assert.Equal((Color)lighting.RenderSettings.AmbientSkyColor, RenderSettings.ambientSkyColor);
			Assert.True(program.StandAtHome());
		}
	}
}
