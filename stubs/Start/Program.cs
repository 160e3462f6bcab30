// Stand-in for the Unity player: does the engine's part of the start and no more (server stand-in, Boot, frames),
// and takes the player's touch as typed lines from standard input, read between frames (see the README's Start).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Torravan;
using UnityEngine;

static class Program
{
	static int limit, frame;
	static string scene;
	static bool closed;

	static int Main(string[] args)
	{
		limit = args.Length > 0 ? int.Parse(args[0]) : -1;
		// a server already running (UNITYENGINE_HTTP_HOST set) is played against; otherwise one is started
		GameServer.Server server = null;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITYENGINE_HTTP_HOST")))
		{
			server = new GameServer.Server();
			server.Start();
			Environment.SetEnvironmentVariable("UNITYENGINE_HTTP_HOST", server.Host);
			Console.WriteLine("[Start] game server stand-in on " + server.Host);
		}
		else Console.WriteLine("[Start] game server at " + Environment.GetEnvironmentVariable("UNITYENGINE_HTTP_HOST"));
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH")))
			Environment.SetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "NorroLin-" + Guid.NewGuid().ToString("N")));
		Console.WriteLine("[Start] persistent data: " + Application.persistentDataPath);
		var lines = new ConcurrentQueue<string>();
		new Thread(() => { string l; while ((l = Console.In.ReadLine()) != null) lines.Enqueue(l); }) { IsBackground = true }.Start();
		// Ctrl+C closes the app: the frames stop and PlayerPrefs are written, as Unity's player writes them on quit
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; closed = true; };
		new GameObject("Boot").AddComponent<Boot>();
		while (Running)
		{
			string line;
			if (!lines.TryDequeue(out line)) Frame();
			else if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) Console.WriteLine("[Start] > " + line.Trim() + ": " + Run(line.Trim()));
		}
		PlayerPrefs.Save();
		if (server != null) server.Dispose();
		return 0;
	}

	static bool Running { get { return !closed && !Engine.QuitRequested && (limit < 0 || frame < limit); } }

	static void Frame()
	{
		if (!Running) return;
		Engine.RunFrame();
		var manager = SingletonMono<SceneManager>.instance;
		var now = manager != null ? manager.GetNowSceneName().ToString() : null;
		if (now != null && now != scene) Console.WriteLine("[Start] frame " + frame + ": scene " + (scene = now));
		frame++;
		Thread.Sleep(33);
	}

	// Runs frames until done or the frames are over (or the program stops); says whether it got done.
	static bool Until(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && Running && !done(); i++) Frame();
		return done();
	}

	static string Run(string line)
	{
		var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// a PATH that holds spaces is written in double quotes: tap "Menu 0 1"
		var quoted = line.Split('"');
		if (words.Length > 1 && words[1].StartsWith("\"") && quoted.Length > 2)
			words = new[] { words[0], quoted[1], string.Join("\"", quoted, 2, quoted.Length - 2).Trim() }.Where(w => w.Length > 0).ToArray();
		int n;
		float v;
		if (words[0] == "show") return Show();
		if (words[0] == "tap" && words.Length == 1)
		{
			Until(Settled, 150);
			Touch(null, 1);
			return "tapped the screen";
		}
		if (words[0] == "wait" && words.Length == 2)
		{
			// open on two frames in a row, so that what the first of them destroyed is gone too
			int open = 0;
			return Until(() => (open = Open(words[1]) ? open + 1 : 0) > 1, 3000) ? "scene " + scene : "still in " + scene;
		}
		if (words[0] == "link" && words.Length == 2) return Link(words[1]);
		if (words.Length < 2 || words[0] != "tap" && words.Length < 3)
			return "? commands: tap [PATH], press PATH FRAMES, drop PATH TARGET, type PATH TEXT, slide PATH VALUE, link HREF, show, wait SCENE";
		GameObject go = null;
		if (!Until(() => (go = Ready(words[1])) != null, 300)) return "not found";
		switch (words[0])
		{
			case "tap":
				Touch(go, 1);
				return "tapped";
			case "press":
				if (!int.TryParse(words[2], out n)) return "FRAMES is a number";
				Touch(go, n);
				return "pressed " + n + " frames";
			case "drop":
				GameObject target = null;
				if (!Until(() => (target = Ready(words[2].Trim('"'))) != null, 300)) return "target not found";
				Drop(go, target);
				return "dropped";
			case "type":
				var input = go.GetComponents<UIInput>();
				if (input.Length == 0) return "no UIInput there";
				input[0].value = words[2];
				return "typed";
			case "slide":
				var bar = go.GetComponents<UIProgressBar>();
				if (bar.Length == 0 || !float.TryParse(words[2], out v)) return "no scroll bar or slider there, or VALUE no number";
				bar[0].value = v;
				return "slid to " + bar[0].value;
		}
		return "? unknown command";
	}

	// A finger down on the object (or the screen), held for the frames and lifted: Input tells the
	// frames, and NGUI's camera then tells the object under it (OnPress, and OnClick on release).
	static void Touch(GameObject go, int frames)
	{
		Input.SetMouseButton(true);
		if (go != null) new GameObject("Finger").AddComponent<Finger>().target = go;
		Frame();
		for (int i = 1; i < frames; i++) Frame();
		Input.SetMouseButton(false);
		Frame();
		Send(go, "OnPress", false);
		Send(go, "OnClick", null);
		Frame();
	}

	// The object held (long enough for a press-and-hold item, not for a long press), moved onto the
	// target and let go there, with the messages that NGUI's camera sends for a drag and drop. The
	// camera starts a drag once the finger has moved past its threshold (40 pixels), so the finger
	// goes that far first, then on to the target.
	static void Drop(GameObject item, GameObject target)
	{
		Input.SetMouseButton(true);
		Frame();
		Send(item, "OnPress", true);
		for (int i = 0; i < 8; i++) Frame();
		var parent = item.transform.parent;
		Vector2 delta = (parent == null ? target.transform.position : parent.InverseTransformPoint(target.transform.position)) - item.transform.localPosition;
		var first = delta.magnitude < 40f ? new Vector2(0f, 40f) : delta;
		UICamera.currentTouch.totalDelta = first;
		Send(item, "OnDragStart", null);
		Send(item, "OnDrag", first);
		Send(item, "OnDrag", delta - first);
		UICamera.hoveredObject = target;
		Send(target, "OnDragOver", item);
		for (int i = 0; i < 10; i++) Frame();
		Input.SetMouseButton(false);
		Frame();
		Send(target, "OnDragOut", item);
		Send(item, "OnDragEnd", null);
		Send(item, "OnPress", false);
		Send(target, "OnDrop", item);
		UICamera.hoveredObject = null;
		UICamera.currentTouch.totalDelta = Vector2.zero;
		Frame();
	}

	// A finger on a link of the page the newest web view shows, once it has loaded: the page is read
	// from the web view's URL, and only a link on it is followed.
	static string Link(string href)
	{
		UniWebView view = null;
		if (!Until(() => Settled() && (view = UnityEngine.Object.FindObjectsOfType<UniWebView>().LastOrDefault()) != null && Field(view, "loadPending") == "False", 300)) return "no web view";
		string on = view.url;
		try { if (!view.FollowLink(href)) return "no such link on " + on; }
		catch (Exception e) { return "page " + on + " not read: " + e.GetBaseException().Message; }
		Frame();
		return "followed on " + on;
	}

	// NGUI's camera hands the press on in the frame, before the other behaviours' updates (a player
	// card times its press against Time.time there).
	class Finger : MonoBehaviour
	{
		public GameObject target;

		void Start()
		{
			Send(target, "OnPress", true);
			Destroy(gameObject);
		}
	}

	// As NGUI's camera tells an object: only while it is active.
	static void Send(GameObject go, string message, object value)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	// Nothing changing on the screen: the scene has changed, no transition runs (unless a dialog is above it),
	// no web view window is opening its page (its busy mark is on), no dialog is opening or closing, no request is out and each answer has been handled (HttpSendRequest
	// takes no new request until then), unless it waits on its error dialog.
	static bool Settled()
	{
		var manager = SceneManager.instance;
		if (manager == null || !manager.IsFinishChangeScene() || Engine.RequestsInFlight > 0) return false;
		if (WebView.WebViewWindow.instance != null && WebView.WebViewWindow.instance.IsLoading()) return false;
		var dialogs = Dialogs();
		if (Fading() && (dialogs.Count == 0 || !dialogs[dialogs.Count - 1].GetDialogUI().transform.IsChildOf(UIManager.instance.topResident.transform))) return false;
		foreach (var d in dialogs)
			if (Field(d, "step") != "Update") return false;
		foreach (var r in UnityEngine.Object.FindObjectsOfType<HttpSendRequest>())
			if (!r.isFinish && Field(r, "dialog") == null) return false;
		return true;
	}

	// A transition covers the screen: a touch reaches only a dialog above it (under TopResident, as an error dialog is).
	static bool Fading()
	{
		return TransitionManager.instance.GetTransitionStatus() != TransitionBase.Status.TransitionFinish;
	}

	// The scene is open and has finished changing: settled, and its own steps reached their update.
	static bool Open(string name)
	{
		var manager = SceneManager.instance;
		if (!Settled() || manager.GetNowSceneName().ToString() != name || manager.GetNowSceneGameObject() == null) return false;
		var top = manager.GetNowSceneGameObject().GetComponent("Scene" + name);
		for (var t = top == null ? null : top.GetType(); t != null; t = t.BaseType)
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SceneTop<>))
				return t.GetField("step", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(top).ToString() == "UpdateScene";
		return true;
	}

	// The active object at the path under the newest open dialog, the scene's UI or the scene's
	// object, once the screen has settled; null until then.
	static GameObject Ready(string path)
	{
		if (!Settled()) return null;
		var dialogs = Dialogs();
		var manager = SceneManager.instance;
		var roots = new List<GameObject>();
		if (dialogs.Count > 0) roots.Add(dialogs[dialogs.Count - 1].GetDialogUI());
		if (!Fading())
		{
			roots.Add(manager.GetNowSceneUI());
			roots.Add(manager.GetNowSceneGameObject());
		}
		foreach (var root in roots)
		{
			var t = root == null ? null : root.transform;
			foreach (var name in path.Split('/'))
				t = t == null ? null : name == ".." ? t.parent : Child(t, name);
			if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
		}
		return null;
	}

	// The existing child of that name, an active one first, or with "#k" the k-th other of that name
	// after the first, as show numbers them (nothing is made by looking).
	static Transform Child(Transform t, string name)
	{
		int hash = name.LastIndexOf('#'), k = -1, n = 0;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash);
		else k = -1;
		Transform found = null;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == name && (k < 0 ? found == null || !found.gameObject.activeInHierarchy : n++ == k)) found = t.GetChild(i);
		return found;
	}

	// The dialogs on the screen (active, with their UI, until they are gone), oldest first.
	static List<DialogBase> Dialogs()
	{
		var list = new List<DialogBase>();
		var manager = NGUIDialogManager.instance;
		for (int i = 0; manager != null && i < manager.GetDialogCount(); i++)
			if (manager.GetDialog(i) != null && manager.GetDialog(i).gameObject.activeInHierarchy && manager.GetDialog(i).GetDialogUI() != null) list.Add(manager.GetDialog(i));
		return list;
	}

	static string Field(object target, string name)
	{
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return f.GetValue(target)?.ToString();
		}
		return null;
	}

	// What the player sees: the scene's name, then each active object under the scene and the open
	// dialogs that shows a label's text or takes a touch, with its path.
	static string Show()
	{
		var manager = SceneManager.instance;
		if (manager == null) return "no scene";
		Console.WriteLine("scene " + manager.GetNowSceneName() + (manager.IsFinishChangeScene() ? "" : " (changing)"));
		var ui = manager.GetNowSceneUI();
		Show(ui, "");
		Show(manager.GetNowSceneGameObject(), "");
		for (int i = 0; ui != null && ui.transform.parent != null && i < ui.transform.parent.childCount; i++)
			if (ui.transform.parent.GetChild(i) != ui.transform) Show(ui.transform.parent.GetChild(i).gameObject, "../" + ui.transform.parent.GetChild(i).name);
		foreach (var d in Dialogs())
		{
			Console.WriteLine("dialog " + d.GetType().Name + (Field(d, "step") == "Update" ? "" : " (" + Field(d, "step") + ")"));
			Show(d.GetDialogUI(), "");
		}
		return "shown";
	}

	static void Show(GameObject go, string path)
	{
		if (go == null || !go.activeInHierarchy) return;
		var text = "";
		foreach (var label in go.GetComponents<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text)) text += " \"" + label.text.Replace("\n", "\\n") + "\"";
		foreach (var c in go.GetComponents<MonoBehaviour>())
			if (c.enabled && Touchable(c)) text += " [" + c.GetType().Name + "]";
		if (text.Length > 0) Console.WriteLine("  " + path + text);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			var child = go.transform.GetChild(i);
			int same = 0;
			for (int j = 0; j < i; j++)
				if (go.transform.GetChild(j).name == child.name) same++;
			Show(child.gameObject, (path.Length > 0 ? path + "/" : "") + child.name + (same > 0 ? "#" + same : ""));
		}
	}

	// Takes a touch: NGUI's camera would tell it (OnClick, OnPress, a drag), or it is typed into or slid.
	static bool Touchable(MonoBehaviour c)
	{
		if (c is UIInput || c is UIProgressBar) return true;
		for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == "OnClick" || m.Name == "OnPress" || m.Name == "OnDragStart") return true;
		return false;
	}
}
