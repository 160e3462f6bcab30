namespace NorroLin.MatchSummary
{
	/**
	 * サマリーでのアニメーションの種類
	 */
	public enum MatchSummarySceneTypes {
		/// <summary>
		/// Wide is 0, so an unset scene type means Wide.
		/// </summary>
		Wide, // カドの進捗を表示
		Normal, // 通常。ランキングを表示
	}
}
