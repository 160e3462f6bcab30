/*
 * Adds a single webview string to the fields carried by EndComMatchOutDto.
 */
namespace FOX3api {
	public class EndMissionStageOutDto: EndComMatchOutDto {
		public EndMissionStageOutDto() { }
		public string webview { get; set; }
	}
}
