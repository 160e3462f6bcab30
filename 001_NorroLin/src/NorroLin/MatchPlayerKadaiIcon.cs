using UnityEngine;
using FOX3api;

namespace NorroLin
{
	/// <summary>
	/// Challenge icon shown on a player's information plate while the challenge progresses in a
	/// scene.
	/// </summary>
	public class MatchPlayerKadaiIcon : MonoBehaviour
	{
		private KadaiItem m_KadaiItem;

		/// <summary>
		/// Adds the icon prefab under parent; a prefab without the script gets it added.
		/// </summary>
		public static MatchPlayerKadaiIcon Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			return Torravan.GameObjectHelper.TryAddComponent<MatchPlayerKadaiIcon>(obj);
		}

		/// <summary>
		/// Shows the challenge as one being learned, unique or ordered.
		/// </summary>
		public void ShowJuegoProgress(ConfigKadaiItem kadaiItem, bool isUnique)
		{
			if (m_KadaiItem == null)
			{
				m_KadaiItem = KadaiItem.Create(gameObject);
			}
			m_KadaiItem.SetKadai(kadaiItem);
			m_KadaiItem.SetupShow(isUnique ? KadaiItem.ShowType.UniqueLearning : KadaiItem.ShowType.OrderLearning, true);
		}

		public void AdjustDepth(int adjustment)
		{
			if (m_KadaiItem != null)
			{
				m_KadaiItem.AdjustDepth(adjustment);
			}
		}
	}
}
