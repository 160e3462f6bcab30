namespace PvpLeague
{
	/**
	 * マッチ選手のタイプ
	 */
	public enum PvpLeagueUserTypes {
		/// <summary>
		/// User is 0, so an unset type reads as this client's player.
		/// </summary>
		User, // このクライアント固有のゲームプレイヤー
		Opponent, // リーグ戦内対戦相手
		Other, // 他のプレイヤー
	}
}
