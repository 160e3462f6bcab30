/*
 * Carries a default Language and the supported Language list, a manifest URL base, and a news URL
 * both as one string and in a string-keyed map.
 */
using System.Collections.Generic;

namespace FOX3api {
	public class GetManifestOutDto: TokenOutputDto {
		public GetManifestOutDto() { }
		public Language defaultLanguage { get; set; }
		public string downloadNewsUrl { get; set; }
		public Dictionary<string, string> downloadNewsUrls { get; set; }
		public string manifestUrlBase { get; set; }
		public List<Language> supportedLanguages { get; set; }
	}
}
