using Torravan;

/// <summary>
/// Replaces the variables that message texts may hold, such as %ClientId%, with their values.
/// </summary>
public static class MessageVariable
{
	private const string CLIENT_ID = "%ClientId%";

	public static string Convert(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		if (text.Contains(CLIENT_ID))
		{
			string clientId = (SingletonMono<UserData>.instance != null) ? SingletonMono<UserData>.instance.clientId : null;
			text = text.Replace(CLIENT_ID, clientId ?? string.Empty);
		}
		return text;
	}
}
