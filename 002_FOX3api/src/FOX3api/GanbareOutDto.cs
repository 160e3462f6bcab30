
namespace FOX3api {
	/// <summary>
	/// Vote event response, with the running vote total.
	/// </summary>
	public class GanbareOutDto: SingleFoxUserOutDto {
		public GanbareOutDto() { }
		// Indicates whether the user has already voted in this event
		public bool participated { get; set; }
		public long totalVotes { get; set; }
	}
}
