/*
 * Shows a team rating change: it plays an up or down open animation, counts the rate label from
 * the old to the new value, then plays a close animation and destroys itself. Create instantiates
 * the prefab under a parent, and PlayOpenAnimation starts the sequence. Update polls the Animator
 * each frame to step through the Step states. A number-changing animation on the after label
 * triggers the close once its count ends.
 */
using UnityEngine;
using System;
using Torravan;

public class TeamRateChangeAnimation : MonoBehaviour
{
	private enum Step
	{
		Init,			// not started
		OpenAnimation,
		LoopAnimation,	// looping OpenAnimation
		CloseAnimation,
		Finish,			// after CloseAnimation. Hide()
	}
	
	private static readonly string UpOpenAnimation = "TeamRateUp_Open";
	private static readonly string UpLoopAnimation = "TeamRateUp_Loop";
	private static readonly string UpCloseAnimation = "TeamRateUp_Close";
	
	private static readonly string DownOpenAnimation = "TeamRateDown_Open";
	private static readonly string DownLoopAnimation = "TeamRateDown_Loop";
	private static readonly string DownCloseAnimation = "TeamRateDown_Close";
	
	[SerializeField]
	private float m_RateAnimationPerSeconds;
	
	[SerializeField]
	private Animator m_Animator;
	
	[SerializeField]
	private UILabel m_ChangeLabel;
	
	[SerializeField]
	private UILabel m_BeforeRateLabel;
	
	[SerializeField]
	private UILabel m_AfterRateLabel;
	
	private int m_BeforeRate;
	private int m_AfterRate;
	
	private bool m_IsUpAnimation = true;
	private string m_PlayingStateName;
	private Action m_OnCloseTriggerCallback;
	
	private Step m_Step = Step.Init;
	
	public static TeamRateChangeAnimation Create(GameObject parent)
	{
		GameObject prefab = BundleResource.Load<GameObject>("AnimationData/FormationTop/TeamRateChange.prefab");
		GameObject root = NGUITools.AddChild(parent, prefab);
		
		TeamRateChangeAnimation animation = root.GetComponent<TeamRateChangeAnimation>();
		animation.Init();
		
		return animation;
	}

	private void Init()
	{
		
	}

	/// <summary>
	/// Unity calls Reset in the editor; it fills the serialized fields from the prefab's child
	/// hierarchy.
	/// </summary>
	private void Reset()
	{
		Transform root = transform;
		
		m_RateAnimationPerSeconds = 15f;
		m_Animator = root.GetComponent<Animator>();
		m_ChangeLabel = root.FindChild("Label_Title").GetComponent<UILabel>();
		
		Transform beforeRateRoot = root.FindChild("PresentRate");
		m_BeforeRateLabel = beforeRateRoot.FindChild("Label_Rate").GetComponent<UILabel>();
		
		Transform afterRateRoot = root.FindChild("ChangeRate");
		m_AfterRateLabel = afterRateRoot.FindChild("Label_Rate").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// Rates that are equal or falling both take the down branch; for example, 1200 to 1250 plays
	/// the up animations and 1250 to 1200 plays the down ones.
	/// </summary>
	public void PlayOpenAnimation(int beforeRate, int afterRate, Action onCloseTriggerCallback)
	{
		m_BeforeRate = beforeRate;
		m_AfterRate = afterRate;
		
		m_BeforeRateLabel.text = beforeRate.ToString();
		m_AfterRateLabel.text = beforeRate.ToString(); // should be same for before animation
		
		m_OnCloseTriggerCallback = onCloseTriggerCallback;
		
		Step nextStep = Step.OpenAnimation;
		
		if (beforeRate < afterRate)
		{
			// up animation
			m_IsUpAnimation = true;
			m_ChangeLabel.text = LocalizationProxy.instance.GetKey("Formation.TeamRating.Up");
			PlayAnimation(UpOpenAnimation, nextStep);
		}
		else
		{
			// down animation
			m_IsUpAnimation = false;
			m_ChangeLabel.text = LocalizationProxy.instance.GetKey("Formation.TeamRating.Down");
			PlayAnimation(DownOpenAnimation, nextStep);
		}
	}

	private void PlayLoopAnimation()
	{
		Step nextStep = Step.LoopAnimation;

		if (m_IsUpAnimation)
		{
			PlayAnimation(UpLoopAnimation, nextStep);
		}
		else
		{
			PlayAnimation(DownLoopAnimation, nextStep);
		}
	}

	private void PlayCloseAnimation()
	{
		Step nextStep = Step.CloseAnimation;
		
		if (m_IsUpAnimation)
		{
			PlayAnimation(UpCloseAnimation, nextStep);
		}
		else
		{
			PlayAnimation(DownCloseAnimation, nextStep);
		}
	}
	
	/// <summary>
	/// Restarting the state at normalized time 0 on layer 0 keeps IsFinishedAnimation from seeing
	/// the previous state's completion; Update acts on the new step from the next frame.
	/// </summary>
	private void PlayAnimation(string stateName, Step step)
	{
		m_Step = step;
		
		m_PlayingStateName = stateName;
		m_Animator.Play(stateName, 0, 0f);
	}
	
	/// <summary>
	/// Finished means layer 0 is in the named state and has reached at least one full play-through.
	/// </summary>
	private bool IsFinishedAnimation(Animator animator, string stateName)
	{
		AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		return animatorStateInfo.normalizedTime >= 1f && animatorStateInfo.IsName(stateName);
	}
	
	/// <summary>
	/// Runs the callback given to PlayOpenAnimation, if one was given.
	/// </summary>
	private void OnAnimationEventCloseTrigger()
	{
		if (m_OnCloseTriggerCallback != null)
		{
			m_OnCloseTriggerCallback();
		}
	}
	
	private void Hide()
	{
		GameObject.Destroy(gameObject);
	}
	
	private void Update()
	{
		switch (m_Step)
		{
		case Step.Init:
			break;
			
		case Step.OpenAnimation:
			if (IsFinishedAnimation(m_Animator, m_PlayingStateName))
			{
				// The loop animation plays while the after label counts from the before rate to
				// the after rate; the close animation starts only when that count completes.
				NumberChangingAnimation numAnimation = NumberChangingAnimation.Create(m_AfterRateLabel.gameObject);
				numAnimation.RunAnimationWithPerSeconds(m_RateAnimationPerSeconds, m_BeforeRate, m_AfterRate, ()=>
				{
					PlayCloseAnimation();
				});
				
				PlayLoopAnimation();
			}
			break;
			
		// Nothing is polled while looping, because the number animation callback moves the
		// sequence on.
		case Step.LoopAnimation:
			break;
			
		case Step.CloseAnimation:
			// Once the close animation completes, the whole object is destroyed.
			if (IsFinishedAnimation(m_Animator, m_PlayingStateName))
			{
				Hide();
			}
			break;
			
		case Step.Finish:
			break;
		}
	}
}
