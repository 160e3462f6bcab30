/*
 * Shows reward item icons in a grid and grows the panel when the icons need extra grid lines. Init
 * builds the icons and hides the panel. Animate reveals the icons one every 0.2 seconds and then
 * calls back. SkipAnimation stops that, shows them all at once and never calls back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MatchResult
{
	public class Items : MonoBehaviour
	{
		private const float DurationTime = 0.2f;

		[SerializeField]
		private UIGrid m_Grid;

		private WidgetCommonItem[] m_Items;

		public static Items Create(GameObject go, List<int> items)
		{
			var self = go.GetComponent<Items>();
			self.Init(items);
			return self;
		}

		private void Init(List<int> items)
		{
			SetItems(items);
			gameObject.SetActive(false);
		}

		private void Reset()
		{
			var t = transform;
			m_Grid = t.Find("Grid").GetComponent<UIGrid>();
		}

		private void SetItems(List<int> itemIds)
		{
			SetHeight(itemIds.Count);

			m_Items = new WidgetCommonItem[itemIds.Count];
			for (int i = 0, iMax = itemIds.Count; i < iMax; i++)
			{
				var item = CreateItem(itemIds[i]);
				m_Items[i] = item;
			}

			m_Grid.Reposition();
		}

		private void SetHeight(int itemCount)
		{
			if (m_Grid.maxPerLine < itemCount)
			{
				// Lines beyond the first are added to the widget's current height. With maxPerLine
				// 5 and 12 items, (12 - 5) / 5 = 1.4 rounds up to 2, so the height grows by two
				// cell heights.
				int lineCount = Mathf.CeilToInt((itemCount - m_Grid.maxPerLine) / (float)m_Grid.maxPerLine);
				int nextHeight = (int)(lineCount * m_Grid.cellHeight);
				var widget = transform.GetComponent<UIWidget>();
				widget.SetDimensions(widget.width, widget.height + nextHeight);
			}
		}

		private WidgetCommonItem CreateItem(int itemId)
		{
			var item = WidgetCommonItem.Create(m_Grid.gameObject, new WidgetCommonItem.Options { itemId = itemId });
			item.AddDragScrollView();
			return item;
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

		/// <summary>
		/// The wait follows every icon, including the last. With no items the callback runs at
		/// once, inside Animate.
		/// </summary>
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
