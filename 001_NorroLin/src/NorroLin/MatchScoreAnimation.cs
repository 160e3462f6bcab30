/*
 * Builds a 3D scoreboard celebration from digit prefabs and plays its TakeScore state through the
 * shared celebration base. Show clears old digits, activates the scoring side's locator group and
 * spawns that side's previous score plus the current home, hyphen and away values. Every digit
 * copy shares one lighting-specific material. Effects move to the scoring side's marker, and both
 * material copies are destroyed with the object.
 */
using System.Collections.Generic;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchScoreAnimation : MatchGoalCelebrationAnimation
	{
		/// <summary>
		/// Anchor transforms for one scoring side's layout; Parent is toggled as a group, and the
		/// other fields receive digit copies as children.
		/// </summary>
		[System.Serializable]
		private struct NumberObject
		{
			public Transform Parent;
			public Transform LeftPreviousNumber;
			public Transform LeftCurrentNumber;
			public Transform Hyphen;
			public Transform RightPreviousNumber;
			public Transform RightCurrentNumber;
		}

		private const string ScoreAnimationStateName = "TakeScore";

		[SerializeField]
		private NumberObject m_ScoreHomeLocator;
		[SerializeField]
		private NumberObject m_ScoreAwayLocator;

		[SerializeField]
		private Transform m_EffectsPositionHome;
		[SerializeField]
		private Transform m_EffectsPositionAway;
		[SerializeField]
		private Transform m_ScoreEffectObject;

		private Material m_NumberEnvironmentMaterial;
		private Material m_HyphenEnvironmentMaterial;

		/// <summary>
		/// Indexed by digit value 0 to 9, with the hyphen prefab at index 10.
		/// </summary>
		private readonly string[] NumberResources = new string[]
		{
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_0.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_1.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_2.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_3.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_4.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_5.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_6.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_7.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_8.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_9.prefab",
			"Init/MatchBundles/Match/MatchScore3D/Prefabs/Numbers/Num_G_hyphen.prefab",
		};

		/// <summary>
		/// Local x step between neighbouring digits; the sign passed to InstantiateScoreNumber also
		/// selects home or away digit order.
		/// </summary>
		private readonly float ScoreWidth = 0.011f;

		public MatchScoreAnimation()
			: base()
		{

		}

		public static MatchScoreAnimation Create(GameObject parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Init/MatchBundles/Match/MatchScore3D/Prefabs/MatchScore.prefab");
			GameObject instance = (GameObject)UnityEngine.Object.Instantiate(prefab);
			instance.transform.SetParent(parent.transform);
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localRotation = Quaternion.identity;
			instance.transform.localScale = Vector3.one;

			MatchScoreAnimation script = instance.GetComponent<MatchScoreAnimation>();
			script.Init();
			return script;
		}

		private void Init()
		{
			// Parks this rig at (1000, 1000, 0), away from the goal rig.
			base.Init(new Vector3(1000.0f, 1000.0f, 0.0f));
		}

		private void Reset()
		{

		}

		protected override void Clear()
		{
			base.Clear();

			// Both groups are hidden and every anchor Show can fill is emptied, so a second Show
			// never stacks digits from the last one.
			m_ScoreHomeLocator.Parent.gameObject.SetActive(false);
			m_ScoreAwayLocator.Parent.gameObject.SetActive(false);

			GameObjectHelper.DestroyAllChildren(m_ScoreHomeLocator.LeftCurrentNumber);
			GameObjectHelper.DestroyAllChildren(m_ScoreAwayLocator.LeftCurrentNumber);

			GameObjectHelper.DestroyAllChildren(m_ScoreHomeLocator.RightCurrentNumber);
			GameObjectHelper.DestroyAllChildren(m_ScoreAwayLocator.RightCurrentNumber);

			GameObjectHelper.DestroyAllChildren(m_ScoreHomeLocator.Hyphen);
			GameObjectHelper.DestroyAllChildren(m_ScoreAwayLocator.Hyphen);

			if (m_ScoreHomeLocator.LeftPreviousNumber != null)
			{
				GameObjectHelper.DestroyAllChildren(m_ScoreHomeLocator.LeftPreviousNumber);
			}
			if (m_ScoreAwayLocator.RightPreviousNumber != null)
			{
				GameObjectHelper.DestroyAllChildren(m_ScoreAwayLocator.RightPreviousNumber);
			}
		}

		public void Show(MatchDef.Side scoreSide, int home, int away, float waitSeconds, StadiumLightingType lightingType, System.Action callback)
		{
			// Clear runs before base.Show so the previous goal's group and digits are gone before
			// the model root turns back on.
			Clear();

			base.Show(waitSeconds, callback);
			ActiveGoalGroup(scoreSide);

			switch (scoreSide)
			{
			case MatchDef.Side.Home:
				// Home scored: the home side shows home - 1 beside home, e.g. 1 and 2 for a 2-1
				// score, while away shows only its current value.
				InstantiateScoreNumber(m_ScoreHomeLocator.LeftPreviousNumber, home - 1, ScoreWidth, lightingType);
				InstantiateScoreNumber(m_ScoreHomeLocator.LeftCurrentNumber, home, ScoreWidth, lightingType);
				InstantiateScoreHyphen(m_ScoreHomeLocator.Hyphen, lightingType);
				InstantiateScoreNumber(m_ScoreHomeLocator.RightCurrentNumber, away, -ScoreWidth, lightingType);
				SetEffectsPosition(m_EffectsPositionHome.localPosition);
				break;
			case MatchDef.Side.Away:
				InstantiateScoreNumber(m_ScoreAwayLocator.LeftCurrentNumber, home, ScoreWidth, lightingType);
				InstantiateScoreHyphen(m_ScoreAwayLocator.Hyphen, lightingType);
				// Away scored: the previous value goes to the right anchor; after a first away
				// goal, away - 1 is 0, so a 0 is drawn.
				InstantiateScoreNumber(m_ScoreAwayLocator.RightPreviousNumber, away - 1, -ScoreWidth, lightingType);
				InstantiateScoreNumber(m_ScoreAwayLocator.RightCurrentNumber, away, -ScoreWidth, lightingType);
				SetEffectsPosition(m_EffectsPositionAway.localPosition);
				break;
			}

			// Must come after Show and the spawns: it moves the step to Animation, which Update
			// watches for the state's end.
			PlayAnimation(ScoreAnimationStateName);
		}

		private void ActiveGoalGroup(MatchDef.Side scoreSide)
		{
			switch (scoreSide)
			{
			case MatchDef.Side.Home:
				if (m_ScoreHomeLocator.Parent != null)
				{
					m_ScoreHomeLocator.Parent.gameObject.SetActive(true);
				}
				break;
			case MatchDef.Side.Away:
				if (m_ScoreAwayLocator.Parent != null)
				{
					m_ScoreAwayLocator.Parent.gameObject.SetActive(true);
				}
				break;
			}
		}

		/// <summary>
		/// Splits the score into decimal digits, ones first; home appends and away prepends, e.g.
		/// 12 gives [2, 1] for home and [1, 2] for away. The do-while still yields one digit for 0.
		/// </summary>
		private List<GameObject> LoadNumbers(int score, bool isHome)
		{
			List<GameObject> numbers = new List<GameObject>();
			do
			{
				int n = score % 10;
				GameObject prefab = BundleResource.Load<GameObject>(NumberResources[n]);
				if (isHome)
				{
					numbers.Add(prefab);
				}
				else
				{
					numbers.Insert(0, prefab);
				}
				score /= 10;
			}
			while (score != 0);

			return numbers;
		}

		private GameObject LoadHyphen()
		{
			return BundleResource.Load<GameObject>(NumberResources[10]);
		}

		private void InstantiateScoreNumber(Transform parent, int score, float mergin, StadiumLightingType lightingType)
		{
			if (parent != null)
			{
				// A negative value, such as home - 1 when home is 0, gives a negative remainder in
				// LoadNumbers; the assert reports it first.
				DebugUtils.Assert(0 <= score, "Score or Score Side is error: score=" + score);

				// A positive mergin marks the home layout and picks the digit order.
				List<GameObject> numbers = LoadNumbers(score, 0.0f < mergin);
				// 複数インスタンスに同じMaterialを貼り付けられるようにInstantiate。
				if (m_NumberEnvironmentMaterial == null)
				{
					// Copied once from the first digit's shared material, so all later digits
					// share one copy and the first Show's lighting stays.
					m_NumberEnvironmentMaterial = CreateEnvironmentMaterial(numbers[0].GetComponent<Renderer>().sharedMaterial, lightingType);
				}
				for (int i = 0, count = numbers.Count; i < count; ++i)
				{
					GameObject instance = (GameObject)UnityEngine.Object.Instantiate(numbers[i]);
					instance.transform.SetParent(parent);
					// Digit i sits at mergin × i: for home 12, the 2 at 0 and the 1 at 0.011; for
					// away 12, the 1 at 0 and the 2 at -0.011.
					instance.transform.localPosition = new Vector3(mergin * i, 0.0f, 0.0f);
					instance.transform.localRotation = Quaternion.identity;
					instance.transform.localScale = Vector3.one;
					instance.GetComponent<Renderer>().material = m_NumberEnvironmentMaterial;
				}
			}
		}

		private void InstantiateScoreHyphen(Transform parent, StadiumLightingType lightingType)
		{
			if (parent != null)
			{
				GameObject prefab = LoadHyphen();
				// 複数インスタンスに同じMaterialを貼り付けられるようにInstantiate。
				if (m_HyphenEnvironmentMaterial == null)
				{
					// Copied from the hyphen prefab's own material, separate from the digits'
					// copy.
					m_HyphenEnvironmentMaterial = CreateEnvironmentMaterial(prefab.GetComponent<Renderer>().sharedMaterial, lightingType);
				}
				GameObject instance = (GameObject)UnityEngine.Object.Instantiate(prefab);
				instance.transform.SetParent(parent);
				instance.transform.localPosition = Vector3.zero;
				instance.transform.localRotation = Quaternion.identity;
				instance.transform.localScale = Vector3.one;
				instance.GetComponent<Renderer>().material = m_HyphenEnvironmentMaterial;
			}
		}

		private void SetEffectsPosition(Vector3 localPosition)
		{
			m_ScoreEffectObject.localPosition = localPosition;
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
			// Both material copies are owned here and shared by the digit instances, so they are
			// destroyed only with the object.
			GameObjectHelper.SafeDestroy(m_NumberEnvironmentMaterial);
			m_NumberEnvironmentMaterial = null;

			GameObjectHelper.SafeDestroy(m_HyphenEnvironmentMaterial);
			m_HyphenEnvironmentMaterial = null;
		}

		private void OnDestroy()
		{
			DestroyMaterial();
		}
	}
}
