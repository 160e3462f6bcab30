using UnityEngine;

/// <summary>
/// Swipe area of SwipeFooter. With TouchReleaseCheck on, a swipe is judged when the finger is
/// released; with it off, the swipe fires as soon as the drag passes dragThreshold and the release
/// only ends the touch.
/// </summary>
public class SwipeFooterArea : SwipePlayerArea
{
	public bool TouchReleaseCheck = true;

	private bool bSwipedInTouch = false;

	protected override void OnStartSwipe()
	{
		bSwipedInTouch = false;
	}

	protected override void OnMove(Vector3 delta)
	{
		base.OnMove(delta);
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
		base.OnSwipe(dir, delta);
	}

	protected override void OnCancelSwipe()
	{
		if (bSwipedInTouch)
		{
			return;
		}
		base.OnCancelSwipe();
	}
}
