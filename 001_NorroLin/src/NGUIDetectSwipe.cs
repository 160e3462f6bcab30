using UnityEngine;

/// <summary>
/// Swipe detector on an NGUI collider. A press starts a swipe, drags move it, and the release is
/// judged in Update: a move longer than dragThreshold on an allowed axis is a swipe in that
/// direction, anything else cancels.
/// </summary>
public abstract class NGUIDetectSwipe : MonoBehaviour
{
	public enum Direction
	{
		None,
		Up,
		Down,
		Left,
		Right,
	}

	public enum CheckDirection
	{
		Horizontal,
		Vertical,
		Both,
	}

	public CheckDirection checkDirection = CheckDirection.Horizontal;
	public float dragThreshold = 40f;

	private bool isTouching = false;
	private bool isReleased = false;
	private Vector3 totalDelta = Vector3.zero;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!isReleased)
		{
			return;
		}
		isReleased = false;

		Direction dir = GetDirection(totalDelta);
		if (dir == Direction.None)
		{
			OnCancelSwipe();
		}
		else
		{
			OnSwipe(dir, totalDelta);
		}
	}

	/// <summary>
	/// Returning false makes the detector ignore new touches.
	/// </summary>
	protected virtual bool CheckTouch()
	{
		return true;
	}

	protected abstract void OnStartSwipe();

	protected virtual void OnCancelSwipe()
	{
	}

	protected virtual void OnSwipe(Direction dir, Vector3 delta)
	{
	}

	protected virtual void OnMove(Vector3 delta)
	{
	}

	private Direction GetDirection(Vector3 delta)
	{
		float absX = Mathf.Abs(delta.x);
		float absY = Mathf.Abs(delta.y);
		bool horizontal;
		switch (checkDirection)
		{
		case CheckDirection.Horizontal:
			horizontal = true;
			break;
		case CheckDirection.Vertical:
			horizontal = false;
			break;
		default:
			horizontal = absX >= absY;
			break;
		}
		if (horizontal)
		{
			if (absX <= dragThreshold)
			{
				return Direction.None;
			}
			return (delta.x < 0f) ? Direction.Left : Direction.Right;
		}
		if (absY <= dragThreshold)
		{
			return Direction.None;
		}
		return (delta.y < 0f) ? Direction.Down : Direction.Up;
	}

	// NGUI events from UICamera.
	protected virtual void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (!CheckTouch())
			{
				return;
			}
			isTouching = true;
			isReleased = false;
			totalDelta = Vector3.zero;
			OnStartSwipe();
		}
		else if (isTouching)
		{
			isTouching = false;
			isReleased = true;
		}
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (!isTouching)
		{
			return;
		}
		totalDelta += new Vector3(delta.x, delta.y, 0f);
		OnMove(totalDelta);
	}
}
