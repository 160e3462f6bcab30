/// <summary>
/// NimbleBridgeログ出力先
/// </summary>
public interface NimbleBridge_LogSource
{
	/// <summary>
	/// ログ出力タイトルの取得
	/// </summary>
	string GetLogSourceTitle();
}
