/*
 * Carries the vote rewards for a toto event: two reward ids plus a title and message, on top of
 * the shared event metadata.
 */
using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 ConfigTotoEvent.
	/// </summary>
	public class ConfigTotoEvent : ConfigEventMeta
	{
		public ConfigTotoEvent () { }
		
		public int successVoteRewardId { get; set; }
		public string successVoteRewardMessage { get; set; }
		public string successVoteRewardTitle { get; set; }
		public int voteRewardId { get; set; }
	}
}
