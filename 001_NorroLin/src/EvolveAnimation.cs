/*
 * Runs an evolution show that Update drives in two timed phases. StartAnimation records each
 * partner's starting scale, sets the star icon to the rarity before evolving, shows the
 * pre-evolution player and plays the Animator state from its start. Update shrinks the partners to
 * zero over one second, hides their root, then waits 1.5 seconds and calls Finish, which swaps in
 * the post-evolution player and fires the end callback. SkipAnimation jumps the Animator to the
 * state's end and calls Finish at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Evolution show: the partner icons shrink into the player, then the player before evolution is
/// replaced by the player after it. SkipAnimation jumps to the end; the end callback runs once.
/// </summary>
public class EvolveAnimation : MonoBehaviour
{
	private enum Step
	{
		None,
		Partners,
		Evolve,
		End,
	}

	private const float PARTNERS_TIME = 1.0f;
	private const float EVOLVE_TIME = 1.5f;
	private const string STATE_NAME = "Evolution";

	public GameObject playerItemBefore;
	public GameObject playerItemAfter;

	private Step step = Step.None;
	private float time;
	private List<PlayerItem> partners;
	private List<Vector3> partnerScales;
	private Transform partnersRoot;
	private Action onEnd;
	private Animator animator;

	public void StartAnimation(int rarityBefore, List<PlayerItem> partners, Transform partnersRoot, Action onEnd)
	{
		this.partners = (partners != null) ? partners : new List<PlayerItem>();
		this.partnersRoot = partnersRoot;
		this.onEnd = onEnd;
		// Kept index for index with partners, so Update can scale item i down from its own
		// starting size.
		partnerScales = new List<Vector3>();
		foreach (PlayerItem item in this.partners)
		{
			partnerScales.Add(item.transform.localScale);
		}

		// The stars show the rarity the player starts from.
		Transform rarity = transform.FindChild("Rarity");
		if (rarity != null)
		{
			WidgetCommonRarityIcon.Options options = new WidgetCommonRarityIcon.Options();
			options.rarityId = rarityBefore;
			WidgetCommonRarityIcon.Create(rarity.gameObject, options);
		}

		playerItemBefore.SetActive(true);
		playerItemAfter.SetActive(false);
		animator = GetComponent<Animator>();
		if (animator != null)
		{
			animator.Play(STATE_NAME, 0, 0f);
		}
		time = 0f;
		step = Step.Partners;
	}

	public void SkipAnimation()
	{
		// Keeps Finish and onEnd from running before StartAnimation or a second time.
		if (step == Step.None || step == Step.End)
		{
			return;
		}
		if (animator != null)
		{
			animator.Play(STATE_NAME, 0, 1f);
		}
		Finish();
	}

	private void Update()
	{
		switch (step)
		{
		case Step.Partners:
			time += Time.deltaTime;
			// After 0.4 seconds, for example, rate is 0.4 and each partner is at 60% of its
			// starting scale.
			float rate = Mathf.Clamp01(time / PARTNERS_TIME);
			for (int i = 0; i < partners.Count; i++)
			{
				if (partners[i] != null)
				{
					partners[i].transform.localScale = Vector3.Lerp(partnerScales[i], Vector3.zero, rate);
				}
			}
			if (rate >= 1f)
			{
				if (partnersRoot != null)
				{
					partnersRoot.gameObject.SetActive(false);
				}
				// Restarting the clock makes the Evolve wait count from the end of the shrink.
				time = 0f;
				step = Step.Evolve;
			}
			break;
		case Step.Evolve:
			time += Time.deltaTime;
			if (time >= EVOLVE_TIME)
			{
				Finish();
			}
			break;
		}
	}

	private void Finish()
	{
		// A skip can land mid-shrink, so the partners are hidden here as well.
		if (partnersRoot != null)
		{
			partnersRoot.gameObject.SetActive(false);
		}
		playerItemBefore.SetActive(false);
		playerItemAfter.SetActive(true);
		step = Step.End;
		if (onEnd != null)
		{
			onEnd();
		}
	}
}
