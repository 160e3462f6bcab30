// Stand-in for the NGUI library's tweens (UITweener, TweenPosition, TweenAlpha, TweenRotation, TweenScale, TypewriterEffect): a playing tween jumps to its end at its next Update and then calls onFinished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
	}

	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private Direction mDirection = Direction.Forward;

	// A tween plays while it is enabled. Its next Update shows the end of the played direction; the
	// tween then stops and runs onFinished (which may play it again).
	protected virtual void Update()
	{
		Sample(mDirection == Direction.Reverse ? 0f : 1f);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	private void Play(bool forward)
	{
		mDirection = forward ? Direction.Forward : Direction.Reverse;
		enabled = true;
	}

	// Shows the start of the current direction.
	public void ResetToBeginning()
	{
		Sample(mDirection == Direction.Reverse ? 1f : 0f);
	}

	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	// Applies the value at factor (0 = from, 1 = to).
	protected abstract void Sample(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp.style = Style.Once;
		comp.duration = duration;
		comp.mDirection = Direction.Forward;
		comp.enabled = true;
		return comp;
	}

	// A zero-length tween is at its end at once and does not play.
	protected void EndIfInstant()
	{
		if (duration <= 0f)
		{
			Sample(1f);
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.EndIfInstant();
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	private UIRect mRect;

	protected override void Sample(float factor)
	{
		if (mRect == null)
		{
			mRect = GetComponent<UIRect>();
		}
		if (mRect != null)
		{
			mRect.alpha = Mathf.Lerp(from, to, factor);
		}
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		UIRect rect = go.GetComponent<UIRect>();
		comp.from = rect != null ? rect.alpha : 1f;
		comp.to = alpha;
		comp.EndIfInstant();
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.EndIfInstant();
		return comp;
	}
}

// Types its label's text out; here the whole text shows at the first Update after it starts.
[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
	private bool mActive;

	public bool isActive
	{
		get { return mActive; }
	}

	protected virtual void OnEnable()
	{
		mActive = true;
	}

	protected virtual void Update()
	{
		if (mActive)
		{
			Finish();
		}
	}

	public void ResetToBeginning()
	{
		mActive = true;
	}

	public void Finish()
	{
		mActive = false;
	}
}
