/*
 * Derives from AbstractOutputDto rather than TokenOutputDto and holds one TeamData opponent typed
 * with TournamentTeamMetaConfig.
 */
namespace FOX3api {
	public class TournamentGetOpponentOutDto: AbstractOutputDto {
		public TournamentGetOpponentOutDto() { }

		/// <summary>
		/// 対戦相手。
		/// クライアントで統一して使用できるようにジェネリクスを使っています。
		/// </summary>
		public TeamData<TournamentTeamMetaConfig> nextOpponent { get; set; }
	}
}
