/*
 * Plays the halftime score caption once and then removes it. Create loads the prefab through
 * Torravan.BundleResource, instantiates it under the given parent and returns its component. Show
 * writes both scores, enters the Animation step and restarts the animator state at the scene's
 * playback speed. While in that step, Update reads the playback speed again every frame, and
 * destroys the whole object once the state has played through.
 */
using UnityEngine;

namespace NorroLin
{
	public class HalftimeTelop : MonoBehaviour
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		private const string StateName = "HalfTimeTelop";

		[SerializeField]
		private Animator m_Animator;
		[SerializeField]
		private UILabel m_Home;
		[SerializeField]
		private UILabel m_Away;

		private Step m_Step;

		// ------------------------------------
		// private [method]
		// ------------------------------------

		public static HalftimeTelop Create(GameObject parent)
		{
			GameObject go = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/Halftime/HalfTimeTelop.prefab");
			GameObject instance = NGUITools.AddChild(parent, go);

			HalftimeTelop component = instance.GetComponent<HalftimeTelop>();
			component.Init();
			return component;
		}

		private void Init()
		{

		}

		/// <summary>
		/// Unity calls Reset in the editor to fill the serialized references from the prefab
		/// hierarchy. Panel/Score/Home and Panel/Score/Away must exist: otherwise FindChild yields
		/// null and the GetComponent call after it throws.
		/// </summary>
		private void Reset()
		{
			Transform top = transform;
			m_Animator = top.GetComponent<Animator>();

			Transform panel = top.FindChild("Panel");

			Transform scoreChild = panel.FindChild("Score");
			m_Home = scoreChild.FindChild("Home").GetComponent<UILabel>();
			m_Away = scoreChild.FindChild("Away").GetComponent<UILabel>();
		}

		// ------------------------------------
		// public [method]
		// ------------------------------------

		public void Show(int homeScore, int awayScore)
		{
			m_Home.text = homeScore.ToString();
			m_Away.text = awayScore.ToString();

			m_Step = Step.Animation;

			ChangePlaybackSpeed();

			// Normalized time 0 restarts the state from its first frame, even if it is already
			// playing.
			m_Animator.Play(StateName, 0, 0f);
		}

		public void Hide()
		{
			Torravan.GameObjectHelper.SafeDestroy(base.gameObject);
		}

		private bool IsFinishedAnimation(Animator animator)
		{
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			// Done means at least one full pass of this named state, with normalizedTime 1 or
			// more; the name check keeps another state's time from counting.
			return 1f <= stateInfo.normalizedTime && stateInfo.IsName(StateName);
		}

		private void ChangePlaybackSpeed()
		{
			float speedPlayback = Torravan.SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			m_Animator.speed = speedPlayback;
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;
			case Step.Animation:
				ChangePlaybackSpeed();

				if (IsFinishedAnimation(m_Animator))
				{
					Hide();
				}
				break;
			case Step.Finish:
				break;
			}
		}

		// ------------------------------------
		// private
		// ------------------------------------

		private enum Step
		{
			Init,
			Animation,
			Finish,
		}
	}
}
