using Torravan;

/// <summary>
/// Base URL of the game server, as chosen from the server list and kept in UserData.
/// </summary>
public static class ServerManager
{
	public static string currentBaseUrl
	{
		get
		{
			return SingletonMono<UserData>.instance.serverUrl;
		}
	}
}
