using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Holds the challenge effects put over a scene, so they can all be removed before the
	/// transition shows what lies behind it.
	/// </summary>
	public class MatchKadaiEffectManager : SingletonMono<MatchKadaiEffectManager>
	{
		private GameObject effectRoot;

		public static MatchKadaiEffectManager Create(GameObject go)
		{
			MatchKadaiEffectManager component = go.AddComponent<MatchKadaiEffectManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			effectRoot = new GameObject("MatchKadaiEffect");
			effectRoot.transform.SetParent(transform);
		}

		/// <summary>
		/// Removes every effect under the effect root.
		/// </summary>
		public void Clear()
		{
			GameObjectHelper.DestroyAllChildren(effectRoot.transform);
		}
	}
}
