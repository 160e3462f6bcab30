/*
 * Adds one FriendlyMatchEndReport to the foxUser and token fields inherited from
 * SingleFoxUserOutDto.
 */
namespace FOX3api {
	public class EndFriendlyMatchOutDto: SingleFoxUserOutDto {
		public EndFriendlyMatchOutDto() { }
		public FriendlyMatchEndReport friendlyReward { get; set; }
	}
}
