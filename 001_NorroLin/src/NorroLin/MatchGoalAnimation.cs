/*
 * Loads the goal celebration prefab under a parent, parks it far from the origin and plays its
 * Take_Goal state through the shared celebration base. Show clears, passes the wait time and
 * callback to the base, puts every environment renderer on one lighting-specific material copy,
 * then starts the animation, whose end the base Update detects. The copy is destroyed with the
 * object.
 */
using System;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchGoalAnimation : MatchGoalCelebrationAnimation
	{
		private const string GoalAnimationStateName = "Take_Goal";

		[SerializeField]
		private Renderer[] m_EnvironmentRenderers;

		private Material m_EnvironmentMaterial;

		public MatchGoalAnimation()
			: base()
		{

		}

		public static MatchGoalAnimation Create(GameObject parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Init/MatchBundles/Match/MatchGoal3D/Prefabs/MatchGoal.prefab");
			GameObject instance = (GameObject)UnityEngine.Object.Instantiate(prefab);
			instance.transform.SetParent(parent.transform);
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localRotation = Quaternion.identity;
			instance.transform.localScale = Vector3.one;

			MatchGoalAnimation script = instance.GetComponent<MatchGoalAnimation>();
			script.Init();
			return script;
		}

		private void Init()
		{
			// Local position (-1000, -1000, 0) keeps this rig apart from the score rig at (1000,
			// 1000, 0); the base then hides the model and camera.
			base.Init(new Vector3(-1000.0f, -1000.0f, 0.0f));
		}

		private void Reset()
		{

		}

		protected override void Clear()
		{
			base.Clear();
		}

		protected void ChangeEnvironmentCubeMap(StadiumLightingType lightingType)
		{
			if (m_EnvironmentMaterial == null)
			{
				// Copied only from the first renderer and only once, so later Show calls reuse it
				// with the cubemap of the first lightingType.
				m_EnvironmentMaterial = CreateEnvironmentMaterial(m_EnvironmentRenderers[0].material, lightingType);
			}
			foreach (Renderer renderer in m_EnvironmentRenderers)
			{
				renderer.material = m_EnvironmentMaterial;
			}
		}

		public void Show(float waitSeconds, StadiumLightingType lightingType, System.Action callback)
		{
			Clear();

			base.Show(waitSeconds, callback);

			ChangeEnvironmentCubeMap(lightingType);

			PlayAnimation(GoalAnimationStateName);
		}

		public override void Hide()
		{
			base.Hide();		
		}

		protected override void Update()
		{
			base.Update();
		}

		private void DestroyMaterial()
		{
			GameObjectHelper.SafeDestroy(m_EnvironmentMaterial);
			m_EnvironmentMaterial = null;
		}

		private void OnDestroy()
		{
			DestroyMaterial();
		}
	}
}
