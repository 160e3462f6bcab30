/*
 * Shows the pre-match screen that compares the user's chosen deck with the opponent's, then closes
 * itself and reports back. Create instantiates the prefab hidden, and PreDownload can fetch the
 * needed club icons first. Show fills both TeamInformation panels and the SkillsPentagon,
 * activates the object and starts the Animate coroutine. Animate starts the pentagon bonus
 * counters, plays each team's bonus widgets type by type, then waits on the tutorial if one is
 * pending. Update drives m_Step: once the tutorial is finished a tap skips to the final values,
 * and WaitClose calls Hide after TapIgnoreTime, which runs the Show callback and destroys the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

namespace NorroLin.MatchAdvertise
{
    public class MatchAdvertise : GameBehaviour
    {
		/// <summary>
		/// Seconds spent in WaitClose before Hide runs; the comparison is strict, so the screen
		/// closes on the first frame past 2 seconds.
		/// </summary>
		private const float TapIgnoreTime = 2f;
		/// <summary>
		/// Reset to zero in Show and advanced only while m_Step is WaitClose.
		/// </summary>
		private float m_TapIgnoreTimer;

		/// <summary>
		/// Seconds per bonus step: Animate waits this long after each pair of widgets, and
		/// multiplies it by the larger team's bonus count to get the pentagon counter duration.
		/// </summary>
		[SerializeField]
		private float m_BonusAnimationDurationTime;	// ボーナス表示にかかる時間

        [SerializeField]
        private TeamInformation m_HomeTeam;
        [SerializeField]
        private TeamInformation m_AwayTeam;

        [SerializeField]
        private SkillsPentagon m_PentagonParent;

		/// <summary>
		/// Both decks are captured in Show and reused by the pentagon and skip code, so Show must
		/// run before Animate or SkipAnimations.
		/// </summary>
		private Deck m_UserDeck;
		private Deck m_OpponentDeck;

		/// <summary>
		/// Invoked by Hide just before the object is destroyed.
		/// </summary>
		private System.Action m_Callback;

        /// <summary>
        /// Loads the prefab from the bundle, parents it under parent and returns it hidden; Show
        /// must be called to display it.
        /// </summary>
        public static MatchAdvertise Create(GameObject parent)
        {
            const string Path = "Prefabs/SceneUI/SceneNorroLin/MatchAdvertise/MatchAdvertise.prefab";
            GameObject prefab = BundleResource.Load<GameObject>(Path);
            GameObject gameObject = NGUITools.AddChild(parent, prefab);
            MatchAdvertise component = gameObject.GetComponent<MatchAdvertise>();
            component.Init();
            return component;
        }

        private void Init()
        {
            gameObject.SetActive(false);
        }

		/// <summary>
		/// Unity calls this in the editor when the component is reset; it wires the serialized
		/// references from the Home, Away and Center/SkillsPentagon children.
		/// </summary>
		private void Reset()
		{
			Transform t = GetTransform();
			m_HomeTeam = t.FindChild("Home").GetComponent<TeamInformation>();
			m_AwayTeam = t.FindChild("Away").GetComponent<TeamInformation>();
			m_PentagonParent = t.FindChild("Center/SkillsPentagon").GetComponent<SkillsPentagon>();
            m_PentagonParent.Init();
        }

		/// <summary>
		/// Makes sure every club icon needed by both decks exists before callback runs.
		/// downloadCount holds the number of outstanding requests, and each completion decrements
		/// it; callback fires when the count reaches zero. Example: three user clubs and two
		/// opponent clubs give 5 requests, and the fifth completion fires callback.
		/// </summary>
		public void PreDownload(System.Action callback)
		{
			int downloadCount = 0;
			System.Action rememberCallback = () =>
			{
                --downloadCount;
				if (0 < downloadCount)	return;
                if (callback != null)
				{
					callback();
				}
			};
			// 選手のクラブアイコンのダウンロード
			Deck userDeck = SingletonMono<MatchProxy>.instance.GetChosenDeck();
			Players userPlayers = SingletonMono<GameWork>.instance.FoxUser.players;
			Dictionary<int, int> userTeamIdWithCount = SingletonMono<DeckProxy>.instance.CalcTeamIdToPlayerCounts(userDeck, userPlayers);
            downloadCount += userTeamIdWithCount.Count;
            if (0 < downloadCount)
			{
				EnsureResources(new List<int>(userTeamIdWithCount.Keys), rememberCallback);
			}
			// パネル内のクラブボーナスで必要なクラブアイコンのダウンロード
			Deck opponentDeck = SingletonMono<MatchProxy>.instance.GetOpponentDeck();
			Players opponentPlayers = SingletonMono<MatchProxy>.instance.GetSelectOpponent().players;
			Dictionary<int, int> opponentTeamIdWithCount = SingletonMono<DeckProxy>.instance.CalcTeamIdToPlayerCounts(opponentDeck, opponentPlayers);
			downloadCount += opponentTeamIdWithCount.Count;
            // The check uses the combined total, so it can pass with an empty opponent list, in
            // which case EnsureResources issues no requests.
            if (0 < downloadCount)
            {
				EnsureResources(new List<int>(opponentTeamIdWithCount.Keys), rememberCallback);
			}
            // ダウンロード不要時のコールバック起動
            if (downloadCount == 0)
            {
                // With nothing to fetch, the counter drops to -1, which still passes the guard, so
                // callback runs at once.
                rememberCallback();
            }
		}

        /// <summary>
        /// Requests one small-size club icon per team id and hands the same callback to each
        /// request, so the caller's counter sees one completion per id.
        /// </summary>
        private void EnsureResources(List<int> teamIds, System.Action callback)
        {
            int resourceType = 0; // 小サイズ決め打ち
            for (int i = 0, max = teamIds.Count; i < max; ++i)
            {
                BundleResource.EnsureResourceExistsAsync(PlayerItemTextureLoader.GetPlayerClubIconAssetInfo(teamIds[i], resourceType).TexturePath, callback);
            }
        }

		/// <summary>
		/// Captures both decks, fills the home and away panels from proxy data, primes the
		/// pentagon, then shows the object and starts Animate. isWinStyle is computed once from
		/// both tactics and passed to both sides.
		/// </summary>
		public void Show(string homeName, string awayName, System.Action callback)
		{
			// Restarts the close delay for this showing.
			m_TapIgnoreTimer = 0f;
			
			m_Callback = callback;

			m_UserDeck = SingletonMono<MatchProxy>.instance.GetChosenDeck();
			m_OpponentDeck = SingletonMono<MatchProxy>.instance.GetOpponentDeck();
			bool isWinStyle = SingletonMono<DeckProxy>.instance.IsWinStyle(m_UserDeck.tactic, m_OpponentDeck.tactic);

			int homeUserDivisionId = SingletonMono<UserProxy>.instance.GetLocalDivisionId();
			int homeUserKadaiCoachId = SingletonMono<KadaiProxy>.instance.currentKadaiManagerId;
			Players homeUserPlayers = SingletonMono<GameWork>.instance.FoxUser.players;
			m_HomeTeam.SetTeam(MatchDef.TeamSide.Player, homeName, homeUserDivisionId, homeUserKadaiCoachId, m_UserDeck, homeUserPlayers, isWinStyle);

			PublicUser selectOpponent = SingletonMono<MatchProxy>.instance.GetSelectOpponent();
			int awayUserDivisionId = selectOpponent.divisionId;
			int awayUserKadaiCoachId = selectOpponent.players.kadaiManager.managerId;
			Players awayUserPlayers = SingletonMono<MatchProxy>.instance.GetSelectOpponent().players;
			m_AwayTeam.SetTeam(MatchDef.TeamSide.Opponent, awayName, awayUserDivisionId, awayUserKadaiCoachId, m_OpponentDeck, awayUserPlayers, isWinStyle);

			InitPentagon();

			gameObject.SetActive(true);
			StartCoroutine(Animate());
		}

		/// <summary>
		/// Resets the pentagon to deck mode with no diff display and draws user against opponent
		/// stats without tactic bonuses. It then seeds both sides' bonus texts with the base stats.
		/// </summary>
		private void InitPentagon()
		{
			// ペンタゴン初期化
			m_PentagonParent.Init();

			// 現在の戦力を表示
			m_PentagonParent.mode = SkillsPentagon.PentagonMode.FOR_DECK;
			m_PentagonParent.diffMode = SkillsPentagon.PentagonDiffMode.NoDiff;
			m_PentagonParent.PentagonColor1 = m_PentagonParent.CompareColor1;
			m_PentagonParent.PentagonColor2 = m_PentagonParent.CompareColor2;

			m_PentagonParent.SetParametersCompare(
				SingletonMono<DeckProxy>.instance.DeckStatsWithoutTacticBonus(m_UserDeck),
				SingletonMono<DeckProxy>.instance.DeckStatsWithoutTacticBonus(m_OpponentDeck),
				true);

			// ペンタゴンのパラメータボードの初期化
			ResetPentagonValue(MatchDef.TeamSide.Player, m_UserDeck);
			ResetPentagonValue(MatchDef.TeamSide.Opponent, m_OpponentDeck);
		}

		/// <summary>
		/// Sets the bonus text of every primary parameter on one side to the deck's stat value,
		/// which is the baseline that later AddBonusText calls add to.
		/// </summary>
		private void ResetPentagonValue(MatchDef.TeamSide side, Deck deck)
		{
			bool isUserSide = side == MatchDef.TeamSide.Player;
			foreach (ConfigPlayerPrimaryParameter parameterType in System.Enum.GetValues(typeof(ConfigPlayerPrimaryParameter)))
			{
				int directModValue = deck.deckStats.parameters[parameterType];
                m_PentagonParent.SetBonusText(isUserSide, parameterType, directModValue);
            }
        }

        /// <summary>
        /// Pentagon counters start together for every non-zero bonus, sharing one duration. For
        /// example, 0.5 s per bonus with 4 home and 6 away bonuses gives 3 s. The widgets are then
        /// advanced one pair per step.
        /// </summary>
        private IEnumerator Animate()
        {
			// アニメーション中
			m_Step = Step.Animation;

			// 最大ボーナス数からアニメーション時間算出
			int bonusesCount = Mathf.Max(m_HomeTeam.AllBonuses.Count, m_AwayTeam.AllBonuses.Count);
            float animateTime = m_BonusAnimationDurationTime * bonusesCount;
			
			// 能力値表示のボーナス計算・反映処理
			for (int i = 0, len = m_HomeTeam.AllBonuses.Count; i < len; i++)
			{
				MatchAdvertiseBonus bonus = m_HomeTeam.AllBonuses[i];
                if (bonus.BonusValue != 0)
                {
					ModifyPentagonBonus(MatchDef.TeamSide.Player, m_UserDeck, bonus, animateTime);
                }
            }
			for (int i = 0, len = m_AwayTeam.AllBonuses.Count; i < len; i++)
			{
                MatchAdvertiseBonus bonus = m_AwayTeam.AllBonuses[i];
                if (bonus.BonusValue != 0)
                {
					ModifyPentagonBonus(MatchDef.TeamSide.Opponent, m_OpponentDeck, bonus, animateTime);
				}
			}

			// ボーナス表示(ボーナスタイプごとにループ、左右を同時に再生)
			foreach (var bonusType in System.Enum.GetValues(typeof(MatchAdvertiseBonusTypes)))
			{
				// Both sides step together over the longer list; for example, 2 home and 3 away
				// club bonuses take 3 steps of m_BonusAnimationDurationTime each.
				var bonusLoopCount = Mathf.Max(
                    m_HomeTeam.GetMatchAdvertiseBonusCount((MatchAdvertiseBonusTypes)bonusType),
                    m_AwayTeam.GetMatchAdvertiseBonusCount((MatchAdvertiseBonusTypes)bonusType));
                for (int i = 0; i < bonusLoopCount; ++i)
				{
					m_HomeTeam.AnimateNextBonus((MatchAdvertiseBonusTypes)bonusType);

					m_AwayTeam.AnimateNextBonus((MatchAdvertiseBonusTypes)bonusType);
					yield return new WaitForSeconds(m_BonusAnimationDurationTime);
				}
            }

            // チュートリアル
            var navigatorDetailIds = SingletonMono<TurnSummary>.instance.GetCurrentSceneNavigatorDetails();
            // When the scene has navigator details, the state waits in WaitTutorial, where Update
            // ignores input, until the tutorial callback moves it to WaitClose.
            if (navigatorDetailIds != null)
            {
                m_Step = Step.WaitTutorial;
                MatchTutorialManager.CheckNavigatorOnAdvertise(navigatorDetailIds, () =>
                {
                    m_Step = Step.WaitClose;
                });
			}
			else
			{
				m_Step = Step.WaitClose;
			}
		}

		/// <summary>
		/// ペンタゴンのボーナスを更新
		/// </summary>
		/// <param name="side">対象者</param>
		/// <param name="deck">現在の表示値</param>
		/// <param name="bonus">ボーナス内容</param>
		/// <param name="animateTime">ペンタゴンアニメーションの時間</param>
		private void ModifyPentagonBonus(MatchDef.TeamSide side, Deck deck, MatchAdvertiseBonus bonus, float animateTime)
		{
			bool isUserSide = side == MatchDef.TeamSide.Player;

			var primaryParameter = bonus.PlayerPrimaryParameter;
            int directModValue = deck.deckStats.parameters[primaryParameter];
			int bonusValue = bonus.BonusValue;
			// A percentage bonus is converted to an absolute amount from the deck's base stat via
			// StatBonusNumber; a flat bonus is added as it is.
			int addValue = bonus.PlayerParameterValueType == ConfigPlayerParameterValueType.PERCENTAGE
				? SingletonMono<DeckProxy>.instance.StatBonusNumber(directModValue, bonusValue)
				: bonusValue;
			m_PentagonParent.AddBonusText(isUserSide, primaryParameter, addValue, true, animateTime);
		}

        /// <summary>
        /// Puts one side's pentagon straight at its final values: the texts are reset to the base
        /// stats, then every bonus in the list is added without animation, including zero-valued
        /// ones.
        /// </summary>
        private void SkipAnimationPentagonBonus(MatchDef.TeamSide side, Deck deck, List<MatchAdvertiseBonus> bonuses)
        {
            bool isUserSide = side == MatchDef.TeamSide.Player;
            
            // ペンタゴンの初期化
            ResetPentagonValue(side, deck);

            // ペンタゴンの反映
            for (int i = 0, max = bonuses.Count; i < max; ++i)
            {
                MatchAdvertiseBonus bonus = bonuses[i];
                
                var primaryParameter = bonus.PlayerPrimaryParameter;
                int directModValue = deck.deckStats.parameters[primaryParameter];
                int bonusValue = bonus.BonusValue;
                int addValue = bonus.PlayerParameterValueType == ConfigPlayerParameterValueType.PERCENTAGE
                    ? SingletonMono<DeckProxy>.instance.StatBonusNumber(directModValue, bonusValue)
                    : bonusValue;
                m_PentagonParent.AddBonusText(isUserSide, bonus.PlayerPrimaryParameter, addValue, false, 0.5f);
            }
        }

        /// <summary>
        /// Stops Animate, including its tutorial step, jumps both teams' widgets to their end and
        /// replaces the pentagon counters with final values. The caller sets m_Step afterwards.
        /// </summary>
        private void SkipAnimations()
        {
            StopAllCoroutines();
            m_HomeTeam.SkipAnimations();
            m_AwayTeam.SkipAnimations();
            SkipAnimationPentagonBonus(MatchDef.TeamSide.Player, m_UserDeck, m_HomeTeam.AllBonuses);
            SkipAnimationPentagonBonus(MatchDef.TeamSide.Opponent, m_OpponentDeck, m_AwayTeam.AllBonuses);
            m_PentagonParent.SkipAnimation();
        }

        /// <summary>
        /// Runs the Show callback before destroying, so the callback still sees this object alive.
        /// </summary>
        public void Hide()
        {
			if (m_Callback != null)
			{
				m_Callback();
			}
            GameObject.Destroy(gameObject);
        }

        #region MachineState

        private enum Step
        {
            Init,    // 初期化
            Animation, // アニメーション中
			WaitTutorial, // チュートリアル待ち
			WaitClose, // クローズ待ち
			Finish,  // 終了
        }
        /// <summary>
        /// Defaults to Init, where Update does nothing until Animate sets Animation.
        /// </summary>
        private Step m_Step;

        /// <summary>
        /// 更新
        /// </summary>
        private void Update()
        {
            switch (m_Step)
            {
                case Step.Init:
                    break;
                case Step.Animation:    // アニメーション再生終了待ち
                    // Both a normal finish and a skip lead to WaitClose; a tap only skips once
                    // MatchTutorialManager reports the tutorial finished.
                    if (m_HomeTeam.IsFinishedBonusAnimation && m_AwayTeam.IsFinishedBonusAnimation)
					{
						m_Step = Step.WaitClose;
                    }
                    else if (MatchTutorialManager.IsTutorialFinished() && Input.GetMouseButtonDown(0))
                    {
						// スキップ
						SkipAnimations();
						m_Step = Step.WaitClose;
					}
                    break;
				case Step.WaitTutorial:
					break;
				case Step.WaitClose: // クローズ待ち
					// ユーザ入力が有効になるまでの遅延処理
					m_TapIgnoreTimer += Time.deltaTime;
					if (TapIgnoreTime < m_TapIgnoreTimer)
					{
						// Set before Hide so that later frames do not call Hide again.
						m_Step = Step.Finish;
						Hide();
                    }
					break;
				case Step.Finish:
                    break;
            }
        }
        #endregion
    }
}
