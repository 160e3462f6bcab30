using UnityEngine;

namespace Torravan {
	/// <summary>
	/// MonoBehaviourを継承しないシングルトンオブジェクトを実装するために用います。
	/// </summary>
	/// <remarks>
	/// マルチスレッドなどの同期は実装していないため、
	/// 一様スレッド上でのインスタンスの管理を前提としています。
	/// </remarks>
	public abstract class Singleton<T> where T : class, new()
	{
		/// <summary>
		/// インスタンス参照
		/// </summary>
		public static T instance { get; private set; }
		
		// new () を使って引数なしコンストラクタを要求します。
		protected Singleton()
		{
		}
		
		/// <summary>
		/// インスタンスの生成
		/// </summary>
		/// <remarks>
		/// すでにインスタンスが生成済みの場合、
		/// アサーションに失敗します。
		/// </remarks>
		/// <returns>生成されたインスタンス</returns>
		public static T Create()
		{
			// Creating twice fails the assertion; if execution continues, the new instance
			// replaces the old reference.
			DebugUtils.Assert( instance == null, typeof(T) + " instance is not null." );
			
			instance = new T();
			return instance;
		}
		
		/// <summary>
		/// インスタンスの解放
		/// </summary>
		public static void ReleaseInstance()
		{
			// Only drops the static reference; other holders of the old instance keep it alive.
			instance = null;
		}
	}

}
