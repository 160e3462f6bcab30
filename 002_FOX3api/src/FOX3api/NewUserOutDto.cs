/*
 * Adds a news URL plus tutorial gacha inventory and player ids to the user fields.
 */
namespace FOX3api {
	public class NewUserOutDto: SingleFoxUserOutDto {
		public NewUserOutDto() { }
		public string newsUrl { get; set; }
		public int tutorialGachaInvId { get; set; }
		public int tutorialGachaPlayerId { get; set; }
	}
}
