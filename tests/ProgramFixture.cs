using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Torravan;
using UnityEngine;
using Xunit;

namespace NorroLin.Tests
{
	// The program started as stubs/Start starts it (game server stand-in, the setting, Boot, frames),
	// once per test process: tests that use it join the "Program" collection. Reach(scene) runs frames
	// and taps the screens' own buttons along the start path until that scene is open.
	public sealed class ProgramFixture : IDisposable
	{
		public const string Collection = "Program";

		public GameServer.Server Server { get; private set; }

		// Scenes opened so far, in order, each with whether its component was on its GameObject.
		public readonly List<KeyValuePair<SceneManager.SceneName, bool>> Opened = new List<KeyValuePair<SceneManager.SceneName, bool>>();

		readonly Dictionary<SceneManager.SceneName, Func<bool>> drivers = new Dictionary<SceneManager.SceneName, Func<bool>>();

		public ProgramFixture()
		{
			Server = new GameServer.Server();
			Server.Start();
			Environment.SetEnvironmentVariable("UNITYENGINE_HTTP_HOST", Server.Host);
			Environment.SetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "NorroLin-tests-" + Guid.NewGuid().ToString("N")));
			new GameObject("Boot").AddComponent<Boot>();
			drivers[SceneManager.SceneName.LanguageSelect] = () => TapDialog("Dialog/Button/ButtonRight") || TapIfActive(SceneUI("Dialog/Button/ButtonCenter/Button"));
			drivers[SceneManager.SceneName.Title] = () => TapIfActive(SceneUI("ButtonStart"));
			drivers[SceneManager.SceneName.TutorialAgreement] = () =>
			{
				var age = SceneUI("AgeCheck");
				if (age == null || !age.activeInHierarchy) return false;
				age.GetComponent<UIScrollBar>().value = 0.3f;
				return TapIfActive(SceneUI("Agree"));
			};
		}

		// The user the client plays as, on the server.
		public GameServer.GameUser User
		{
			get { return Server.Users.Find(SingletonMono<UserData>.instance.clientId); }
		}

		public SceneManager.SceneName Scene
		{
			get { return SceneManager.instance == null ? SceneManager.SceneName.Invalid : SceneManager.instance.GetNowSceneName(); }
		}

		// One frame. While a request is out it takes 1/30 s, as in the start program (the game's
		// network timeouts count Time.time); otherwise frames run as fast as they can.
		public void Frame()
		{
			Engine.RunFrame();
			Thread.Sleep(Engine.RequestsInFlight > 0 ? 33 : 1);
			var manager = SceneManager.instance;
			if (manager == null || !manager.IsFinishChangeScene() || manager.GetNowSceneGameObject() == null) return;
			var scene = manager.GetNowSceneName();
			if (Opened.Count == 0 || Opened[Opened.Count - 1].Key != scene)
				Opened.Add(new KeyValuePair<SceneManager.SceneName, bool>(scene, manager.GetNowSceneGameObject().GetComponent("Scene" + scene) != null));
		}

		public bool RunUntil(Func<bool> done, int maxFrames = 900)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		public void Frames(int n)
		{
			RunUntil(() => false, n);
		}

		// Runs frames until the scene is open, tapping through the screens before it (a tap at most
		// every second, as a player would).
		public bool Reach(SceneManager.SceneName scene, int maxFrames = 3000)
		{
			int idle = 0;
			return RunUntil(() =>
			{
				if (Scene == scene && SceneManager.instance.IsFinishChangeScene()) return true;
				Func<bool> drive;
				if (++idle > 30 && drivers.TryGetValue(Scene, out drive) && SceneManager.instance.IsFinishChangeScene() && drive()) idle = 0;
				return false;
			}, maxFrames);
		}

		// The open scene finished its change and its fade in: its SceneTop steps reached UpdateScene.
		public bool Idle
		{
			get
			{
				var manager = SceneManager.instance;
				if (manager == null || !manager.IsFinishChangeScene() || manager.GetNowSceneGameObject() == null) return false;
				var scene = manager.GetNowSceneGameObject().GetComponent("Scene" + manager.GetNowSceneName());
				for (var t = scene == null ? null : scene.GetType(); t != null; t = t.BaseType)
					if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SceneTop<>))
						return t.GetField("step", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene).ToString() == "UpdateScene";
				return false;
			}
		}

		// The scene is open and idle, with no request out for 10 frames (answers are handed on over a few frames).
		public bool ReachIdle(SceneManager.SceneName scene, int maxFrames = 3000)
		{
			int quiet = 0;
			return Reach(scene, maxFrames) && RunUntil(() => (quiet = Engine.RequestsInFlight == 0 ? quiet + 1 : 0) > 10 && Scene == scene && Idle, maxFrames);
		}

		// Home, logged in with master data, and the tutorials done as a returning player has them:
		// the start path to Home first (the first Home runs the tutorial), then Home opened again.
		public bool StandAtHome(int maxFrames = 3000)
		{
			if (!Opened.Exists(p => p.Key == SceneManager.SceneName.Home) && !Reach(SceneManager.SceneName.Home, maxFrames)) return false;
			var tutorial = TutorialProxy.instance;
			if (!tutorial.IsTutorialFinished)
			{
				tutorial.CurrentStep = TutorialProxy.TUTORIAL_STEP.FINISH;
				tutorial.IsMatchSubstitutionTutorialFinished = true;
				tutorial.IsMatchLeagueTutorialFinished = true;
				tutorial.IsChallengeTutorialFinished = true;
				User.TutorialStep = (int)TutorialProxy.TUTORIAL_STEP.FINISH;
				SceneManager.instance.ChangeScene(SceneManager.SceneName.Home, true);
			}
			else if (Scene != SceneManager.SceneName.Home) SceneManager.instance.ChangeScene(SceneManager.SceneName.Home, true);
			return ReachIdle(SceneManager.SceneName.Home, maxFrames);
		}

		public static GameObject SceneUI(string path)
		{
			var ui = SceneManager.instance == null ? null : SceneManager.instance.GetNowSceneUI();
			var t = ui == null ? null : ui.transform.Find(path);
			return t == null ? null : t.gameObject;
		}

		// A tap: the click message that the UI camera sends to the object under the finger.
		public static void Tap(GameObject button)
		{
			button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		public static bool TapIfActive(GameObject button)
		{
			if (button == null || !button.activeInHierarchy) return false;
			Tap(button);
			return true;
		}

		// The newest dialog whose object is active.
		public static DialogBase NewestDialog()
		{
			DialogBase dialog = null;
			for (int i = 0; i < NGUIDialogManager.instance.GetDialogCount(); i++)
				if (NGUIDialogManager.instance.GetDialog(i) != null && NGUIDialogManager.instance.GetDialog(i).gameObject.activeInHierarchy) dialog = NGUIDialogManager.instance.GetDialog(i);
			return dialog;
		}

		// The newest dialog open (not closed, with its UI), in the order the dialog manager keeps them.
		public static DialogBase OpenDialog()
		{
			var manager = NGUIDialogManager.instance;
			return Enumerable.Range(0, manager.GetDialogCount()).Select(manager.GetDialog).LastOrDefault(d => d != null && !d.IsClosed() && d.GetDialogUI() != null);
		}

		// The dialog has opened: its steps reached Update (it drops clicks while animating).
		public static bool DialogReady(DialogBase dialog)
		{
			return typeof(DialogBase).GetField("step", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog).ToString() == "Update";
		}

		// Taps a button of the newest open dialog once it has opened.
		public static bool TapDialog(string path)
		{
			var dialog = NewestDialog();
			if (dialog == null || dialog.GetDialogUI() == null) return false;
			if (!DialogReady(dialog)) return false;
			var t = dialog.GetDialogUI().transform.Find(path);
			return t != null && TapIfActive(t.gameObject);
		}

		// A field of the object or of a class it derives from, private ones too.
		public static T Field<T>(object target, string name)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public void Dispose()
		{
			Server.Dispose();
		}
	}

	[CollectionDefinition(ProgramFixture.Collection)]
	public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
