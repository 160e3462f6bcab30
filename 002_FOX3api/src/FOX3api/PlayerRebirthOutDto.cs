
/*
 * Returns a count and the target Player with the inherited user fields.
 */
namespace FOX3api {
	public class PlayerRebirthOutDto: SingleFoxUserOutDto {
		public PlayerRebirthOutDto() { }
		public int count { get; set; }
		public Player targetPlayer { get; set; }
	}
}
