/*
 * Base for the 3D goal and score celebrations: a subclass places the rig, calls Show with a wait
 * time and callback, then PlayAnimation with a state name. Update then moves through Animation,
 * until that state reaches normalized time 1, and Wait, until the playback-scaled timer reaches
 * the wait time, then hides model and camera and invokes the callback. Animator speed follows the
 * scene manager's playback speed.
 */
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchGoalCelebrationAnimation : MonoBehaviour
	{
		/// <summary>
		/// Init and Finish are idle; only PlayAnimation enters Animation, so Show alone never
		/// starts the sequence.
		/// </summary>
		private enum Step
		{
			Init,
			Animation,
			Wait,
			Finish,
		};

		[SerializeField]
		private Animator m_Animator;

		[SerializeField]
		private Transform m_ModelRoot;
		[SerializeField]
		private Transform m_Camera;

		private float m_WaitSeconds;
		private float m_WaitTimer;
		private System.Action m_Callback;

		private Step mStep;

		/// <summary>
		/// Last speed given to the Animator; it also scales the wait timer.
		/// </summary>
		private float m_SpeedPlayback = 1.0f;

		private string m_PlayingStateName;

		public MatchGoalCelebrationAnimation()
		{

		}

		protected virtual void Init(Vector3 position)
		{
			Transform self = transform;
			self.localPosition = position;
			self.localRotation = Quaternion.identity;
			self.localScale = Vector3.one;

			Clear();
		}

		protected void Reset(Transform modelRoot, Transform camera)
		{
			m_Animator = modelRoot.GetComponent<Animator>();
			m_ModelRoot = modelRoot;
			m_Camera = camera;
		}

		protected virtual void Clear()
		{
			m_ModelRoot.gameObject.SetActive(false);
			m_Camera.gameObject.SetActive(false);
		}

		/// <summary>
		/// Turns on the model root and the camera that renders the far-off rig.
		/// </summary>
		protected virtual void Show(float waitSeconds, System.Action callback)
		{
			m_WaitSeconds = waitSeconds;
			m_Callback = callback;

			m_WaitTimer = 0.0f;

			m_ModelRoot.gameObject.SetActive(true);
			m_Camera.gameObject.SetActive(true);
		}

		private Texture GetEnvironmentCubeMap(StadiumLightingType lightingType)
		{
			string path = null;
			switch (lightingType)
			{
			case StadiumLightingType.SUNNY_0:
			case StadiumLightingType.SUNNY_1:
				path = "Init/MatchBundles/Match/ScoreMaterials/Materials/Sunny_Score_Cubemap.cubemap";
				break;
			case StadiumLightingType.EVENING_0:
			case StadiumLightingType.EVENING_1:
				path = "Init/MatchBundles/Match/ScoreMaterials/Materials/Evening_Score_Cubemap.cubemap";
				break;
			case StadiumLightingType.NIGHT_0:
			case StadiumLightingType.NIGHT_1:
				path = "Init/MatchBundles/Match/ScoreMaterials/Materials/Night_Score_Cubemap.cubemap";
				break;
			}
			// Any other lighting value leaves path null, which the assert reports before loading.
			DebugUtils.Assert(path != null, "Unknown lightingType: " + lightingType);
			return BundleResource.Load<Texture>(path);
		}

		protected Material CreateEnvironmentMaterial(Material oldMaterial, StadiumLightingType lightingType)
		{
			// The copy keeps the source material unchanged when _Cube is set; subclasses hold it
			// and destroy it in OnDestroy.
			Material instance = new Material(oldMaterial);
			Texture cubemap = GetEnvironmentCubeMap(lightingType);
			instance.SetTexture("_Cube", cubemap);
			return instance;
		}

		public virtual void Hide()
		{
			// Setting Finish here also stops Update's sequence when Hide is called early from
			// outside.
			mStep = Step.Finish;
			m_ModelRoot.gameObject.SetActive(false);
			m_Camera.gameObject.SetActive(false);
		}

		public virtual bool IsFinished()
		{
			return mStep == Step.Finish;
		}

		protected virtual void Update()
		{
			if (JuegoSceneManager.instance != null)
			{
				float speed = JuegoSceneManager.instance.speedPlayback;
				// The Animator is written only when the scene speed changes; at speed 2 both the
				// animation and the wait run twice as fast.
				if (m_SpeedPlayback != speed)
				{
					m_SpeedPlayback = speed;
					m_Animator.speed = m_SpeedPlayback;
				}
			}

			switch (mStep)
			{
			case Step.Init:
				break;

			case Step.Animation:
				if (IsFinishedAnimation(m_Animator, m_PlayingStateName))
				{
					mStep = Step.Wait;
				}
				break;

			case Step.Wait:
				// With m_WaitSeconds 1.5 and speed 0.5, the timer gains half of each frame's time,
				// so finishing takes 3 real seconds.
				m_WaitTimer += Time.deltaTime * m_SpeedPlayback;
				if (m_WaitSeconds <= m_WaitTimer)
				{
					// Step is set before the callback, so IsFinished already reports true inside
					// it; Hide sets it again.
					mStep = Step.Finish;
					OnFinishedAnimation();
				}
				break;

			case Step.Finish:
				break;
			}
		}

		protected void PlayAnimation(string stateName)
		{
			mStep = Step.Animation;
			m_PlayingStateName = stateName;
			m_Animator.Play(stateName, 0, 0.0f);
		}

		protected bool IsFinishedAnimation(Animator animator, string stateName)
		{
			AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
			// Both tests are needed: normalized time alone could be 1 or more for some other state
			// still current on layer 0.
			if (1.0f <= currentState.normalizedTime && currentState.IsName(stateName))
			{
				return true;
			}
			return false;
		}

		protected void OnFinishedAnimation()
		{
			Hide();
			if (m_Callback != null)
			{
				m_Callback();
			}
		}
	}
}
