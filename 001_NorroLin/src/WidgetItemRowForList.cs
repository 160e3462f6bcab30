/*
 * Builds one list row of item icons, choosing the small or big slot layout by RowType. Icons fill
 * the slots in order, and spare slots are hidden.
 */
using System.Collections.Generic;
using Torravan;
using UnityEngine;
using FOX3api;

public class WidgetItemRowForList : WidgetItem
{
	public struct Options
	{
		public List<int> itemsId;
		public RowType type;
	}

	public enum RowType
	{
		SMALL = 0,
		BIG = 1
	}

	private const int BIG_HEIGHT = 100;

	public int ItemsPerRow
	{
		get
		{
			return itemsPerRow;
		}
	}

	[SerializeField]
	private List<GameObject> itemParentsSmall;
	[SerializeField]
	private List<GameObject> itemParentsBig;
	[SerializeField]
	private UIWidget m_widget;

	private int itemsPerRow;

	public static WidgetItemRowForList Create(GameObject parent, Options options)
	{
		GameObject _instance = BundleResource.Load<GameObject> ("Prefabs/SceneUI/Common/WidgetItemRowForList.prefab");
		GameObject go = NGUITools.AddChild (parent, _instance);
		var gradeIcon = GameObjectHelper.TryAddComponent<WidgetItemRowForList> (go);
		gradeIcon.Init (options);
		return gradeIcon;
	}

	private void Init(Options options)
	{
		var index = 0;
		List<GameObject> itemParents;
		if (options.type == RowType.BIG)
		{
			itemParents = this.itemParentsBig;
			// The unused layout's container is the parent of its first slot, so each slot list
			// needs at least one entry.
			this.itemParentsSmall [0].transform.parent.gameObject.SetActive (false);
			this.m_widget.height = WidgetItemRowForList.BIG_HEIGHT;
		}
		else
		{
			itemParents = this.itemParentsSmall;
			this.itemParentsBig [0].transform.parent.gameObject.SetActive (false);
		}

		for (index = 0; index < options.itemsId.Count; index++)
		{
			WidgetCommonItem.Options tmpOption = new WidgetCommonItem.Options ();
			tmpOption.itemId = options.itemsId [index];

			var icon = WidgetCommonItem.Create (itemParents [index], tmpOption);
			icon.AddDragScrollView ();
		}
		// index carries on from the fill loop, so 3 ids in 5 slots hide slots 3 and 4.
		for (; index < itemParents.Count; index++)
		{
			itemParents [index].SetActive (false);
		}

		// This is the slot count of the chosen layout, not the number of items, so it is 5 even
		// when only 3 slots are filled.
		this.itemsPerRow = itemParents.Count;
	}

	public Vector2 GetWidgetSize()
	{
		return new Vector2 (this.m_widget.width, this.m_widget.height);
	}
	
}
