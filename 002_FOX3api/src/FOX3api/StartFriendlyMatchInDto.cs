/*
 * Adds a friendId string to the inherited deckId.
 */
namespace FOX3api {
	public class StartFriendlyMatchInDto: StartMatchInDto {
		public StartFriendlyMatchInDto() { }
		public string friendId { get; set; }
	}
}
