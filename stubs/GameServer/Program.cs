// Runs the game server stand-in by itself (`dotnet run --project stubs/GameServer [port]`), as a real game
// server outlives the app: it prints its world and its address, and runs until stopped (Ctrl+C). A start
// program started with UNITYENGINE_HTTP_HOST set to that address plays against it.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 0);
			server.Start();
			Console.WriteLine("[server] UNITYENGINE_HTTP_HOST=" + server.Host);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
