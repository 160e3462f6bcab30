/*
 * Holds one player's reward entry: inventory id, kadai id and progress.
 */
namespace MatchResult
{
	/**
	 * 選手の報酬データ
	 */
	public struct PlayerRewardData {
		public int PlayerInvId;
		public int KadaiId;
		public KadaiProgressType KadaiProgressType;
	}
}
