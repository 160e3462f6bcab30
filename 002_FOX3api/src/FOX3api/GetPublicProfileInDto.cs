/*
 * Names another user by id string and adds a previewXP flag.
 */
namespace FOX3api {
	public class GetPublicProfileInDto: BaseInputDto {
		public GetPublicProfileInDto() { }
		public string otherUserId { get; set; }
		public bool previewXP { get; set; }
	}
}
