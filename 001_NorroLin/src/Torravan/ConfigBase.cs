namespace Torravan
{
	/// <summary>
	/// Holds static config objects shared across the app; Init is inherited from ConfigJsonBase and
	/// does nothing here.
	/// </summary>
	internal class Config : ConfigJsonBase
	{
		/// <summary>
		/// 動作コンフィグ.
		/// </summary>
		public static SystemConfig systemConfig = new SystemConfig();

		/// <summary>
		/// ヘッダー情報.
		/// </summary>
		public static HttpHeaderConfig httpHeaderConfig = new HttpHeaderConfig();
	}

	/// <summary>
	/// コンフィグ読み込み汎用.
	/// </summary>
	/// <typeparam name="T">Config識別子.</typeparam>
	public abstract class ConfigBase<T> where T : ConfigBase<T>, new()
	{
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		protected ConfigBase()
		{
		}
	}
}
