/*
 * Describes one toto match: the two team ids, their regular and penalty-kick scores, a result
 * value, a start time string and whether a draw is accepted.
 */
using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 config toto event match.
	/// </summary>
	public class ConfigTotoEventMatch : ConfigBaseObject
	{
		public ConfigTotoEventMatch () { }

		public bool acceptDraw { get; set; }
		public string description { get; set; }
		public string group { get; set; }
		public string groupId { get; set; }
		public int matchId { get; set; }
		public ConfigTotoMatchResultType result { get; set; }
		public string startTime { get; set; }
		public int teamOneId { get; set; }
		/// <summary>
		/// Penalty-kick scores are kept apart from the regular match scores.
		/// </summary>
		public int teamOnePKScore { get; set; }
		public int teamOneScore { get; set; }
		public int teamTwoId { get; set; }
		public int teamTwoPKScore { get; set; }
		public int teamTwoScore { get; set; }
	}
}
