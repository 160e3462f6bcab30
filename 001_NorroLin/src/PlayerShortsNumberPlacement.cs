/// <summary>
/// ハーフパンツの番号配置
/// </summary>
public enum PlayerShortsNumberPlacement
{
	/// <summary>
	/// NONE is 0, so an unset placement shows no number.
	/// </summary>
	NONE	= 0, // 配置なし
	LEFT	= 1, // 左配置
	RIGHT	= 2, // 右配置
}
