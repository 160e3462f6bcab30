// Stand-in for the NGUI library's panels, scroll views and bars (UIPanel, UIScrollView, UIDragScrollView, UICenterOnChild, UIProgressBar, UISlider, UIScrollBar): no drawing, no input.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] private float mAlpha = 1f;
	[SerializeField] private int mDepth = 0;
	[SerializeField] private Vector2 mClipOffset = Vector2.zero;
	// Clip rectangle in local space: x, y centre, z width, w height. Zero size means no clipping.
	[SerializeField] private Vector4 mClipRange = Vector4.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	// The clip rectangle moved by the clip offset; the screen when the panel does not clip.
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipRange.z <= 0f || mClipRange.w <= 0f)
			{
				return new Vector4(0f, 0f, Screen.width, Screen.height);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	// Sets the clip rectangle from its bottom-left corner and size.
	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
	}

	public Vector2 GetViewSize()
	{
		Vector4 cr = finalClipRegion;
		return new Vector2(cr.z, cr.w);
	}
}

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public float momentumAmount = 35f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public UICenterOnChild centerOnChild;
	public OnDragNotification onDragStarted;
	public OnDragNotification onStoppedMoving;

	private UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	// No input reaches the stand-in, so the view is never being dragged.
	public bool isDragging
	{
		get { return false; }
	}

	// Bounds of the content's widgets in the scroll view's local space.
	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	// Moves the content while the clip region stays put on screen.
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars(false);
	}

	// Scrolls back so that the content's top-left corner meets the clip region's.
	public void ResetPosition()
	{
		UIPanel p = panel;
		if (p == null)
		{
			return;
		}
		Bounds b = bounds;
		Vector4 cr = p.finalClipRegion;
		Vector3 offset = Vector3.zero;
		if (movement != Movement.Vertical)
		{
			offset.x = (cr.x - cr.z * 0.5f) - b.min.x;
		}
		if (movement != Movement.Horizontal)
		{
			offset.y = (cr.y + cr.w * 0.5f) - b.max.y;
		}
		if (offset.x != 0f || offset.y != 0f)
		{
			MoveRelative(offset);
		}
		else
		{
			UpdateScrollbars(false);
		}
	}

	// Sets the bars' values from how far the content is scrolled.
	public void UpdateScrollbars(bool recalculateBounds)
	{
		UIPanel p = panel;
		if (p == null || (horizontalScrollBar == null && verticalScrollBar == null))
		{
			return;
		}
		Bounds b = bounds;
		Vector4 cr = p.finalClipRegion;
		if (horizontalScrollBar != null)
		{
			UpdateBar(horizontalScrollBar, b.size.x, cr.z, (cr.x - cr.z * 0.5f) - b.min.x);
		}
		if (verticalScrollBar != null)
		{
			UpdateBar(verticalScrollBar, b.size.y, cr.w, b.max.y - (cr.y + cr.w * 0.5f));
		}
	}

	private static void UpdateBar(UIProgressBar bar, float contentSize, float viewSize, float scrolled)
	{
		bool scrollable = contentSize > viewSize && viewSize > 0f;
		bar.value = scrollable ? Mathf.Clamp01(scrolled / (contentSize - viewSize)) : 0f;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	protected virtual void Start()
	{
		if (scrollView == null)
		{
			scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	private UIScrollView mScrollView;

	protected virtual void OnEnable()
	{
		FindScrollView();
	}

	private void FindScrollView()
	{
		mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScrollView != null)
		{
			mScrollView.centerOnChild = this;
		}
	}

	// Scrolls the active child nearest to the clip region's centre into the centre and reports it.
	public void Recenter()
	{
		if (mScrollView == null)
		{
			FindScrollView();
		}
		if (mScrollView == null || mScrollView.panel == null)
		{
			return;
		}
		Transform pt = mScrollView.panel.transform;
		Vector4 cr = mScrollView.panel.finalClipRegion;
		Vector3 centerLocal = new Vector3(cr.x, cr.y, 0f);
		Vector3 centerWorld = pt.TransformPoint(centerLocal);
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy)
			{
				continue;
			}
			float d = (t.position - centerWorld).sqrMagnitude;
			if (d < min)
			{
				min = d;
				closest = t;
			}
		}
		if (closest == null)
		{
			return;
		}
		Vector3 offset = pt.InverseTransformPoint(closest.position) - centerLocal;
		offset.z = 0f;
		if (mScrollView.movement == UIScrollView.Movement.Horizontal)
		{
			offset.y = 0f;
		}
		else if (mScrollView.movement == UIScrollView.Movement.Vertical)
		{
			offset.x = 0f;
		}
		mScrollView.MoveRelative(-offset);
		if (onCenter != null)
		{
			onCenter(closest.gameObject);
		}
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public Transform thumb;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected float mAlpha = 1f;

	// Setting a new value runs onChange.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v)
			{
				return;
			}
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
}
