namespace Torravan
{
	/// <summary>
	/// 動作コンフィグ
	/// </summary>
	public class SystemConfig : ConfigBase<SystemConfig>
	{
		/// <summary>
		/// 開始シーン
		/// </summary>
		public const SceneManager.SceneName startSceneName = SceneManager.SceneName.Licenses;

		/// <summary>
		/// デバッグ画面で"DEBUG / LOG"アイテムを使用
		/// </summary>
		public bool isUseLog = false;

		/// <summary>
		/// Debug.LogWarningを有効にするか
		/// </summary>
		public bool isDebugDisp = false;

		/// <summary>
		/// ファイル出力
		/// </summary>
		public bool isUseLogFile = false;

		/// <summary>
		/// Defaults keep logging quiet: only ERROR level, with no log menu, no warnings and no log
		/// file.
		/// </summary>
		public LogLevel logLevel = LogLevel.ERROR;
	}
}
