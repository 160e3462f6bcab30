/*
 * Adds a PlayersAndItemsReward to the inherited user fields.
 */
namespace FOX3api {
	public class TournamentClaimRewardOutDto: SingleFoxUserOutDto {
		public TournamentClaimRewardOutDto() { }
		public PlayersAndItemsReward rewards { get; set; }
	}
}
