/*
 * Sets up an NGUI scroll list. Item objects are placed under a child named Grid, and a child named
 * Drag is sized to cover the laid-out grid so that drags on empty space scroll the UIScrollView.
 * Each item's Button child also gets a UIDragScrollView for the same purpose. Add computes the
 * drag area from the grid's cell size and column count and caches each child's widget bounds by
 * index in boundDict. ClipSimpleButton later uses those bounds and the panel's clip region to
 * enable only the buttons that overlap the visible area.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Torravan
{
	public class ScrollViewBase : UnityEngine.MonoBehaviour
	{
		protected UnityEngine.GameObject grid;
		protected UnityEngine.GameObject drag;
		protected UIScrollView scrollView;
		protected UIWidget dragWidget;
		/// <summary>
		/// Widget bounds of each grid child, keyed by child index. ClipSimpleButton expects an
		/// entry for every index, so it needs a prior Add with isCalcBounds true.
		/// </summary>
		protected Dictionary<int, UnityEngine.Bounds> boundDict = new Dictionary<int, UnityEngine.Bounds>();
		public static ScrollViewBase Create(UnityEngine.GameObject go, List<UnityEngine.GameObject> btnList)
		{
			ScrollViewBase scrollViewBase = go.AddComponent<ScrollViewBase>();
			scrollViewBase.Init(btnList, true);
			return scrollViewBase;
		}
		protected void Init(List<UnityEngine.GameObject> btnList, bool isCalcBounds = true)
		{
			// FindChild returns null for an absent child, so Init requires Grid and Drag children
			// and a UIScrollView on the same object.
			this.grid = base.gameObject.transform.FindChild("Grid").gameObject;
			this.drag = base.gameObject.transform.FindChild("Drag").gameObject;
			this.dragWidget = this.drag.GetComponent<UIWidget>();
			this.scrollView = base.gameObject.GetComponent<UIScrollView>();
			this.scrollView.momentumAmount = 20f;
			this.Add(btnList, isCalcBounds);
		}
		protected void Add(List<UnityEngine.GameObject> btnList, bool isCalcBounds = true)
		{
			if (btnList == null)
			{
				return;
			}
			foreach (UnityEngine.GameObject current in btnList)
			{
				// Each item is reset to the grid's origin and unit scale before Reposition lays it
				// out.
				current.transform.parent = this.grid.transform;
				current.transform.localPosition = UnityEngine.Vector3.zero;
				current.transform.localScale = UnityEngine.Vector3.one;
				// Every item needs a child named Button. That child receives a UIDragScrollView
				// bound to this scroll view, so dragging on a button scrolls the list.
				UnityEngine.GameObject gameObject = current.transform.FindChild("Button").gameObject;
				UIDragScrollView uIDragScrollView = gameObject.GetComponent<UIDragScrollView>();
				if (uIDragScrollView == null)
				{
					uIDragScrollView = gameObject.AddComponent<UIDragScrollView>();
				}
				uIDragScrollView.scrollView = this.scrollView;
			}
			UIGrid component = this.grid.GetComponent<UIGrid>();
			component.Reposition();
			UnityEngine.BoxCollider component2 = this.drag.GetComponent<UnityEngine.BoxCollider>();
			this.drag.transform.localPosition = this.grid.transform.localPosition;
			UIGrid component3 = this.grid.GetComponent<UIGrid>();
			int childCount = this.grid.transform.childCount;
			UnityEngine.Vector3 size = component2.size;
			// Columns come from maxPerLine, and rows are the child count divided by it, rounded
			// up. For example, 7 children at 3 per line with 100 × 50 cells give a 300 × 150 area.
			// With maxPerLine 0 the grid is one column and the collider keeps its width.
			if (component3.maxPerLine > 0)
			{
				size.x = (float)component3.maxPerLine * component3.cellWidth;
				size.y = component3.cellHeight * (float)((childCount + component3.maxPerLine - 1) / component3.maxPerLine);
			}
			else
			{
				size.y = component3.cellHeight * (float)childCount;
			}
			component2.size = size;
			UnityEngine.Vector3 center = component2.center;
			// The first cell is centered on the grid origin and rows run downward, so the center
			// sits half the height down plus half a cell. For height 150 and cell 50 that is -75 +
			// 25 = -50. The drag object is moved by this offset, including the collider's current
			// center x and z.
			center.y = -size.y * 0.5f + component3.cellHeight * 0.5f;
			UnityEngine.Vector3 vector = this.drag.transform.localPosition;
			vector += center;
			this.drag.transform.localPosition = vector;
			if (this.dragWidget)
			{
				// SetRect takes the lower-left corner, so half the size is subtracted from the
				// center.
				this.dragWidget.SetRect(vector.x - size.x * 0.5f, vector.y - size.y * 0.5f, size.x, size.y);
			}
			if (!isCalcBounds)
			{
				return;
			}
			for (int i = 0; i < this.grid.transform.childCount; i++)
			{
				UnityEngine.Transform child = this.grid.transform.GetChild(i);
				UnityEngine.Bounds value = NGUIMath.CalculateRelativeWidgetBounds(child);
				this.boundDict[i] = value;
			}
		}
		/// <summary>
		/// Repeats Add's sizing for a given item count instead of the grid's real child count, with
		/// no x or z offset. It does nothing when Drag has no UIWidget.
		/// </summary>
		public void SetDragWidgetSize(int childCount)
		{
			if (this.dragWidget == null)
			{
				return;
			}
			UnityEngine.BoxCollider component = this.drag.GetComponent<UnityEngine.BoxCollider>();
			this.drag.transform.localPosition = this.grid.transform.localPosition;
			UIGrid component2 = this.grid.GetComponent<UIGrid>();
			UnityEngine.Vector3 size = component.size;
			if (component2.maxPerLine > 0)
			{
				size.x = (float)component2.maxPerLine * component2.cellWidth;
				size.y = component2.cellHeight * (float)((childCount + component2.maxPerLine - 1) / component2.maxPerLine);
			}
			else
			{
				size.y = component2.cellHeight * (float)childCount;
			}
			component.size = size;
			UnityEngine.Vector3 zero = UnityEngine.Vector3.zero;
			zero.y = -size.y * 0.5f + component2.cellHeight * 0.5f;
			UnityEngine.Vector3 vector = this.drag.transform.localPosition;
			vector += zero;
			this.drag.transform.localPosition = vector;
			this.dragWidget.SetRect(vector.x - size.x * 0.5f, vector.y - size.y * 0.5f, size.x, size.y);
		}
		public virtual void Start()
		{
		}
		public virtual void Update()
		{
		}
        protected void ClipSimpleButton()
        {
            UnityEngine.GameObject gameObject = this.scrollView.gameObject;
            UIPanel component = gameObject.GetComponent<UIPanel>();
            // Top and bottom edges of the visible area in the panel's parent space. They sit half
            // the clip height (baseClipRegion.w) above and below the clip offset, shifted by the
            // panel's own position.
            float num = component.baseClipRegion.w * 0.5f + component.clipOffset.y + component.transform.localPosition.y;
            float num2 = -component.baseClipRegion.w * 0.5f + component.clipOffset.y + component.transform.localPosition.y;
            for (int i = 0; i < this.grid.transform.childCount; i++)
            {
                UnityEngine.Transform child = this.grid.transform.GetChild(i);
                UnityEngine.Vector3 vector = child.localPosition + component.transform.localPosition + this.grid.transform.localPosition;
                SimpleButtonBase component2 = child.gameObject.GetComponent<SimpleButtonBase>();
                if (!(component2 == null))
                {
                    UnityEngine.Bounds bounds = this.boundDict[i];
                    // A button is disabled only when its bounds lie completely above the top or
                    // completely below the bottom, and any overlap keeps it enabled. Children with
                    // no SimpleButtonBase are skipped.
                    if (vector.y + bounds.center.y - bounds.extents.y > num || vector.y + bounds.center.y + bounds.extents.y < num2)
                    {
                        component2.SetEnable(false, false);
                    }
                    else
                    {
                        component2.SetEnable(true, false);
                    }
                }
            }
        }
	}
}
