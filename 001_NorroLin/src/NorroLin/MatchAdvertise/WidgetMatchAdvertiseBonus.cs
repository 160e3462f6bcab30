/*
 * Displays one bonus as a plate that steps through Animator states. Create instantiates the prefab
 * under a parent, offsets its panel depth and fills icon, name and value by bonus type, leaving
 * the contents inactive. Each Next call plays the next step: first the appearance, then a move,
 * then two moves that each reparent the widget to a sibling of its parent first. The last step
 * hides the object when it is done. Update watches the playing state and runs the completion
 * callback once the state reaches its end.
 */
using Torravan;
using FOX3api;
using UnityEngine;

namespace NorroLin.MatchAdvertise
{
    public class WidgetMatchAdvertiseBonus : MonoBehaviour
    {
        private const string AppearanceStateName = "MatchAdvertiseBonusAppearance";
        private const string MoveStateName       = "MatchAdvertiseBonusMove";
        private const string MoveToExitStateName = "MatchAdvertiseBonusMoveToExit";

        /// <summary>
        /// Index of the step the next Next call will play; values past 3 make Next do nothing
        /// except increment.
        /// </summary>
        private int m_StepIndex;

        [SerializeField]
        private UIPanel m_Panel;
        [SerializeField]
        private Transform m_Contents;

        [SerializeField]
        private Animator m_Animator;

        [SerializeField]
        private UISprite m_UserPlate;
        [SerializeField]
        private UISprite m_OpponentPlate;

        [SerializeField]
        private UILabel m_BonusName;

        [SerializeField]
        private Transform m_BonusTypeIconTactic;
        [SerializeField]
        private UITexture m_BonusTypeIconClub;
        [SerializeField]
        private Transform m_BonusTypeIconKadai;

        [SerializeField]
        private UISprite m_ParameterIcon;

        [SerializeField]
        private UILabel m_BonusValue;

        private string  m_PlayingStateName; // 再生中のステート名
        private System.Action m_CompleteCallback; // アニメーション完了時のコールバック

        /// <summary>
        /// adjustDepth is added to the prefab's panel depth before the content is filled.
        /// </summary>
        public static WidgetMatchAdvertiseBonus Create(GameObject parent, GameObject prefab, MatchDef.TeamSide side, MatchAdvertiseBonus bonus, int adjustDepth)
        {
            GameObject gameObject = NGUITools.AddChild(parent, prefab);
            WidgetMatchAdvertiseBonus component = gameObject.GetComponent<WidgetMatchAdvertiseBonus>();
            component.Init(side, bonus, adjustDepth);
            return component;
        }

        /// <summary>
        /// Shows the user or opponent plate by side and casts bonus to the subclass matching its
        /// BonusType; ClubLimited, World and WorldLimited fill nothing.
        /// </summary>
        private void Init(MatchDef.TeamSide side, MatchAdvertiseBonus bonus, int adjustDepth)
        {
            m_StepIndex = 0;
			AdjustDepth(adjustDepth);

            bool isUserSide = side == MatchDef.TeamSide.Player;
            m_UserPlate.gameObject.SetActive(isUserSide);
            m_OpponentPlate.gameObject.SetActive(!isUserSide);

			switch (bonus.BonusType)
			{
				case MatchAdvertiseBonusTypes.Tactic:
                {
                    var b = bonus as MatchAdvertiseTacticBonus;
					SetTactic(b.Tactic, b.PlayerPrimaryParameter, b.BonusTextValue);
                }   break;
				case MatchAdvertiseBonusTypes.Club:
                {
                    var b = bonus as MatchAdvertiseClubBonus;
					SetClub(b.ClubId, b.PlayersCount);
                }   break;
				case MatchAdvertiseBonusTypes.ClubLimited:
					break;
				case MatchAdvertiseBonusTypes.World:
					break;
				case MatchAdvertiseBonusTypes.WorldLimited:
					break;
				case MatchAdvertiseBonusTypes.GroupKadai:
                {
                    var b = bonus as MatchAdvertiseGroupKadaiBonus;
					SetGroupKadai(b.KadaiItem, b.PlayerPrimaryParameter, b.PlayerParameterValueType, b.BonusTextValue);
                }   break;
			}

            m_Contents.gameObject.SetActive(false);
        }

        /// <summary>
        /// Editor reset callback that wires the serialized references from fixed child names under
        /// Contents.
        /// </summary>
        private void Reset()
		{
			Transform t = transform;
            m_Panel      = t.GetComponent<UIPanel>();
            m_Animator   = t.GetComponent<Animator>();

			m_Contents = t.FindChild("Contents");
			Transform plate = m_Contents.FindChild("Plate");
			m_UserPlate = plate.FindChild("UserPlate").GetComponent<UISprite>();
			m_OpponentPlate = plate.FindChild("OpponentPlate").GetComponent<UISprite>();

			Transform icon = m_Contents.FindChild("BonusTypeIcon");
			m_BonusTypeIconTactic = icon.FindChild("Tactic");
            m_BonusTypeIconClub   = icon.FindChild("Club").GetComponent<UITexture>();
            m_BonusTypeIconKadai  = icon.FindChild("Kadai");

			m_BonusName = m_Contents.FindChild("BonusName").GetComponent<UILabel>();
			m_ParameterIcon = m_Contents.FindChild("ParameterIcon").GetComponent<UISprite>();
			m_BonusValue = m_Contents.FindChild("BonusValue").GetComponent<UILabel>();
        }

        /// <summary>
        /// Adds to the existing depth, so a second call accumulates.
        /// </summary>
        private void AdjustDepth(int adjustDepth)
        {
            m_Panel.depth += adjustDepth; // プレハブ直置きだと設定がばらけるので、depthの調整は一括で行う
        }

		/// <summary>
		/// At most one of the three type icons stays active; for the other bonus types all three
		/// are hidden.
		/// </summary>
		private void ChangeActiveBonus(MatchAdvertiseBonusTypes bonusType)
		{
			m_BonusTypeIconTactic.gameObject.SetActive(bonusType == MatchAdvertiseBonusTypes.Tactic);
			m_BonusTypeIconClub.gameObject.SetActive(bonusType == MatchAdvertiseBonusTypes.Club);
			m_BonusTypeIconKadai.gameObject.SetActive(bonusType == MatchAdvertiseBonusTypes.GroupKadai);
		}

		/// <summary>
		/// Prefixes + for non-negative values and appends % for percentages, so 15 as PERCENTAGE
		/// becomes +15%.
		/// </summary>
		private string ToBonusValue(ConfigPlayerParameterValueType valueType, float bonusValue)
		{
			string sign = 0f <= bonusValue ? "+" : "-";
			string unit = valueType == ConfigPlayerParameterValueType.PERCENTAGE ? "%" : string.Empty;
			return sign + bonusValue.ToString() + unit;
		}

        /// <summary>
        /// Instantiates a team-type icon under the tactic slot. The name comes from the tactic's
        /// localization key and the value from the MatchAdvertise.Bonus format.
        /// </summary>
        private void SetTactic(ConfigTactic tactic, ConfigPlayerPrimaryParameter configPlayerPrimaryParameter, float bonusValue)
        {
			ChangeActiveBonus(MatchAdvertiseBonusTypes.Tactic);

            GameObject commonTeamIconPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonTeamTypeIcon.prefab");
            GameObject teamTypeObj = NGUITools.AddChild(m_BonusTypeIconTactic.gameObject, commonTeamIconPrefab);
            WidgetCommonTeamTypeIcon TeamIconObj = teamTypeObj.GetComponent<WidgetCommonTeamTypeIcon>();
			TeamIconObj.Setup(tactic, false);

			// 表示が初期化された後に続けて呼び出さないと反映されなかった
			TeamIconObj.AdjustDepth(m_UserPlate.depth + 1);

			// 戦術ボーナス名
			m_BonusName.text = SingletonMono<LocalizationProxy>.instance.GetKey("MatchAdvertise.Style." + tactic.ToString());

			// 能力アイコン
			m_ParameterIcon.spriteName = AbilityTypeSprite.ToSpriteName(configPlayerPrimaryParameter);

			// 能力ボーナス数値
			m_BonusValue.text = SingletonMono<LocalizationProxy>.instance.GetKey("MatchAdvertise.Bonus", bonusValue.ToString());
        }

        /// <summary>
        /// Shows the club texture, a localized name and the player count, where 3 players become x3
        /// followed by the localized people suffix. The tactic and parameter icons are hidden.
        /// </summary>
        private void SetClub(int clubId, int playersCount)
        {
			ChangeActiveBonus(MatchAdvertiseBonusTypes.Club);
			
			// チームアイコン(小)
			const int ResourceType = 0;
			m_BonusTypeIconClub.mainTexture = PlayerItemTextureLoader.instance.GetBigPlayerClubTexture(clubId, ResourceType);

			// クラブボーナス名
			m_BonusName.text = SingletonMono<LocalizationProxy>.instance.GetKey("MatchBonusList.ClubBonus");

			// 戦術アイコン
			m_BonusTypeIconTactic.gameObject.SetActive(false);

			// 能力
			m_ParameterIcon.gameObject.SetActive(false);

			// 選手人数
			m_BonusValue.text = "x" + playersCount.ToString() + SingletonMono<LocalizationProxy>.instance.GetKey("Common.Number.People");
        }

        /// <summary>
        /// Creates the kadai card under the kadai slot and shows its name, the formatted value and
        /// the parameter sprite.
        /// </summary>
        private void SetGroupKadai(ConfigKadaiItem kadaiItem, ConfigPlayerPrimaryParameter primaryParameter, ConfigPlayerParameterValueType valueType, float bonusValue)
        {
			ChangeActiveBonus(MatchAdvertiseBonusTypes.GroupKadai);

			// 代打カードのitemId
			KadaiItem.Create(m_BonusTypeIconKadai.gameObject, kadaiItem.id, null);

			// 代打アイテム名
			m_BonusName.text = kadaiItem.name;

			// 代打ボーナス値
			m_BonusValue.text = ToBonusValue(valueType, bonusValue);

			// 強化パラメータ
			m_ParameterIcon.spriteName = AbilityTypeSprite.ToSpriteName(primaryParameter);
        }

        /// <summary>
        /// Each call advances one step. Steps 2 and 3 move the widget before playing, and step 3
        /// deactivates it once the exit animation ends. Calling Next before the previous animation
        /// ends restarts with the new state and replaces the pending callback.
        /// </summary>
        public void Next()
        {
            switch (m_StepIndex)
            {
                case 0:
                    PlayAnimation(AppearanceStateName);
                    break;
                case 1:
                    PlayAnimation(MoveStateName);
                    break;
                case 2:
                    ChangeParent();
                    PlayAnimation(MoveStateName);
                    break;
                case 3:
                    ChangeParent();
                    PlayAnimation(MoveToExitStateName, () => { gameObject.SetActive(false); });
                    break;
            }
            ++m_StepIndex;
        }

        private void ChangeParent()
        {
            // Reparents to child m_StepIndex - 1 of the grandparent, so step 2 uses child 1 and
            // step 3 uses child 2; the grandparent needs at least three children. NGUI is then
            // told that the parent changed.
            Transform t = transform.parent.parent.GetChild(m_StepIndex - 1);
            transform.SetParent(t);
            NGUITools.MarkParentAsChanged(t.gameObject);
        }

        /// <summary>
        /// Replays stateName on layer 0 from its start and switches Update into Animation.
        /// </summary>
        private void PlayAnimation(string stateName, System.Action completeCallback = null)
        {
            m_CompleteCallback = completeCallback;
            m_Step = Step.Animation;
            m_PlayingStateName = stateName;
            m_Animator.Play(stateName, 0, 0f);
        }

        /// <summary>
        /// Counts as complete only when normalised time has reached 1 and the current state is the
        /// requested one, so a previous state sitting at its end does not count.
        /// </summary>
        private bool IsFinishedAnimation(Animator animator, string stateName)
        {
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            return 1.0f <= stateInfo.normalizedTime && stateInfo.IsName(stateName);
        }

        #region MachineState

        private enum Step
        {
            Init,       // 初期化
            Animation,  // アニメーション中
            Finish,     // 終了
        }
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
                    // On completion the step moves to Finish before the callback runs, so the
                    // callback runs once per PlayAnimation.
                    if (IsFinishedAnimation(m_Animator, m_PlayingStateName))
                    {
                        m_Step = Step.Finish;
                        OnFinished();
                    }
                    break;
                case Step.Finish:
                    break;
            }
        }
        #endregion

        private void OnFinished()
        {
            if (m_CompleteCallback != null)
            {
                m_CompleteCallback();
            }
        }
    }
}
