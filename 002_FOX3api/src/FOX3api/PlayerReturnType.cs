namespace FOX3api
{
	/// <summary>
	/// A player that was added to the user's players, with its new inventory id.
	/// </summary>
	public class PlayerReturnType
	{
		public PlayerReturnType()
		{
		}

		public int inventoryId { get; set; }

		public PlayerReward player { get; set; }

		public int playerTypeId { get; set; }
	}
}
