
/*
 * Identifies a target player and a material player, both by inventory id.
 */
namespace FOX3api {
	public class PlayerRebirthInDto: BaseInputDto {
		public PlayerRebirthInDto() { }
		public int materialPlayerInventoryId { get; set; }
		public int targetPlayerInventoryId { get; set; }
	}
}
