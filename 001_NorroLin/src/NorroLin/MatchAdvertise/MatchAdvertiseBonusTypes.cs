/*
 * Explicit values 0 to 5 fix each banner kind's integer code.
 */
namespace NorroLin.MatchAdvertise
{
	/** バトルスカウトで使われるバナー表示の種別 */
	public enum MatchAdvertiseBonusTypes {
		Tactic			= 0,
		Club			= 1,
		ClubLimited		= 2,
		World			= 3,
		WorldLimited	= 4,
		GroupKadai		= 5, // グループカドの特訓の空き数
	}
}
