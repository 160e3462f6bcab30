namespace FOX3api
{
	/// <summary>
	/// The reward of a tournament match.
	/// </summary>
	public class TournamentReward : BaseReward
	{
		public TournamentReward()
		{
		}
	}
}
