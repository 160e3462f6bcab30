/*
 * Plays a one-shot drop-start animation and destroys itself when it ends. Create instantiates the
 * prefab under a parent and sets each child renderer to render queue 4000. PlayAnimation restarts
 * the state at a given speed. Update then watches it until it has played through, moves to Finish
 * and destroys the object.
 */
using UnityEngine;

namespace NorroLin
{
	public class MatchKadaiDropStartEffect : MonoBehaviour
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		private const string AnimationStateName = "KadaiEffectDropStart";
		private const int RenderQueue = 4000;

		[SerializeField]
		private Animator m_Animator;
		[SerializeField]
		private Renderer[] m_Renderers;

		private Step m_Step;

		// ------------------------------------
		// private [method]
		// ------------------------------------

		public static MatchKadaiDropStartEffect Create(GameObject parent, GameObject prefab)
		{
			GameObject instance = NGUITools.AddChild(parent, prefab);

			MatchKadaiDropStartEffect component = instance.GetComponent<MatchKadaiDropStartEffect>();
			component.Init();
			return component;
		}

		private void Init()
		{
			m_Step = Step.Init;

			foreach (Renderer renderer in m_Renderers)
			{
				// Renderer.material returns a per-renderer material instance, so changing the
				// queue leaves the shared material asset untouched.
				renderer.material.renderQueue = RenderQueue;
			}
		}

		private void Reset()
		{
			Transform top = transform;
			m_Animator = top.GetComponent<Animator>();
			m_Renderers = top.GetComponentsInChildren<Renderer>();
		}

		public void PreRender()
		{
			// Zero scale hides the effect, and float.MaxValue speed makes the state reach its end
			// almost at once, after which Update destroys it.
			transform.localScale = Vector3.zero;
			PlayAnimation(float.MaxValue);
		}

		public void PlayAnimation(float speed = 1)
		{
			m_Step = Step.Animation;
			m_Animator.speed = speed;
			m_Animator.Play(AnimationStateName, 0, 0f);
		}

		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			return 1f <= stateInfo.normalizedTime && stateInfo.IsName(stateName);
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
					// Finish is set before destroying, so frames that run before the object is
					// gone do not handle the end again.
					m_Step = Step.Finish;
					OnFinishedAnimation();
				}
				break;
			case Step.Finish:
				break;
			}
		}

		private void OnFinishedAnimation()
		{
			Destroy(gameObject);
		}

		private enum Step
		{
			Init,
			Animation,
			Finish,
		}
	}
}
