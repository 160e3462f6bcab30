namespace FOX3api
{
	/// <summary>
	/// What a player does on a turn and at which position id it aims.
	/// </summary>
	public class PlayerAction
	{
		public PlayerAction()
		{
		}

		public PlayerActionType action { get; set; }

		public int target { get; set; }
	}
}
