using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical list of many items in a clipped scroll view with only enough rows to fill the view:
/// as the view scrolls, rows that leave it are moved to the other end and loaded with their new
/// item through OnLoadItem.
/// </summary>
public class InfiniteListPopulator : MonoBehaviour
{
	public delegate void OnLoadItemDelegate(GameObject go, int itemNumber);
	public delegate void OnTapItemDelegate(GameObject go, int itemNumber);

	private const int EXTRA_ROWS = 2;

	public bool enableLog = true;
	public float cellWidth = 100f;
	public float cellHeight = 100f;
	public Transform itemPrefab;
	public OnLoadItemDelegate OnLoadItem;
	public OnTapItemDelegate OnTapItem;

	private int numItems;
	private int firstIndex = -1;
	private float listTop;
	private float baseOffsetY;
	private List<InfiniteItemBehavior> rows = new List<InfiniteItemBehavior>();
	private UIPanel panel;
	private UIScrollView scrollView;
	private UIScrollBar scrollBar;
	private UIWidget contentArea;

	/// <summary>
	/// Builds the rows for numItems items and scrolls so that startIndex is at the top. No caller
	/// uses section headers, so sectionsIndices is not drawn.
	/// </summary>
	public void InitTableView(int numItems, List<int> sectionsIndices, int startIndex, UIScrollBar scrollBar)
	{
		this.numItems = Mathf.Max(numItems, 0);
		this.scrollBar = scrollBar;
		panel = GetComponent<UIPanel>();
		scrollView = GetComponent<UIScrollView>();

		foreach (InfiniteItemBehavior row in rows)
		{
			if (row != null)
			{
				Destroy(row.gameObject);
			}
		}
		rows.Clear();

		// The list starts at the top of the view as it is now.
		Vector4 clip = (panel != null) ? panel.baseClipRegion : Vector4.zero;
		baseOffsetY = (panel != null) ? panel.clipOffset.y : 0f;
		listTop = clip.y + clip.w * 0.5f + baseOffsetY;

		// An invisible widget as tall as the whole list gives the scroll view its real bounds.
		if (contentArea == null)
		{
			GameObject area = NGUITools.AddChild(gameObject);
			area.name = "ListArea";
			contentArea = area.AddComponent<UIWidget>();
		}
		contentArea.width = Mathf.Max(1, (int)cellWidth);
		contentArea.height = Mathf.Max(1, (int)(cellHeight * this.numItems));
		contentArea.transform.localPosition = new Vector3(0f, listTop - contentArea.height * 0.5f, 0f);

		int visibleRows = (cellHeight > 0f && clip.w > 0f) ? Mathf.CeilToInt(clip.w / cellHeight) : this.numItems;
		int rowCount = Mathf.Min(this.numItems, visibleRows + EXTRA_ROWS);
		for (int i = 0; i < rowCount; i++)
		{
			GameObject go = (itemPrefab != null) ? NGUITools.AddChild(gameObject, itemPrefab.gameObject) : NGUITools.AddChild(gameObject);
			go.name = "Item" + i;
			InfiniteItemBehavior behavior = Torravan.GameObjectHelper.TryAddComponent<InfiniteItemBehavior>(go);
			behavior.listPopulator = this;
			behavior.itemNumber = i;
			behavior.itemDataIndex = -1;
			rows.Add(behavior);
		}

		firstIndex = -1;
		ScrollToIndex(startIndex);
		Log("InitTableView: items=" + this.numItems + " rows=" + rowCount + " start=" + startIndex);
	}

	public void SetupScrollbar()
	{
		if (scrollView == null || scrollBar == null)
		{
			return;
		}
		scrollView.verticalScrollBar = scrollBar;
		scrollView.UpdateScrollbars(true);
	}

	public void ItemTapped(InfiniteItemBehavior item)
	{
		if (OnTapItem != null)
		{
			OnTapItem(item.gameObject, item.itemDataIndex);
		}
	}

	private void ScrollToIndex(int index)
	{
		int maxFirst = Mathf.Max(0, numItems - rows.Count);
		int start = Mathf.Clamp(index, 0, maxFirst);
		if (start > 0 && scrollView != null)
		{
			scrollView.MoveRelative(new Vector3(0f, start * cellHeight, 0f));
		}
		UpdateRows(true);
	}

	private void LateUpdate()
	{
		UpdateRows(false);
	}

	/// <summary>
	/// Puts the rows on the items from the first one in view, reloading only rows whose item
	/// changed.
	/// </summary>
	private void UpdateRows(bool force)
	{
		if (rows.Count == 0)
		{
			return;
		}
		float scrolled = (panel != null) ? baseOffsetY - panel.clipOffset.y : 0f;
		int first = (cellHeight > 0f) ? Mathf.FloorToInt(scrolled / cellHeight) - 1 : 0;
		first = Mathf.Clamp(first, 0, Mathf.Max(0, numItems - rows.Count));
		if (!force && first == firstIndex)
		{
			return;
		}
		firstIndex = first;

		for (int i = 0; i < rows.Count; i++)
		{
			int dataIndex = first + i;
			InfiniteItemBehavior row = rows[dataIndex % rows.Count];
			row.transform.localPosition = new Vector3(0f, listTop - cellHeight * (dataIndex + 0.5f), 0f);
			if (row.itemDataIndex != dataIndex)
			{
				row.itemDataIndex = dataIndex;
				if (OnLoadItem != null)
				{
					OnLoadItem(row.gameObject, dataIndex);
				}
			}
		}
		if (scrollView != null && scrollBar != null)
		{
			scrollView.UpdateScrollbars(false);
		}
	}

	private void Log(string message)
	{
		if (enableLog)
		{
			Debug.Log("InfiniteListPopulator: " + message);
		}
	}
}
