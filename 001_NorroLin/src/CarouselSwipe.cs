using UnityEngine;

/// <summary>
/// Swipe area of a CarouselControl. While a finger drags a carousel, IsSwiping is on for every
/// carousel, so the items on its pages ignore taps and drags.
/// </summary>
public class CarouselSwipe : NGUIDetectSwipe
{
	public delegate void CallbackSwipe(NGUIDetectSwipe.Direction dir);

	public static bool IsSwiping { get; private set; }

	public CallbackSwipe callbackSwipe;

	public static void ResetSwipping()
	{
		IsSwiping = false;
	}

	protected override void OnStartSwipe()
	{
	}

	protected override void OnMove(Vector3 delta)
	{
		if (Mathf.Abs(delta.x) > dragThreshold)
		{
			IsSwiping = true;
		}
	}

	protected override void OnSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta)
	{
		IsSwiping = false;
		if (callbackSwipe != null)
		{
			callbackSwipe(dir);
		}
	}

	protected override void OnCancelSwipe()
	{
		IsSwiping = false;
	}

	private void OnDisable()
	{
		IsSwiping = false;
	}
}
