/*
 * Carries a single pickupCount beyond BaseInputDto's fields.
 */
namespace FOX3api {
	public class GetRandomFriendsInDto: BaseInputDto {
		public GetRandomFriendsInDto() { }
		public int pickupCount { get; set; }
	}
}
