/*
 * Spawns a 2D goal flash prefab under a UI parent and plays its Take_Goal_2D state once, matching
 * animator speed to the scene playback speed each frame. When that state reaches its end, Update
 * marks the step finished and the object destroys itself. Each Create yields a one-shot effect
 * that stays idle until PlayAnimation is called.
 */
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchGoalFlashEffects : MonoBehaviour
	{
		private enum Step
		{
			Init,
			Animation,
			Finish,
		};

		private const string GoalAnimation = "Take_Goal_2D";

		[SerializeField]
		private Animator m_Animator;

		private Step m_Step;

		public MatchGoalFlashEffects()
			: base()
		{

		}

		public static MatchGoalFlashEffects Create(GameObject parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchGoal_FlashEffects.prefab");
			GameObject instance = NGUITools.AddChild(parent, prefab);
			MatchGoalFlashEffects script = instance.GetComponent<MatchGoalFlashEffects>();
			script.Init();
			return script;
		}

		private void Init()
		{

		}

		private void Reset()
		{
			Transform self = transform;
			// Reset runs when the component is added or reset in the Unity editor, filling the
			// Animator from the child named EffectAnimator.
			m_Animator = self.FindChild("EffectAnimator").GetComponent<Animator>();
		}

		public void PlayAnimation()
		{
			PlayAnimation(GoalAnimation);
		}

		private void PlayAnimation(string stateName)
		{
			if (stateName != null)
			{
				m_Step = Step.Animation;
				ChangeAnimatorSpeed();
				m_Animator.Play(stateName, 0, 0.0f);
			}
		}

		private void ChangeAnimatorSpeed()
		{
			if (JuegoSceneManager.instance != null)
			{
				m_Animator.speed = JuegoSceneManager.instance.speedPlayback;
			}
		}

		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
			if (1.0f <= currentState.normalizedTime && currentState.IsName(stateName))
			{
				return true;
			}
			return false;
		}

		private void OnFinishedAnimation()
		{
			// Removes the whole GameObject, so the reference Create returned then compares equal
			// to null.
			Destroy(gameObject);
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;

			case Step.Animation:
				ChangeAnimatorSpeed();

				if (IsFinishedAnimation(m_Animator, GoalAnimation))
				{
					m_Step = Step.Finish;

					OnFinishedAnimation();
				}
				break;

			case Step.Finish:
				break;
			}
		}
	}
}
