namespace FOX3api
{
	/// <summary>
	/// A player on one turn: cell (x, y), stamina and what he does.
	/// </summary>
	public class PlayerStatus
	{
		public PlayerStatus()
		{
		}

		public PlayerAction active { get; set; }

		public MatchUp matchUp { get; set; }

		public int staminaPercentage { get; set; }

		public int x { get; set; }

		public int y { get; set; }
	}
}
