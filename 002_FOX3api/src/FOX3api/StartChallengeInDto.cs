/*
 * Lists KadaiSelectedForTraining entries for one storyId beyond BaseInputDto's fields.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class StartChallengeInDto: BaseInputDto {
		public StartChallengeInDto() { }
		public List<KadaiSelectedForTraining> kadaisSelectedForTraining { get; set; }
		public int storyId { get; set; }
	}
}
