using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The ball of the summary: its model, which SummaryBall rolls, and the marker under it that
	/// shows where the ball is at the start of a summary. The model is drawn larger in the wide
	/// view so it can be seen from afar.
	/// </summary>
	public class SummaryBallManager : SingletonMono<SummaryBallManager>
	{
		private const string BallPrefabPath = "Init/MatchBundles/MatchSummary/Prefabs/Ball/MatchSummary_Ball.prefab";
		private const string EffectPrefabPath = "Init/MatchBundles/MatchSummary/Prefabs/Ball/MatchSummary_BallPosition.prefab";

		private const float WideScale = 3.0f;
		private const float NormalScale = 1.0f;

		/// <summary>
		/// The ball model, a child of TurnSummary's ball.
		/// </summary>
		public Transform ActualModel { get; private set; }

		private GameObject m_Effect;

		public static SummaryBallManager Create(GameObject go)
		{
			SummaryBallManager component = go.AddComponent<SummaryBallManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			Transform ball = SingletonMono<TurnSummary>.instance.ball.transform;

			GameObject model = GameObjectHelper.Instantiate(BundleResource.Load<GameObject>(BallPrefabPath));
			model.transform.SetParent(ball);
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.identity;
			model.transform.localScale = Vector3.one;
			ActualModel = model.transform;

			m_Effect = GameObjectHelper.Instantiate(BundleResource.Load<GameObject>(EffectPrefabPath));
			m_Effect.transform.SetParent(ball);
			m_Effect.transform.localPosition = Vector3.zero;
			m_Effect.transform.localRotation = Quaternion.identity;
			m_Effect.transform.localScale = Vector3.one;
			Renderer[] renderers = m_Effect.GetComponentsInChildren<Renderer>(true);
			for (int i = 0; i < renderers.Length; i++)
			{
				renderers[i].sharedMaterial = SingletonMono<MatchSummaryPlayerMaterial>.instance.GetBallPositionMaterial();
			}
			m_Effect.SetActive(false);
		}

		public void SetSceneType(MatchSummarySceneTypes type)
		{
			float scale = (type == MatchSummarySceneTypes.Wide) ? WideScale : NormalScale;
			ActualModel.localScale = Vector3.one * scale;
		}

		public void ShowEffect()
		{
			m_Effect.SetActive(true);
			EffectHelper.StartParticle(m_Effect);
		}

		public void HideEffect()
		{
			m_Effect.SetActive(false);
		}
	}
}
