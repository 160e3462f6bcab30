/*
 * Plays a two-phase rebirth show driven by Update. StartAnimation must run first: it loads the
 * before and after grade textures and sets step to Merge. Update then shrinks the partner to
 * nothing over MERGE_TIME, swaps the before grade for the after grade, and waits RESULT_TIME in
 * Result before calling Finish. SkipAnimation jumps the Animator clip to its last frame and calls
 * Finish at once, and Finish leaves step at End, where Update does nothing.
 */
using System;
using UnityEngine;
using Torravan;

/// <summary>
/// Rebirth (awakening) show: the partner merges into the player, then the rebirth grade turns to
/// the grade after the result. SkipAnimation jumps to the end; the end callback runs once.
/// </summary>
public class Rebirth : MonoBehaviour
{
	public enum RebirthResult
	{
		Success,
		FailStay,
		FailDown,
	}

	private enum Step
	{
		None,
		Merge,
		Result,
		End,
	}

	private const float MERGE_TIME = 1.0f;
	private const float RESULT_TIME = 1.5f;

	public GameObject playerItemBefore;
	public GameObject playerItemPartner;
	public UITexture rebirthGradeBefore;
	public UITexture rebirthGradeAfter;
	public GameObject background;

	private Step step = Step.None;
	private float time;
	private Action onEnd;
	private RebirthResult result;
	private Animator animator;
	private Vector3 partnerScale;

	public void StartAnimation(Action onEnd, int rebirthsBefore, RebirthResult result)
	{
		this.onEnd = onEnd;
		this.result = result;

		if (rebirthGradeBefore == null)
		{
			rebirthGradeBefore = FindOrCreateTexture("RebirthGradeBefore");
		}
		if (rebirthGradeAfter == null)
		{
			rebirthGradeAfter = FindOrCreateTexture("RebirthGradeAfter");
		}
		// Success adds one, FailStay keeps the count, and FailDown subtracts one but never goes
		// below zero; e.g. 3 with FailDown gives 2, and 0 with FailDown stays 0.
		int rebirthsAfter = rebirthsBefore;
		if (result == RebirthResult.Success)
		{
			rebirthsAfter++;
		}
		else if (result == RebirthResult.FailDown)
		{
			rebirthsAfter = Mathf.Max(0, rebirthsAfter - 1);
		}
		// The lambdas capture these locals, so each texture callback writes to the UITexture
		// chosen here even if it arrives later.
		UITexture before = rebirthGradeBefore;
		UITexture after = rebirthGradeAfter;
		SingletonMono<PlayerItemTextureLoader>.instance.GetRebirthCountTexture(rebirthsBefore, (Texture2D texture) => { before.mainTexture = texture; });
		SingletonMono<PlayerItemTextureLoader>.instance.GetRebirthCountTexture(rebirthsAfter, (Texture2D texture) => { after.mainTexture = texture; });
		rebirthGradeBefore.gameObject.SetActive(true);
		rebirthGradeAfter.gameObject.SetActive(false);

		// The partner's scale is kept as the start point of the merge shrink.
		partnerScale = playerItemPartner.transform.localScale;
		animator = GetComponent<Animator>();
		if (animator != null)
		{
			// The Animator state name must match the result's enum name; normalized time 0 starts
			// the clip, and SkipAnimation uses 1 to jump to its end.
			animator.Play(result.ToString(), 0, 0f);
		}
		time = 0f;
		step = Step.Merge;
	}

	public void SkipAnimation()
	{
		// Before StartAnimation or after Finish there is nothing to skip, which also keeps onEnd
		// from running a second time.
		if (step == Step.None || step == Step.End)
		{
			return;
		}
		if (animator != null)
		{
			animator.Play(result.ToString(), 0, 1f);
		}
		Finish();
	}

	public void HideBackground()
	{
		if (background != null)
		{
			background.SetActive(false);
		}
	}

	private void Update()
	{
		switch (step)
		{
		case Step.Merge:
			time += Time.deltaTime;
			// rate runs from 0 to 1 over MERGE_TIME; e.g. after 0.5 s it is 0.5 and the partner is
			// at half its starting scale.
			float rate = Mathf.Clamp01(time / MERGE_TIME);
			playerItemPartner.transform.localScale = Vector3.Lerp(partnerScale, Vector3.zero, rate);
			if (rate >= 1f)
			{
				playerItemPartner.SetActive(false);
				rebirthGradeBefore.gameObject.SetActive(false);
				rebirthGradeAfter.gameObject.SetActive(true);
				// time is reset so the Result phase counts its own RESULT_TIME from the moment of
				// the grade swap.
				time = 0f;
				step = Step.Result;
			}
			break;
		case Step.Result:
			time += Time.deltaTime;
			if (time >= RESULT_TIME)
			{
				Finish();
			}
			break;
		}
	}

	private void Finish()
	{
		// This repeats the end-of-merge swap because a skip can arrive during Merge, before that
		// swap has happened.
		playerItemPartner.SetActive(false);
		rebirthGradeBefore.gameObject.SetActive(false);
		rebirthGradeAfter.gameObject.SetActive(true);
		// step becomes End before the callback, so a SkipAnimation made from inside onEnd returns
		// early.
		step = Step.End;
		if (onEnd != null)
		{
			onEnd();
		}
	}

	private UITexture FindOrCreateTexture(string childName)
	{
		// An existing child of that name is reused; otherwise a new child is added. In both cases
		// the object is renamed and given a UITexture.
		Transform t = transform.FindChild(childName);
		GameObject go = (t != null) ? t.gameObject : NGUITools.AddChild(gameObject);
		go.name = childName;
		return GameObjectHelper.TryAddComponent<UITexture>(go);
	}
}
