using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 config serial code event.
	/// </summary>
	public class ConfigSerialCodeEvent : ConfigEventMeta
	{
		/// <summary>
		/// Serial code event. configId is the reward table, and presentTitle and presentMessage
		/// form the mail sent on success.
		/// </summary>
		public ConfigSerialCodeEvent () { }

		/// <summary>
		/// Decides which users the code's reward goes to.
		/// </summary>
		public ConfigCodeToUserType codeToUser { get; set; }
		/// <summary>
		/// Reward table identifier after code set.
		/// </summary>
		public int configId { get; set; }
		/// <summary>
		/// Reward to send when the code set is successful, mail-like message you want to see.
		/// </summary>
		public string presentMessage { get; set; }
		/// <summary>
		/// Title of the awards to send when the code set is successful, mail-like, you want to see.
		/// </summary>
		public string presentTitle { get; set; }
	}
}
