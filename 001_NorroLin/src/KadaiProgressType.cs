/// <summary>
/// カドの進捗状態
/// </summary>
public enum KadaiProgressType
{
	/// <summary>
	/// Explicit values pin each state, and None (0) is the default.
	/// </summary>
	None = 0,
	New = 1,
	Learning = 2,
	Master = 3,
}
