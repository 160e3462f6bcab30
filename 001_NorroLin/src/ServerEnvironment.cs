/// <summary>
/// One entry of the server list: its display name, base URL and language.
/// </summary>
public class ServerEnvironment
{
	public class Property
	{
		public string name;
		public string url;
	}

	public Property property = new Property();

	public string language;

	public ServerEnvironment(string name, string url, string language)
	{
		property.name = name;
		property.url = url;
		this.language = language;
	}
}
