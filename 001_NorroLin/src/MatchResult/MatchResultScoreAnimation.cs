/*
 * Builds and plays the 3D match-result scoreboard. Create instantiates the prefab under a parent.
 * Init then clears it, copies a win, draw or lose material onto the fixed renderers, and spawns
 * digit and hyphen models under the score locators, adding the penalty-shootout digits when the
 * score has them. ShowScore enables the group for the result, starts the model and spotlight
 * animator states, and arms a step machine that Update advances each frame: it waits for the model
 * state to reach its end, counts unscaled seconds, then invokes the callback once. SkipAnimation
 * jumps to the skip states and drops the callback, so the callback is not invoked after a skip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace MatchResult
{
	public class MatchResultScoreAnimation : MonoBehaviour
	{
		#region Const

		/// <summary>
		/// Local x spacing between the digits of one score. The sign passed to
		/// InstantiateScoreNumber also picks the digit order: positive for home and negative for
		/// away.
		/// </summary>
		private const float ScoreWidth = 0.011f;

		// AnimationState
		// 通常時
		/// <summary>
		/// 勝利 アニメーション
		/// </summary>
		private const string WinAnimation = "TakeResultScore_Win";

		/// <summary>
		/// 勝利 アニメーション Skip
		/// </summary>
		private const string WinSkipAnimation = "TakeResultScore_Win_Skip";

		/// <summary>
		/// 引分け アニメーション
		/// </summary>
		private const string DrawAnimation = "TakeResultScore_Draw";

		/// <summary>
		/// 引分け アニメーション Skip
		/// </summary>
		private const string DrawSkipAnimation = "TakeResultScore_Draw_Skip";

		/// <summary>
		/// 敗北 アニメーション
		/// </summary>
		private const string LoseAnimation = "TakeResultScore_Lose";

		/// <summary>
		/// 敗北 アニメーション Skip
		/// </summary>
		private const string LoseSkipAnimation = "TakeResultScore_Lose_Skip";

		// PK戦時
		/// <summary>
		/// 勝利 アニメーション with PK
		/// </summary>
		private const string PkWinAnimation = "TakeResultScore_PK_Win";

		/// <summary>
		/// 勝利 アニメーション Skip with PK
		/// </summary>
		private const string PkWinSkipAnimation = "TakeResultScore_PK_Win_Skip";

		/// <summary>
		/// 敗北 アニメーション with PK
		/// </summary>
		private const string PkLoseAnimation = "TakeResultScore_PK_Lose";

		/// <summary>
		/// 敗北 アニメーション Skip with PK
		/// </summary>
		private const string PkLoseSkipAnimation = "TakeResultScore_PK_Lose_Skip";

		// Light
		/// <summary>
		/// 結果発表 スポットライト
		/// </summary>
		private const string LightAnimation = "LightResultAnimation";

		/// <summary>
		/// 結果発表 スポットライト Skip
		/// </summary>
		private const string LightSkipAnimation = "LightResultAnimation_Skip";

		/// <summary>
		/// 結果発表 スポットライト with PK
		/// </summary>
		private const string LightPkAnimation = "LightResultAnimation_PK";

		/// <summary>
		/// 結果発表 スポットライト Skip with PK
		/// </summary>
		private const string LightPkSkipAnimation = "LightResultAnimation_PK_Skip";

		#endregion

		#region SerializeField

		/// <summary>
		/// Holds the home and away goals, the PK scores and the result type. Init overwrites
		/// whatever the Inspector assigned.
		/// </summary>
		[SerializeField]
		private MatchResultScore m_ResultScore = null;

		// アニメーター
		/// <summary>
		/// モデル アニメーター
		/// </summary>
		[SerializeField]
		private Animator m_ModelAnimator = null;

		/// <summary>
		/// スポットライト アニメーター
		/// </summary>
		[SerializeField]
		private Animator m_LightAnimator = null;

		/// <summary>
		/// Root of the model animation. Clear hides it, and PlayModelAnimation shows it again.
		/// </summary>
		[SerializeField]
		private Transform m_MatchResult = null;

		[SerializeField]
		private Transform m_LightResultLocator = null;

		/// <summary>
		/// The win, draw and lose groups are hidden by Clear, and ChangeActiveResultGroup enables
		/// one of them for each of the six result types it handles.
		/// </summary>
		[SerializeField]
		private Transform m_WinGroup = null;

		[SerializeField]
		private Transform m_DrawGroup = null;

		[SerializeField]
		private Transform m_LoseGroup = null;

		/// <summary>
		/// Parents for the generated digit and hyphen models. Any of them may be left unassigned,
		/// and Init and Clear then skip it.
		/// </summary>
		[SerializeField]
		private Transform m_ScoreHomeLocator = null;

		[SerializeField]
		private Transform m_ScoreHyphenLocator = null;

		[SerializeField]
		private Transform m_ScoreAwayLocator = null;

		/// <summary>
		/// Enabled only for PK result types. Its score locators get digits only when the score
		/// reports a PK score.
		/// </summary>
		[SerializeField]
		private Transform m_PkGroup = null;

		[SerializeField]
		private Transform m_PkScoreHomeLocator = null;

		[SerializeField]
		private Transform m_PkScoreAwayLocator = null;

		/// <summary>
		/// Fixed renderers that share the per-result material copy assigned in Init.
		/// </summary>
		[SerializeField]
		private MeshRenderer[] m_Renderers = null;

		#endregion

		#region ResourcePath

		/// <summary>
		/// スコアのモデルのリソースパス配列
		/// </summary>
		private readonly string[] ModelResourcePaths = new string[]
		{
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_0.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_1.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_2.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_3.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_4.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_5.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_6.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_7.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_8.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_9.prefab",
			"Init/MatchBundles/Match/MatchResult3D/Prefabs/Numbers/Num_R_hyphen.prefab"
		};

		/// <summary>
		/// スコアのマテリアルのリソースパス
		/// </summary>
		private readonly Dictionary<MatchResultScore.ScoreResultType, string> MaterialResourcePaths =
			new Dictionary<MatchResultScore.ScoreResultType, string>
			{
				{ MatchResultScore.ScoreResultType.Win, "Init/MatchBundles/Match/ScoreMaterials/Materials/MR3D_WIN.mat" },
				{ MatchResultScore.ScoreResultType.Draw, "Init/MatchBundles/Match/ScoreMaterials/Materials/MR3D_DRAW.mat" },
				{ MatchResultScore.ScoreResultType.Lose, "Init/MatchBundles/Match/ScoreMaterials/Materials/MR3D_LOSE.mat" }
			};

		#endregion

		/// <summary>
		/// 表示秒数
		/// </summary>
		private float m_WaitSeconds;

		/// <summary>
		/// 待機タイマー
		/// </summary>
		private float m_WaitingTimer;

		/// <summary>
		/// コールバック
		/// </summary>
		private Action m_Callback;

		/// <summary>
		/// ステップ
		/// </summary>
		private Step m_Step;

		/// <summary>
		/// 再生中のステートの名前
		/// </summary>
		private string m_PlayingStateName;

		// Materials
		private Material m_Material;

		#region Static

		/// <summary>
		/// インスタンスを作成する
		/// </summary>
		/// <param name="parent">親となるGameObject</param>
		/// <param name="resultScore">スコア詳細</param>
		/// <returns></returns>
		public static MatchResultScoreAnimation Create(GameObject parent, MatchResultScore resultScore)
		{
			// Loads the prefab and attaches the copy under the parent with an identity local
			// transform, so it sits at the parent's origin with the parent's orientation and
			// scale.
			var go = BundleResource.Load<GameObject>("Init/MatchBundles/Match/MatchResult3D/Prefabs/MatchResultScore.prefab");
			var instance = GameObject.Instantiate(go) as GameObject;
			instance.transform.SetParent(parent.transform);
			instance.transform.localPosition = Vector3.zero;
			instance.transform.localRotation = Quaternion.identity;
			instance.transform.localScale = Vector3.one;

			// Init runs here, so the digits and material are in place before any ShowScore call.
			var ret = instance.GetComponent<MatchResultScoreAnimation>();
			ret.Init(resultScore);

			return ret;
		}

		#endregion

		/// <summary>
		/// 初期化 - Init
		/// </summary>
		/// <param name="resultScore"></param>
		private void Init(MatchResultScore resultScore)
		{
			// Clear must run before spawning. It hides every group and destroys earlier digit
			// children, so calling Init again does not stack models.
			m_ResultScore = resultScore;
			Clear();

			// マテリアルの読み込み
			var type = m_ResultScore.ToScoreResultType();
			// The material table has only Win, Draw and Lose keys, so the lookup uses the result
			// type without PK; a PK type would make the dictionary indexer throw
			// KeyNotFoundException. The returned material is a copy owned by this component and
			// destroyed in OnDestroy.
			m_Material = LoadMaterial(type);
			foreach (var renderer in m_Renderers)
			{
				renderer.sharedMaterial = m_Material;
			}

			// Score
			InstantiateScoreNumber(m_ScoreHomeLocator, m_ResultScore.Home, type, ScoreWidth);
			InstantiateScoreHyphen(m_ScoreHyphenLocator, type);
			// The away digits get the negated width, and that sign changes both the spacing
			// direction and the digit order chosen in LoadNumbers.
			InstantiateScoreNumber(m_ScoreAwayLocator, m_ResultScore.Away, type, -ScoreWidth);

			// PkScore
			if (m_ResultScore.HasPkScore)
			{
				// Both PK scores use positive spacing, so both follow the home digit order.
				InstantiateScoreNumber(m_PkScoreHomeLocator, m_ResultScore.HomePkScore, type, ScoreWidth);
				InstantiateScoreNumber(m_PkScoreAwayLocator, m_ResultScore.AwayPkScore, type, ScoreWidth);
			}
		}

		/// <summary>
		/// リセット
		/// </summary>
		private void Reset()
		{
		}

		/// <summary>
		/// クリア - Clear
		/// </summary>
		private void Clear()
		{
			// The groups are used without null checks, so all six must be assigned. Only the
			// locators below are optional.
			m_MatchResult.gameObject.SetActive(false);
			m_WinGroup.gameObject.SetActive(false);
			m_DrawGroup.gameObject.SetActive(false);
			m_LoseGroup.gameObject.SetActive(false);
			m_LightResultLocator.gameObject.SetActive(false);
			m_PkGroup.gameObject.SetActive(false);

			// Score
			if (m_ScoreHomeLocator != null)
			{
				GameObjectHelper.DestroyAllChildren(m_ScoreHomeLocator);
			}

			if (m_ScoreHyphenLocator != null)
			{
				GameObjectHelper.DestroyAllChildren(m_ScoreHyphenLocator);
			}

			if (m_ScoreAwayLocator != null)
			{
				GameObjectHelper.DestroyAllChildren(m_ScoreAwayLocator);
			}

			// PkScore
			if (m_PkScoreHomeLocator != null)
			{
				GameObjectHelper.DestroyAllChildren(m_PkScoreHomeLocator);
			}

			if (m_PkScoreAwayLocator != null)
			{
				GameObjectHelper.DestroyAllChildren(m_PkScoreAwayLocator);
			}
		}

		/// <summary>
		/// スコアアニメーション表示 - ShowScore
		/// </summary>
		/// <param name="waitSeconds">表示秒数</param>
		/// <param name="callback">コールバック</param>
		public void ShowScore(float waitSeconds, Action callback)
		{
			// Update reads the wait time and the callback only after the model state has finished.
			m_WaitSeconds = waitSeconds;
			m_Callback = callback;

			// Unlike Init, this uses the type with PK, so PK results get their own groups and
			// animator states.
			var type = m_ResultScore.ToScoreResultTypeWithPk();
			ChangeActiveResultGroup(type);
			// PlayModelNormalAnimation also moves the step machine to Animation, which starts the
			// polling in Update.
			PlayModelNormalAnimation(type);
			PlayLightNormalAnimation(type);
		}

		/// <summary>
		/// アクティブになる勝敗オブジェクトを変更する - ChangeActiveResultGroup
		/// </summary>
		/// <param name="resultType">結果</param>
		private void ChangeActiveResultGroup(MatchResultScore.ScoreResultType resultType)
		{
			// A type outside the six cases enables no group.
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
					m_WinGroup.gameObject.SetActive(true);
					break;
				case MatchResultScore.ScoreResultType.PkWin:
					m_WinGroup.gameObject.SetActive(true);
					m_PkGroup.gameObject.SetActive(true);
					break;
				case MatchResultScore.ScoreResultType.Draw:
					m_DrawGroup.gameObject.SetActive(true);
					break;
				case MatchResultScore.ScoreResultType.PkDraw:
					m_DrawGroup.gameObject.SetActive(true);
					m_PkGroup.gameObject.SetActive(true);
					break;
				case MatchResultScore.ScoreResultType.Lose:
					m_LoseGroup.gameObject.SetActive(true);
					break;
				case MatchResultScore.ScoreResultType.PkLose:
					m_LoseGroup.gameObject.SetActive(true);
					m_PkGroup.gameObject.SetActive(true);
					break;
			}
		}

		/// <summary>
		/// マテリアルを読み込む - LoadMaterial
		/// </summary>
		/// <param name="resultType">結果</param>
		/// <returns></returns>
		private Material LoadMaterial(MatchResultScore.ScoreResultType resultType)
		{
			var path = MaterialResourcePaths[resultType];
			var resource = BundleResource.Load<Material>(path);
			// Copying the bundled material means that later changes and the destroy in OnDestroy
			// affect only this instance, not the shared asset.
			var ret = new Material(resource);
			return ret;
		}

		/// <summary>
		/// 数字モデルを読み込む - LoadNumbers
		/// </summary>
		/// <param name="score">得点</param>
		/// <param name="resultType">勝敗</param>
		/// <param name="isHome">ホームチームのゴールか</param>
		/// <returns></returns>
		private List<GameObject> LoadNumbers(int score, MatchResultScore.ScoreResultType resultType, bool isHome)
		{
			var ret = new List<GameObject>();

			// Digits are taken least significant first. For 12 with isHome true, 2 is added and
			// then 1, giving [2, 1]; with isHome false each digit is inserted at the front, giving
			// [1, 2]. The do-while makes a score of 0 yield one 0 model rather than an empty list.
			do
			{
				var number = score % 10;
				var resource = BundleResource.Load<GameObject>(ModelResourcePaths[number]);
				if (isHome)
				{
					ret.Add(resource);
				}
				else
				{
					ret.Insert(0, resource);
				}

				// Integer division drops the digit that was just loaded.
				score /= 10;
			} while (score != 0);

			return ret;
		}

		/// <summary>
		/// ハイフンを読み込む - LoadHyphen
		/// </summary>
		/// <param name="type">結果</param>
		/// <returns></returns>
		private GameObject LoadHyphen(MatchResultScore.ScoreResultType type)
		{
			// Index 10 is the hyphen entry after the ten digit prefabs. The result type does not
			// affect the choice.
			return BundleResource.Load<GameObject>(ModelResourcePaths[10]);
		}

		/// <summary>
		/// スコアを表示する数字のインスタンスを生成する
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="score"></param>
		/// <param name="resultType"></param>
		private void InstantiateScoreNumber(Transform parent, int score, MatchResultScore.ScoreResultType resultType, float mergin)
		{
			if (parent != null)
			{
				// A positive margin selects home order. Digit i is placed at x = margin * i, so
				// home 12 puts 2 at 0 and 1 at 0.011, while away 12 puts 1 at 0 and 2 at -0.011.
				var resources = LoadNumbers(score, resultType, 0.0f < mergin);
				for (int i = 0, imax = resources.Count; i < imax; i++)
				{
					var instance = GameObject.Instantiate(resources[i]) as GameObject;
					instance.transform.SetParent(parent);
					instance.transform.localPosition = new Vector3(mergin * i, 0.0f, 0.0f);
					instance.transform.localRotation = Quaternion.identity;
					instance.transform.localScale = Vector3.one;

					var renderer = instance.GetComponent<Renderer>();
					// Every digit shares the component's material copy, so digits and fixed
					// renderers always show the same material.
					renderer.sharedMaterial = m_Material;
				}
			}
		}

		/// <summary>
		/// スコアを表示するハイフンのインスタンスを生成する
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="resultType"></param>
		private void InstantiateScoreHyphen(Transform parent, MatchResultScore.ScoreResultType resultType)
		{
			if (parent != null)
			{
				var resource = LoadHyphen(resultType);
				var instance = GameObject.Instantiate(resource) as GameObject;
				instance.transform.SetParent(parent);
				instance.transform.localPosition = Vector3.zero;
				instance.transform.localRotation = Quaternion.identity;
				instance.transform.localScale = Vector3.one;

				var renderer = instance.GetComponent<Renderer>();
				renderer.sharedMaterial = m_Material;
			}
		}

		/// <summary>
		/// モデルの「結果」アニメーションを再生する - PlayModelAnimation
		/// </summary>
		/// <param name="stateName">アニメーションのステート名</param>
		private void PlayModelAnimation(string stateName)
		{
			// Activating the root makes the model visible. Play on layer 0 at normalized time 0
			// restarts the state from its start even if it is already playing.
			m_MatchResult.gameObject.SetActive(true);
			m_ModelAnimator.Play(stateName, 0, 0.0f);
		}

		/// <summary>
		/// モデルの「結果」アニメーションを再生する - PlayModelNormalAnimation
		/// </summary>
		/// <param name="resultType">結果</param>
		private void PlayModelNormalAnimation(MatchResultScore.ScoreResultType resultType)
		{
			string stateName = null;
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
					stateName = WinAnimation;
					break;
				case MatchResultScore.ScoreResultType.Draw:
					stateName = DrawAnimation;
					break;
				case MatchResultScore.ScoreResultType.Lose:
					stateName = LoseAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkWin:
					stateName = PkWinAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkDraw:
					stateName = null;
					break;
				case MatchResultScore.ScoreResultType.PkLose:
					stateName = PkLoseAnimation;
					break;
			}
			// The step and the state name are recorded only on this normal path, which is what
			// lets Update wait for this state. The skip path leaves the step as SkipAnimation set
			// it.
			m_Step = Step.Animation;
			m_PlayingStateName = stateName;
			PlayModelAnimation(stateName);
		}

		/// <summary>
		/// モデルの「結果」アニメーションをスキップ再生する - PlayModelSkipAnimation
		/// </summary>
		/// <param name="resultType">結果</param>
		private void PlayModelSkipAnimation(MatchResultScore.ScoreResultType resultType)
		{
			string stateName = null;
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
					stateName = WinSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.Draw:
					stateName = DrawSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.Lose:
					stateName = LoseSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkWin:
					stateName = PkWinSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkDraw:
					stateName = null;
					break;
				case MatchResultScore.ScoreResultType.PkLose:
					stateName = PkLoseSkipAnimation;
					break;
			}
			PlayModelAnimation(stateName);
		}

		/// <summary>
		/// スポットライトのアニメーションを再生する - PlayLightAnimation
		/// </summary>
		/// <param name="stateName">アニメーションのステート名</param>
		private void PlayLightAnimation(string stateName)
		{
			// Update never polls the light animator; only the model state decides when the wait
			// begins.
			m_LightResultLocator.gameObject.SetActive(true);
			m_LightAnimator.Play(stateName, 0, 0.0f);
		}

		/// <summary>
		/// スポットライトのアニメーションを再生する - PlayLightNormalAnimation
		/// </summary>
		/// <param name="resultType">結果</param>
		private void PlayLightNormalAnimation(MatchResultScore.ScoreResultType resultType)
		{
			string stateName = null;
			// Light states differ only between regular and PK results, not between win, draw and
			// lose.
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
				case MatchResultScore.ScoreResultType.Draw:
				case MatchResultScore.ScoreResultType.Lose:
					stateName = LightAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkWin:
				case MatchResultScore.ScoreResultType.PkDraw:
				case MatchResultScore.ScoreResultType.PkLose:
					stateName = LightPkAnimation;
					break;
			}
			PlayLightAnimation(stateName);
		}

		/// <summary>
		/// スポットライトのアニメーションをスキップ再生する - PlayLightSkipAnimation
		/// </summary>
		/// <param name="resultType">結果</param>
		private void PlayLightSkipAnimation(MatchResultScore.ScoreResultType resultType)
		{
			string stateName = null;
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
				case MatchResultScore.ScoreResultType.Draw:
				case MatchResultScore.ScoreResultType.Lose:
					stateName = LightSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkWin:
				case MatchResultScore.ScoreResultType.PkDraw:
				case MatchResultScore.ScoreResultType.PkLose:
					stateName = LightPkSkipAnimation;
					break;
			}
			PlayLightAnimation(stateName);
		}

		/// <summary>
		/// Update
		/// </summary>
		private void Update()
		{
			// Init and Finish do nothing. Animation polls the model animator, and Wait accumulates
			// time and fires the callback once before moving to Finish.
			switch (m_Step)
			{
				case Step.Init:
					break;
				case Step.Animation:
					if (IsFinishedAnimation(m_ModelAnimator, m_PlayingStateName))
					{
						// 待機時間に入る
						m_Step = Step.Wait;
					}
					break;
				case Step.Wait:
					// Unscaled time keeps the wait running even when Time.timeScale is 0 or
					// reduced. For example, waitSeconds of 2 at 60 fps ends about 120 frames after
					// the model state finished.
					m_WaitingTimer += Time.unscaledDeltaTime;

					if (m_WaitSeconds <= m_WaitingTimer)
					{
						OnFinishedAnimation();
						// Moving to Finish right after the callback keeps it from firing again on
						// the next frame.
						m_Step = Step.Finish;
					}
					break;
				case Step.Finish:
					break;
			}
		}

		/// <summary>
		/// Animation再生終了判定 - IsFinishedAnimation
		/// </summary>
		/// <param name="animator">animator</param>
		/// <param name="stateName">StateName</param>
		/// <returns></returns>
		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			// Checks layer 0 only. normalizedTime reaches 1 at the end of the state's first loop,
			// and the name check keeps a different state that is already past its end from
			// counting as finished.
			var startInfo = animator.GetCurrentAnimatorStateInfo(0);
			return startInfo.normalizedTime >= 1.0f && startInfo.IsName(stateName);
		}

		/// <summary>
		/// アニメーション終了時に発火する - OnFinishedAnimation
		/// </summary>
		private void OnFinishedAnimation()
		{
			if (m_Callback != null)
			{
				m_Callback();
			}
		}

		/// <summary>
		/// アニメーションスキップ
		/// </summary>
		public void SkipAnimation()
		{
			// Clearing the callback first means a skipped sequence never invokes it, and Finish
			// stops Update from reaching Wait.
			m_Callback = null;
			m_Step = Step.Finish;
			var type = m_ResultScore.ToScoreResultTypeWithPk();
			PlayModelSkipAnimation(type);
			PlayLightSkipAnimation(type);
		}

		/// <summary>
		/// Destroy
		/// </summary>
		private void OnDestroy()
		{
			// Destroys the material copy made by LoadMaterial.
			GameObjectHelper.SafeDestroy(m_Material);
		}

		/// <summary>
		/// ステップ
		/// </summary>
		private enum Step
		{
			/// <summary>
			/// Init is the default value of m_Step until ShowScore moves it to Animation.
			/// </summary>
			Init = 0,
			Animation = 1,
			Wait = 2,
			Finish = 3,
		}
	}
}
