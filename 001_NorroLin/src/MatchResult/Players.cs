/*
 * Shows reward player cards in a grid, mirroring Items. The height grows for extra lines, Animate
 * reveals one card every 0.2 seconds and then calls back, and SkipAnimation shows all cards
 * without calling back. It also records the ids each card reports through its creation callback,
 * so callers can poll IsFinishedDownload.
 */
using FOX3api;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

using PlayerReturnType = FOX3api.PlayerReturnType;

namespace MatchResult
{
	public class Players : MonoBehaviour
	{
		private const float DurationTime = 0.2f;

		[SerializeField]
		private UIGrid m_Grid;

		private PlayerItem[] m_Items;

		/// <summary>
		/// Filled by the PlayerItem callbacks, with repeated ids counted each time they arrive.
		/// </summary>
		private List<int> m_DownloadedItems = new List<int>();

		public static Players Create(GameObject go, List<PlayerReturnType> players)
		{
			var self = go.GetComponent<Players>();
			self.Init(players);
			return self;
		}

		private void Init(List<PlayerReturnType> players)
		{
			SetPlayers(players);
			gameObject.SetActive(false);
		}

		private void Reset()
		{
			var t = transform;
			m_Grid = t.Find("Grid").GetComponent<UIGrid>();
		}

		public void SetPlayers(List<PlayerReturnType> players)
		{
			SetHeight(players.Count);

			m_Items = new PlayerItem[players.Count];
			for (int i = 0, iMax = players.Count; i < iMax; i++)
			{
				var item = CreatePlayerItem(players[i]);
				m_Items[i] = item;
			}

			m_Grid.Reposition();
		}

		private void SetHeight(int itemCount)
		{
			if (m_Grid.maxPerLine < itemCount)
			{
				// With maxPerLine 4 and 9 players, (9 - 4) / 4 = 1.25 rounds up to 2 extra lines
				// of cell height.
				int lineCount = Mathf.CeilToInt((itemCount - m_Grid.maxPerLine) / (float)m_Grid.maxPerLine);
				int nextHeight = (int)(lineCount * m_Grid.cellHeight);
				var widget = transform.GetComponent<UIWidget>();
				widget.SetDimensions(widget.width, widget.height + nextHeight);
			}
		}

		private PlayerItem CreatePlayerItem(PlayerReturnType playerReturnType)
		{
			var player = SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(playerReturnType.player);
			var item = PlayerItem.Create(m_Grid.gameObject, player, id =>
			{
				m_DownloadedItems.Add(id);
			});
			item.SetTapMode(PlayerListWindow.TapMode.NONE);
			item.AddDragScrollView();
			return item;
		}
		public bool IsFinishedDownload()
		{
			// True once the reported ids reach the card count, and at once for an empty list;
			// false before SetPlayers has run.
			if(m_Items != null && m_Items.Length <= m_DownloadedItems.Count)
			{
				return true;
			}
			return false;
		}

		public void Animate(Action completeCallback)
		{
			gameObject.SetActive(true);
			foreach (var item in m_Items)
			{
				item.gameObject.SetActive(false);
			}
			StartCoroutine(AnimateCoroutine(completeCallback));
		}

		private IEnumerator AnimateCoroutine(Action completeCallback)
		{
			foreach (var item in m_Items)
			{
				item.gameObject.SetActive(true);
				yield return new WaitForSeconds(DurationTime);
			}
			if (completeCallback != null)
			{
				completeCallback();
			}
		}

		public void SkipAnimation()
		{
			gameObject.SetActive(true);

			StopAllCoroutines();
			foreach (var item in m_Items)
			{
				item.gameObject.SetActive(true);
			}
		}
	}
}
