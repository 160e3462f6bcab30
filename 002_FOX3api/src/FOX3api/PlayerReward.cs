namespace FOX3api
{
	/// <summary>
	/// A player given as a reward.
	/// </summary>
	public class PlayerReward
	{
		public PlayerReward()
		{
		}

		public int level { get; set; }

		public PlayerStats parameters { get; set; }

		public int playerId { get; set; }

		public int potentialRating { get; set; }

		public int rarity { get; set; }

		public int skillLevel { get; set; }
	}
}
