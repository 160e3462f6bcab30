/*
 * Plays an in or out animator state and reports when it ends. PlayAnimation records the step and
 * callback, activates the object and restarts the state at the given speed. Update polls for the
 * end, runs the callback and, after the out state, deactivates the object. PreRender chains in and
 * out at maximum speed at zero scale and restores the scale at the end.
 */
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class WidgetAbilityGet : MonoBehaviour
	{
		private enum Step
		{
			Init,
			InAnimation,
			OutAnimation,
			Finish,
		}

		private const string InAnimation = "WidgetAbilityGet_In";
		private const string OutAnimation = "WidgetAbilityGet_Out";

		[SerializeField]
		private Animator m_Animator;
		[SerializeField]
		private Transform m_MainMove;

		private System.Action m_CompleteCallback;

		private Step m_Step;

		private void Reset()
		{
			Transform t = transform;
			m_Animator = t.GetComponent<Animator>();

			m_MainMove = t.FindChild("MainMove");
		}

		public void PreRender()
		{
			// Zero scale keeps the pass invisible, and float.MaxValue speed makes both states
			// reach their end almost at once.
			transform.localScale = Vector3.zero;
			PlayInAnimation(float.MaxValue, () => {
				PlayOutAnimation(float.MaxValue, () => {
					transform.localScale = Vector3.one;
				});
			});
		}

		public void PlayInAnimation(float speed, System.Action completeCallback = null)
		{
			PlayAnimation(Step.InAnimation, InAnimation, speed, completeCallback);
		}

		public void PlayOutAnimation(float speed, System.Action completeCallback = null)
		{
			PlayAnimation(Step.OutAnimation, OutAnimation, speed, completeCallback);
		}

		private void PlayAnimation(Step step, string stateName, float speed, System.Action completeCallback)
		{
			m_Step = step;
			m_CompleteCallback = completeCallback;

			gameObject.SetActive(true);
			m_MainMove.gameObject.SetActive(false);
			m_Animator.speed = speed;
			m_Animator.Play(stateName, 0, 0f);
		}

		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			var state = animator.GetCurrentAnimatorStateInfo(0);
			return 1f <= state.normalizedTime && state.IsName(stateName);
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;

			case Step.InAnimation:
				if (IsFinishedAnimation(m_Animator, InAnimation))
				{
					// Step becomes Finish before the callback because the callback may start the
					// next animation, as PreRender's does, which sets its own step.
					m_Step = Step.Finish;
					OnCompleteAnimation();
				}
				break;

			case Step.OutAnimation:
				if (IsFinishedAnimation(m_Animator, OutAnimation))
				{
					m_Step = Step.Finish;
					OnCompleteAnimation();
					// The callback runs before deactivation, so PreRender's restore of the scale
					// happens first.
					Hide(false);
				}
				break;

			case Step.Finish:
				break;
			}
		}

		private void OnCompleteAnimation()
		{
			if (m_CompleteCallback != null)
			{
				m_CompleteCallback();
			}
		}

		public void Hide(bool isForce)
		{
			if (isForce)
			{
				// Rebind returns the animated properties to their defaults, so a forced hide does
				// not leave a mid-animation pose.
				m_Animator.Rebind();
			}

			gameObject.SetActive(false);
		}
	}
}
