/*
 * Holds optional Match and SkipType values that the stage, group league, PvP and tournament
 * end-match inputs inherit.
 */
namespace FOX3api {
	public class InteractiveMatchInDto: BaseInputDto {
		public InteractiveMatchInDto() { }
		//Optional
		public Match match { get; set; }
		//Optional
		public SkipType skip { get; set; }
	}
}
