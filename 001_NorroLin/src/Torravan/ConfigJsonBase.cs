namespace Torravan {
	/// <summary>
	/// Json形式のConfig.
	/// </summary>
	public abstract class ConfigJsonBase
	{
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		protected ConfigJsonBase()
		{
		}

		/// <summary>
		/// 初期化.
		/// </summary>
		public virtual void Init() {}
	}
}
