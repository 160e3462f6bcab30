using UnityEngine;

/// <summary>
/// NGUI drag and drop item for icons: the drag itself is UIDragDropItem's. On release over
/// another droppable icon the dragged icon goes back to where it started and, with changeOnDrop,
/// the two are swapped; anywhere else it returns to its start. The icon itself is dragged; with
/// emptyOnDrag it is lifted out of its slot's parent meanwhile (the slot left empty, the icon kept
/// shown) and put back when dropped. stacked draws it above the icons it passes over.
/// </summary>
public class NGUIDragDropItem : UIDragDropItem
{
	private const int STACK_DEPTH = 100;

	public float returnSec = 0.2f;
	public bool emptyOnDrag = false;
	public bool changeOnDrop = true;
	public bool stacked = false;

	private Vector3 dragStartPosition;
	private Transform returnTarget;
	private Vector3 returnFrom;
	private float returnTime;
	private float returnDuration;
	private Transform slotParent;

	protected override void Update()
	{
		base.Update();
		if (returnTarget == null)
		{
			return;
		}
		returnTime += Time.deltaTime;
		float t = (returnDuration > 0f) ? Mathf.Clamp01(returnTime / returnDuration) : 1f;
		returnTarget.localPosition = Vector3.Lerp(returnFrom, dragStartPosition, t);
		if (t >= 1f)
		{
			returnTarget = null;
		}
	}

	protected override void OnDragDropStart()
	{
		returnTarget = null;
		dragStartPosition = transform.localPosition;
		if (emptyOnDrag)
		{
			slotParent = transform.parent;
			transform.parent = slotParent.parent;
		}
		base.OnDragDropStart();
		if (stacked)
		{
			SetWidgetDepth(STACK_DEPTH);
		}
	}

	protected override void OnDragDropEnd()
	{
		base.OnDragDropEnd();
		if (stacked)
		{
			SetWidgetDepth(-STACK_DEPTH);
		}
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		if (slotParent != null)
		{
			transform.parent = slotParent;
			slotParent = null;
		}
		GameObject target = FindDropTarget(surface);
		if (target != null && changeOnDrop)
		{
			BeginBackDrag(target);
			SwapIcon(target, gameObject);
		}
		else
		{
			registReturnAnimation(gameObject, returnSec);
		}
		OnDragDropEnd();
	}

	/// <summary>
	/// Moves the source back to its start position over returnSec seconds (at once for zero).
	/// </summary>
	protected virtual void registReturnAnimation(GameObject source, float returnSec)
	{
		returnTarget = source.transform;
		returnFrom = returnTarget.localPosition;
		returnTime = 0f;
		returnDuration = returnSec;
		if (returnSec <= 0f)
		{
			returnTarget.localPosition = dragStartPosition;
			returnTarget = null;
		}
	}

	/// <summary>
	/// Puts the dragged icon back at its start at once, before it is swapped with the surface.
	/// </summary>
	protected virtual void BeginBackDrag(GameObject surface)
	{
		returnTarget = null;
		transform.localPosition = dragStartPosition;
	}

	private void SetWidgetDepth(int offset)
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widget.depth += offset;
		}
	}

	protected virtual void SwapIcon(GameObject surface, GameObject source)
	{
	}

	protected virtual bool CheckDropableArea(GameObject target)
	{
		NGUIDragDropItem item = target.GetComponent<NGUIDragDropItem>();
		return item != null && item.enabled;
	}

	/// <summary>
	/// The surface under the finger may be a child of the icon; its parents are searched too.
	/// </summary>
	private GameObject FindDropTarget(GameObject surface)
	{
		Transform t = (surface != null) ? surface.transform : null;
		while (t != null)
		{
			if (t.gameObject != gameObject && CheckDropableArea(t.gameObject))
			{
				return t.gameObject;
			}
			t = t.parent;
		}
		return null;
	}
}
