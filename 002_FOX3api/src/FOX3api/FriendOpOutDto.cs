/*
 * Adds one SimpleFriend to the inherited foxUser and token fields.
 */
namespace FOX3api {
	public class FriendOpOutDto: SingleFoxUserOutDto {
		public FriendOpOutDto() { }
		public SimpleFriend friend { get; set; }
	}
}
