/// <summary>
/// ハーフパンツの外観
/// </summary>
public static class PlayerShortsStyle
{
	/// <summary>
	/// The values are digit strings, not ints, so compare them as text.
	/// </summary>
	public const string SHORTS	= "0"; // ショーツ
	public const string PANTS	= "1"; // パンツ
}
