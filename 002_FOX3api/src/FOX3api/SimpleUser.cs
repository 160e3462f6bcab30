namespace FOX3api
{
	/// <summary>
	/// A user known only by client id.
	/// </summary>
	public class SimpleUser
	{
		public SimpleUser()
		{
		}

		public string clientId { get; set; }
	}
}
