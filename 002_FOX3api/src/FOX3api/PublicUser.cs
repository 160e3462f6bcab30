namespace FOX3api
{
	/// <summary>
	/// What other users may see of a user: name, level, division and players.
	/// </summary>
	public class PublicUser : AbstractDbObject<UserInfoField>, IPublicUser
	{
		public PublicUser()
		{
		}

		public int divisionId { get; set; }

		public int level { get; set; }

		public Players players { get; set; }
	}
}
