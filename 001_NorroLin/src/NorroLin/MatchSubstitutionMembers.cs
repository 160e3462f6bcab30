/*
 * Rebuilds the substitute list from inventory ids. SetMembers clears the existing children through
 * DestroyAllChildren, adds one player item for each id that resolves to a local player, and then
 * repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using FOX3api;

namespace NorroLin
{
	public class MatchSubstitutionMembers : MonoBehaviour
	{
		[SerializeField]
		private UIGrid m_Grid;

		public static MatchSubstitutionMembers Create(GameObject go)
		{
			MatchSubstitutionMembers component = go.GetComponent<MatchSubstitutionMembers>();
			component.Init();
			return component;
		}

		private void Init()
		{

		}

		private void Reset()
		{
			Transform top = transform;
			m_Grid = top.GetComponent<UIGrid>();
		}

		public void SetMembers(List<int> inventoryId)
		{
			Torravan.GameObjectHelper.DestroyAllChildren(base.transform);

			// A null list leaves the list empty and skips Reposition.
			if (inventoryId != null)
			{
				for (int i = 0, count = inventoryId.Count; i < count; i++)
				{
					AddPlayer(inventoryId[i]);
				}

				m_Grid.Reposition();
			}
		}

		private void AddPlayer(int inventoryId)
		{
			Player player = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayer(inventoryId);

			// An id with no local player is skipped without notice, so the grid can hold fewer
			// items than there are ids.
			if (player != null)
			{
				PlayerItem item = PlayerItem.Create(gameObject, player, null);
				item.transform.SetParent(transform);
				item.SetTapMode(PlayerListWindow.TapMode.NONE);

				item.IconSetup = new PlayerItemSpecialIconSetup()
				{
					isMatchIn = true,
				};
			}
		}
	}
}
