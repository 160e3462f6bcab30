/*
 * Gives each MonoBehaviour subclass a static instance that Awake fills with the component itself,
 * after asserting that none is registered yet. ReleaseInstance destroys that component and clears
 * the reference, so a later Awake can register again.
 */
using UnityEngine;

namespace Torravan {
	/// <summary>
	/// MonoBehaviourを継承するシングルトンオブジェクトを実装するために利用されます。
	/// </summary>
	/// <remarks>
	/// マルチスレッドなどの同期は実装していないため、
	/// 一様スレッド上でのインスタンスの管理を前提としています。
	/// </remarks>
	public abstract class SingletonMono<T> : MonoBehaviour where T : Component
	{
		/// <summary>
		/// インスタンス参照
		/// </summary>
		public static T instance { get; private set; }
		
		protected SingletonMono()
		{
		
		}
		
		public virtual void Awake()
		{
			DebugUtils.Assert( instance == null, "Attempting to instantiate a singleton although it already exists: " +  gameObject.name );
			instance = this as T;
		}

		private static T _Create(GameObject go)
		{
			T tt = go.AddComponent<T>();
			return tt;
		}
		
		/// <summary>
		/// インスタンスの解放
		/// </summary>
		public static void ReleaseInstance()
		{
			if(instance != null) {
				GameObject.Destroy(instance);
				instance = null;
			}
		}
		
	}

}
