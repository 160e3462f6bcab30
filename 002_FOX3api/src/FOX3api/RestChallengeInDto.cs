
/*
 * Carries the settingsId and storyId pair beyond BaseInputDto's fields.
 */
namespace FOX3api {
	public class RestChallengeInDto: BaseInputDto {
		public RestChallengeInDto() { }
		public int settingsId { get; set; }
		public int storyId { get; set; }
	}
}
