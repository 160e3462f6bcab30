namespace Torravan {
	/// <summary>
	/// システム設定定義
	/// </summary>
	public class SystemDef {
		/// <summary>
		/// 属性タイプ
		/// </summary>
		public enum Element {
			/// <summary>
			/// 赤属性
			/// </summary>
			RED,
			/// <summary>
			/// 緑属性
			/// </summary>
			GREEN,
			/// <summary>
			/// 青属性
			/// </summary>
			BLUE,

			/// <summary>
			/// 属性数
			/// </summary>
			MAX,
		}
		
		public enum Difficulty {
			EASY,		// Easy
			NORMAL,		// Normal
			HARD,		// Hard
            /// <summary>
            /// MAX counts the levels and is not a real difficulty.
            /// </summary>
            MAX,
		}
    }
}
