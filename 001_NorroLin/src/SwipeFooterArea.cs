using UnityEngine;

/// <summary>
/// Swipe area of SwipeFooter. With TouchReleaseCheck on, a swipe is judged when the finger is
/// released; with it off, the swipe fires as soon as the drag passes dragThreshold and the release
/// only ends the touch.
/// </summary>
public class SwipeFooterArea : NGUIDetectSwipe
{
	public delegate void CallbackMove(Vector3 delta);
	public delegate void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta);
	public delegate void CallbackCancel();

	public CallbackMove callbackMove;
	public CallbackSwipe callbackSwipe;
	public CallbackCancel callbackCancel;

	public bool TouchReleaseCheck = true;

	private bool bCheckTouch = true;
	private bool bSwipedInTouch = false;

	public bool GetCheckTouch()
	{
		return bCheckTouch;
	}

	public void SetCheckTouch(bool sw)
	{
		bCheckTouch = sw;
	}

	protected override bool CheckTouch()
	{
		return bCheckTouch;
	}

	protected override void OnStartSwipe()
	{
		bSwipedInTouch = false;
	}

	protected override void OnMove(Vector3 delta)
	{
		if (callbackMove != null)
		{
			callbackMove(delta);
		}
		if (!TouchReleaseCheck && !bSwipedInTouch && Mathf.Abs(delta.x) > dragThreshold)
		{
			bSwipedInTouch = true;
			if (callbackSwipe != null)
			{
				callbackSwipe((delta.x < 0f) ? Direction.Left : Direction.Right, delta);
			}
		}
	}

	protected override void OnSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta)
	{
		if (bSwipedInTouch)
		{
			return;
		}
		if (callbackSwipe != null)
		{
			callbackSwipe(dir, delta);
		}
	}

	protected override void OnCancelSwipe()
	{
		if (bSwipedInTouch)
		{
			return;
		}
		if (callbackCancel != null)
		{
			callbackCancel();
		}
	}
}
