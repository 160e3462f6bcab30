// Stand-in for the Unity player: does the engine's part of the start and no more (server stand-in, Boot, frames).
using System;
using System.IO;
using System.Threading;
using Torravan;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int limit = args.Length > 0 ? int.Parse(args[0]) : -1;
		var server = new GameServer.Server();
		server.Start();
		Environment.SetEnvironmentVariable("UNITYENGINE_HTTP_HOST", server.Host);
		Console.WriteLine("[Start] game server stand-in on " + server.Host);
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH")))
			Environment.SetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "NorroLin-" + Guid.NewGuid().ToString("N")));
		Console.WriteLine("[Start] persistent data: " + Application.persistentDataPath);
		new GameObject("Boot").AddComponent<Boot>();
		string scene = null;
		for (int frame = 0; !Engine.QuitRequested && (limit < 0 || frame < limit); frame++)
		{
			Engine.RunFrame();
			var manager = SingletonMono<SceneManager>.instance;
			var now = manager != null ? manager.GetNowSceneName().ToString() : null;
			if (now != null && now != scene) Console.WriteLine("[Start] frame " + frame + ": scene " + (scene = now));
			Thread.Sleep(33);
		}
		server.Dispose();
		return 0;
	}
}
