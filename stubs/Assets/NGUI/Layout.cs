// Stand-in for the NGUI library's layout containers (UIWidgetContainer, UIGrid, UITable): Reposition lays the active children out.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIGrid : UIWidgetContainer
{
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	protected virtual void Start()
	{
		Reposition();
	}

	// Cells go left to right from the grid's origin in child order, wrapping after maxPerLine (0: never).
	public void Reposition()
	{
		List<Transform> list = NGUIMath.GetActiveChildren(transform);
		int x = 0;
		int y = 0;
		for (int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}

public class UITable : UIWidgetContainer
{
	public enum Sorting
	{
		None,
	}

	public Sorting sorting = Sorting.None;
	public bool repositionNow = false;

	protected virtual void Start()
	{
		Reposition();
	}

	protected virtual void Update()
	{
		if (repositionNow)
		{
			Reposition();
		}
	}

	// Stacks the children downwards in child order from the table's origin, each as tall as its
	// widgets' bounds, with their left edges on the origin.
	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = NGUIMath.GetActiveChildren(transform);
		float y = 0f;
		for (int i = 0; i < list.Count; i++)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
			Vector3 pos = list[i].localPosition;
			pos.x = -b.min.x;
			pos.y = y - b.max.y;
			list[i].localPosition = pos;
			y -= b.size.y;
		}
	}
}
