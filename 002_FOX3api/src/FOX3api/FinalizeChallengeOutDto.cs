/*
 * Adds one FinalizedChallengeReport to the inherited foxUser and token fields.
 */
namespace FOX3api {
	public class FinalizeChallengeOutDto: SingleFoxUserOutDto {
		public FinalizeChallengeOutDto() { }
		public FinalizedChallengeReport report { get; set; }
	}
}
