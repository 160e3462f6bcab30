/*
 * Plays a one-shot burst animation, then calls an optional callback and destroys itself. Create
 * instantiates the prefab under a parent. The public PlayAnimation plays at speed 1, while
 * PreRender plays at float.MaxValue with zero scale and no callback. Update polls the animator
 * during the Animation step and calls OnFinished once the named state has played through.
 */
using System;
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiIconBurstEffect : MonoBehaviour
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		private const string AnimationStateName = "MatchKadai_IconBurstEffect";

		[SerializeField]
		private Animator m_Animator;

		private Action m_CompleteCallback;
		private Step m_Step;

		// ------------------------------------
		// private [method]
		// ------------------------------------

		public static MatchKadaiIconBurstEffect Create(GameObject parent, GameObject prefab)
		{
			GameObject instance = NGUITools.AddChild(parent, prefab);

			MatchKadaiIconBurstEffect component = instance.GetComponent<MatchKadaiIconBurstEffect>();
			component.Init();
			return component;
		}

		private void Init()
		{

		}

		private void Reset()
		{
			Transform top = transform;
			m_Animator = top.GetComponent<Animator>();
		}

		public void PreRender()
		{
			transform.localScale = Vector3.zero;
			PlayAnimation(float.MaxValue, null);
		}

		public void PlayAnimation(Action completeCallback)
		{
			PlayAnimation(1f, completeCallback);
		}

		private void PlayAnimation(float speed, Action completeCallback)
		{
			// The callback is stored before playback, so a later call replaces an earlier call's
			// callback.
			m_CompleteCallback = completeCallback;
			m_Step = Step.Animation;
			m_Animator.speed = speed;
			m_Animator.Play(AnimationStateName, 0, 0f);
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;
			case Step.Animation:
				if (IsFinishedAnimation(m_Animator, AnimationStateName))
				{
					OnFinished();
				}
				break;
			}
		}

		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			return 1f <= stateInfo.normalizedTime && stateInfo.IsName(stateName);
		}

		private void OnFinished()
		{
			if (m_CompleteCallback != null)
			{
				// The callback runs first; Destroy then takes effect at the end of the frame.
				m_CompleteCallback();
			}

			Destroy(gameObject);
		}

		private enum Step
		{
			Init,
			Animation,
		}
	}
}
