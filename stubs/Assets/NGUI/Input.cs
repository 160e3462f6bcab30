// Stand-in for the NGUI library's input components (UIRoot, UICamera, UIButtonColor, UIButton, UIToggle, UIEventTrigger, UIInput, UIDragDropItem, UILocalize): no input happens; the event messages (OnPress, OnClick, OnDrag...) run their delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	// The UI is scaled to a fixed height, so the active height is the manual one.
	public int activeHeight
	{
		get { return manualHeight; }
	}
}

public class UICamera : MonoBehaviour
{
	private Camera mCam;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null)
			{
				mCam = GetComponent<Camera>();
			}
			return mCam;
		}
	}

	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	// The touch being processed; with no input it stays an idle touch.
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	// The object under the touch; nothing is ever hovered without input.
	public static GameObject hoveredObject;
}

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	[SerializeField] protected Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	[SerializeField] protected Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.gray;

	protected State mState = State.Normal;
	protected UIWidget mWidget;
	private Color mDefaultColor = Color.white;
	private bool mInitDone;

	// The colour of the Normal state, taken from the widget at first use.
	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
			if (mState == State.Normal && mWidget != null)
			{
				mWidget.color = value;
			}
		}
	}

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	protected void Init()
	{
		if (mInitDone)
		{
			return;
		}
		mInitDone = true;
		mWidget = GetComponent<UIWidget>();
		if (mWidget != null)
		{
			mDefaultColor = mWidget.color;
		}
	}

	// Shows the state's colour on the widget at once (there is no colour fade).
	public virtual void SetState(State state, bool instant)
	{
		Init();
		mState = state;
		if (mWidget == null)
		{
			return;
		}
		switch (state)
		{
			case State.Hover: mWidget.color = hover; break;
			case State.Pressed: mWidget.color = pressed; break;
			case State.Disabled: mWidget.color = disabledColor; break;
			default: mWidget.color = mDefaultColor; break;
		}
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (isEnabled)
		{
			SetState(isPressed ? State.Pressed : State.Normal, false);
		}
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private string mNormalSprite;
	private string mPressedSprite;
	private string mDisabledSprite;
	private UISprite mSprite;

	// A button with a collider is enabled while the collider is; one without, while the component is.
	public override bool isEnabled
	{
		get
		{
			if (!enabled)
			{
				return false;
			}
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value)
			{
				return;
			}
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
			}
			else
			{
				enabled = value;
			}
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public string normalSprite
	{
		get
		{
			InitSprite();
			return mNormalSprite;
		}
		set
		{
			InitSprite();
			mNormalSprite = value;
			if (mState == State.Normal && mSprite != null)
			{
				mSprite.spriteName = value;
			}
		}
	}

	public string pressedSprite
	{
		get { return mPressedSprite; }
		set
		{
			mPressedSprite = value;
			if (mState == State.Pressed && mSprite != null)
			{
				mSprite.spriteName = value;
			}
		}
	}

	public string disabledSprite
	{
		get { return mDisabledSprite; }
		set
		{
			mDisabledSprite = value;
			if (mState == State.Disabled && mSprite != null)
			{
				mSprite.spriteName = value;
			}
		}
	}

	private void InitSprite()
	{
		Init();
		if (mSprite == null)
		{
			mSprite = mWidget as UISprite;
			if (mSprite != null && mNormalSprite == null)
			{
				mNormalSprite = mSprite.spriteName;
			}
		}
	}

	// Besides the colour, the sprite of the state is shown when one is set.
	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		InitSprite();
		if (mSprite == null)
		{
			return;
		}
		string name = mNormalSprite;
		if (state == State.Pressed && !string.IsNullOrEmpty(mPressedSprite))
		{
			name = mPressedSprite;
		}
		else if (state == State.Disabled && !string.IsNullOrEmpty(mDisabledSprite))
		{
			name = mDisabledSprite;
		}
		if (!string.IsNullOrEmpty(name))
		{
			mSprite.spriteName = name;
		}
	}

	protected virtual void OnClick()
	{
		if (isEnabled)
		{
			EventDelegate.Execute(onClick);
		}
	}
}

public class UIToggle : UIWidgetContainer
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] private bool mIsActive = true;

	// Setting a new value runs onChange.
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value)
			{
				return;
			}
			mIsActive = value;
			EventDelegate.Execute(onChange);
		}
	}

	protected virtual void OnClick()
	{
		if (enabled)
		{
			value = !value;
		}
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected virtual void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}

	protected virtual void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] private string mValue = "";
	[SerializeField] private string mDefaultText = "";
	private UILabel mLabel;

	// Setting a new value runs onChange; the label shows the value, or the default text when empty.
	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (mValue == value)
			{
				return;
			}
			mValue = value;
			UpdateLabel();
			EventDelegate.Execute(onChange);
		}
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value;
			UpdateLabel();
		}
	}

	private void UpdateLabel()
	{
		if (mLabel == null)
		{
			mLabel = GetComponentInChildren<UILabel>();
		}
		if (mLabel != null)
		{
			mLabel.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
		}
	}
}

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction
	{
		None,
		Horizontal,
		Vertical,
		PressAndHold,
	}

	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag = false;
	public float pressAndHoldDelay = 1f;
	public bool interactable = true;

	protected UICamera.MouseOrTouch mTouch;
	protected bool mPressed;
	protected bool mDragging;
	protected float mPressTime;

	protected virtual void Start()
	{
	}

	// A press held for pressAndHoldDelay starts the drag of a PressAndHold item.
	protected virtual void Update()
	{
		if (restriction == Restriction.PressAndHold && mPressed && !mDragging && Time.time - mPressTime >= pressAndHoldDelay)
		{
			StartDragging();
		}
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!interactable)
		{
			return;
		}
		mPressed = isPressed;
		if (isPressed)
		{
			mTouch = UICamera.currentTouch;
			mPressTime = Time.time;
		}
	}

	protected virtual void OnDragStart()
	{
		if (!interactable || !enabled || mDragging)
		{
			return;
		}
		Vector2 delta = UICamera.currentTouch.totalDelta;
		if (restriction == Restriction.Horizontal && Mathf.Abs(delta.x) < Mathf.Abs(delta.y))
		{
			return;
		}
		if (restriction == Restriction.Vertical && Mathf.Abs(delta.y) < Mathf.Abs(delta.x))
		{
			return;
		}
		if (restriction == Restriction.PressAndHold)
		{
			return;
		}
		StartDragging();
	}

	private void StartDragging()
	{
		mTouch = UICamera.currentTouch;
		mDragging = true;
		OnDragDropStart();
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (mDragging && interactable)
		{
			OnDragDropMove(delta);
		}
	}

	protected virtual void OnDragEnd()
	{
		if (mDragging)
		{
			mDragging = false;
			OnDragDropRelease(UICamera.hoveredObject);
		}
	}

	protected virtual void OnDragDropStart()
	{
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
		OnDragDropEnd();
	}

	protected virtual void OnDragDropEnd()
	{
	}
}

public class UILocalize : MonoBehaviour
{
	public string key;
}
