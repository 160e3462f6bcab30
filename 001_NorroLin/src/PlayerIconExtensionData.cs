/// <summary>
/// プレイヤアイコンの拡張データ
/// </summary>
public struct PlayerIconExtensionData
{
	/// <summary>
	/// レベルアップしているかどうか
	/// </summary>
	public bool IsLevelUp;

	/// <summary>
	/// カドの進捗状態
	/// </summary>
	public KadaiProgressType KadaiProgressType;
}
