/*
 * Plays a result effect chosen by match result type. Create loads the effect prefab, adds it under
 * the parent through NGUITools.AddChild, and has Init store a normal and a skip animator state
 * name. PlayAnimation and SkipAnimation later restart the stored state on layer 0 from time 0. A
 * PkDraw result leaves both names null, so neither call plays anything.
 */
using UnityEngine;
using Torravan;

namespace MatchResult
{
	public class MatchResultScoreEffect : MonoBehaviour
	{
		// アニメーションステート名
		/// <summary>
		/// 勝利のアニメーション
		/// </summary>
		private const string WinAnimation = "ResultEffect_Win";

		/// <summary>
		/// 勝利のスキップアニメーション
		/// </summary>
		private const string WinSkipAnimation = "ResultEffect_Win_Skip";

		/// <summary>
		/// 勝利のアニメーション
		/// </summary>
		private const string WinPKAnimation = "ResultEffect_PK_Win";

		/// <summary>
		/// 勝利のスキップアニメーション
		/// </summary>
		private const string WinPKSkipAnimation = "ResultEffect_PK_Win_Skip";

		/// <summary>
		/// 引分けのアニメーション
		/// </summary>
		private const string DrawAnimation = "ResultEffect_Draw";

		/// <summary>
		/// 引分けのスキップアニメーション
		/// </summary>
		private const string DrawSkipAnimation = "ResultEffect_Draw_Skip";

		/// <summary>
		/// 敗北のアニメーション
		/// </summary>
		private const string LoseAnimation = "ResultEffect_Lose";

		/// <summary>
		/// 敗北のスキップアニメーション
		/// </summary>
		private const string LoseSkipAnimation = "ResultEffect_Lose_Skip";

		/// <summary>
		/// 敗北のアニメーション
		/// </summary>
		private const string LosePKAnimation = "ResultEffect_PK_Lose";

		/// <summary>
		/// 敗北のスキップアニメーション
		/// </summary>
		private const string LosePKSkipAnimation = "ResultEffect_PK_Lose_Skip";

		/// <summary>
		/// アニメーター
		/// </summary>
		[SerializeField]
		private Animator m_Animator = null;

		/// <summary>
		/// 通常時のアニメーションのステート名
		/// </summary>
		private string m_NormalStateName;

		/// <summary>
		/// スキップ時のアニメーションのステート名
		/// </summary>
		private string m_SkipStateName;

		/// <summary>
		/// Create
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public static MatchResultScoreEffect Create(GameObject parent, MatchResultScore.ScoreResultType resultType)
		{
			var effectPrehab = BundleResource.Load<GameObject>("AnimationData/ResultEffect/MatchResultScoreEffect.prefab");
			var instance = NGUITools.AddChild(parent, effectPrehab);
			// The component is taken from the root of the new child, so the prefab must carry
			// MatchResultScoreEffect on its root object.
			var script = instance.GetComponent<MatchResultScoreEffect>();
			script.Init(resultType);
			return script;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="resultType"></param>
		private void Init(MatchResultScore.ScoreResultType resultType)
		{
			SetAnimationStateName(resultType);
		}

		/// <summary>
		/// リセット
		/// </summary>
		private void Reset()
		{
			var t = transform;
			// Unity calls Reset when the component is added or reset in the editor, and it wires
			// the animator from the child named EffectAnimator.
			m_Animator = t.FindChild("EffectAnimator").GetComponent<Animator>();
		}

		/// <summary>
		/// アニメーション再生
		/// </summary>
		public void PlayAnimation()
		{
			PlayAnimation(m_NormalStateName);
		}

		/// <summary>
		/// アニメーションスキップ
		/// </summary>
		public void SkipAnimation()
		{
			PlayAnimation(m_SkipStateName);
		}

		private void PlayAnimation(string stateName)
		{
			// Null names, left by PkDraw or present before Init, are ignored instead of being
			// passed to the animator.
			if (stateName != null)
			{
				m_Animator.Play(stateName, 0, 0.0f);
			}
		}

		/// <summary>
		/// 試合の結果からアニメーションのステート名をセットする
		/// </summary>
		/// <param name="resultType">試合の結果</param>
		private void SetAnimationStateName(MatchResultScore.ScoreResultType resultType)
		{
			// Each handled result sets a matching normal and skip pair. Any other result leaves
			// the names as they were, which is null on a fresh instance.
			switch (resultType)
			{
				case MatchResultScore.ScoreResultType.Win:
					m_NormalStateName = WinAnimation;
					m_SkipStateName = WinSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.Draw:
					m_NormalStateName = DrawAnimation;
					m_SkipStateName = DrawSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.Lose:
					m_NormalStateName = LoseAnimation;
					m_SkipStateName = LoseSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkWin:
					m_NormalStateName = WinPKAnimation;
					m_SkipStateName = WinPKSkipAnimation;
					break;
				case MatchResultScore.ScoreResultType.PkDraw:
					break;
				case MatchResultScore.ScoreResultType.PkLose:
					m_NormalStateName = LosePKAnimation;
					m_SkipStateName = LosePKSkipAnimation;
					break;
			}
		}
	}
}
