/*
 * Pairs a FriendCurrentUserOperation with the other user's id string.
 */
namespace FOX3api {
	public class FriendOperationInDto: BaseInputDto {
		public FriendOperationInDto() { }
		public FriendCurrentUserOperation operation { get; set; }
		public string otherUserId { get; set; }
	}
}
