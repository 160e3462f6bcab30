/*
 * Fills one side of the pre-match screen: team name, grade icon, manager image, deck strength,
 * tactic icon and the bonuses that side receives. SetTeam is the entry point. InitBonuses adds
 * tactic bonuses only when isWinStyle is true, then club bonuses, then group kadai bonuses, all
 * into m_Bonuses. When the config flag isMatchAdvertiseDummyBonus is set, each source is replaced
 * with random values. The remaining public members pass straight through to m_Bonuses for
 * MatchAdvertise's animation loop.
 */
using System.Collections.Generic;
using FOX3api;
using Torravan;
using UnityEngine;

namespace NorroLin.MatchAdvertise
{
    public class TeamInformation : GameBehaviour
    {
        [SerializeField]
        private UILabel m_TeamName;

        [SerializeField]
        private Transform m_ClubGradeParent;

        [SerializeField]
        private UILabel m_Strength;

        [SerializeField]
        private WidgetCommonTeamTypeIcon m_TeamTypeIcon;

        [SerializeField]
        private UIWidget m_ManagerImageParent;

		[SerializeField]
		private MatchAdvertiseBonuses m_Bonuses;
        /// <summary>
        /// The list is owned by m_Bonuses; MatchAdvertise reads it for pentagon bonuses and for
        /// animation timing.
        /// </summary>
        public List<MatchAdvertiseBonus> AllBonuses {get{return m_Bonuses.AllBonuses;}}

		// 全ボーナスが表示終了したか
        public bool IsFinishedBonusAnimation { get { return m_Bonuses.IsFinished; } }

        /// <summary>
        /// The divisionId and kadaiManagerId passed in must resolve in the grade and manager
        /// lookups; the manager image is loaded synchronously.
        /// </summary>
        public void SetTeam(MatchDef.TeamSide side, string teamName, int divisionId, int kadaiManagerId, Deck deck, Players players, bool isWinStyle)
        {
			// チーム名
			m_TeamName.text = teamName;

            // チームグレード
            SetGrade(divisionId);

            // 監督画像
            SetCoachImage(kadaiManagerId, 1);

            // ストレングスを表示
            m_Strength.text = SingletonMono<DeckProxy>.instance.GetDeckPotentialRating(deck).ToString();

            // チームタイプを表示
            m_TeamTypeIcon.Setup(deck.tactic, true);

			// ボーナス表示
			InitBonuses(side, deck, players, isWinStyle);
		}

		/// <summary>
		/// Initialises m_Bonuses for this side before any Add call below.
		/// </summary>
		private void InitBonuses(MatchDef.TeamSide side, Deck deck, Players players, bool isWinStyle)
		{
			m_Bonuses.Init(side);

			// 戦術ボーナス取得
			Dictionary<ConfigPlayerPrimaryParameter, int> bonuses = SingletonMono<DeckProxy>.instance.GetBonusEffectsForDeck(deck);

			// Dummy mode replaces the tactic bonuses with a random value from 200 to 999 for every
			// primary parameter, and forces isWinStyle on so they are shown.
			if (GameConfig.norroLinConfig.isMatchAdvertiseDummyBonus)
			{
				bonuses = new Dictionary<ConfigPlayerPrimaryParameter, int>();

				var parameters = System.Enum.GetValues(typeof(ConfigPlayerPrimaryParameter));
				foreach (ConfigPlayerPrimaryParameter primaryParameter in parameters)
				{
					bonuses.Add(primaryParameter, UnityEngine.Random.Range(200, 1000));
				}
				isWinStyle = true;
			}

			if (isWinStyle)
			{
				InitTacticBonuse(deck, bonuses);
            }

            // クラブボーナス表示
			InitClubBonuse(deck, players);

			// 代打ボーナス
			InitGroupKadaiBonuse(side);
        }

		/// <summary>
		/// Adds one tactic bonus per non-zero entry, with its percentage of the base stat floored;
		/// a bonus of 50 on a base of 400 gives 12.5, shown as 12.
		/// </summary>
		private void InitTacticBonuse(Deck deck, Dictionary<ConfigPlayerPrimaryParameter, int> bonuses)
		{
			foreach (KeyValuePair<ConfigPlayerPrimaryParameter, int> param in bonuses)
			{
				ConfigPlayerPrimaryParameter type = param.Key;
				int baseValue = deck.deckStats.parameters[type];
				int bonusValue = param.Value;
				int percentValue = Mathf.FloorToInt((float)bonusValue / (float)baseValue * 100f);
				ConfigTactic tactic = deck.tactic;

				if(bonusValue != 0) m_Bonuses.AddTacticBonus(type, bonusValue, percentValue, tactic);
            }
        }

        private void InitClubBonuse(Deck deck, Players players)
        {
			// チーム人数選出
			Dictionary<int, int> playerCountAtTeamId = SingletonMono<DeckProxy>.instance.CalcTeamIdToPlayerCounts(deck, players);

			// Dummy mode builds one to five clubs with consecutive ids from 44, each with one to
			// eleven players.
			if (GameConfig.norroLinConfig.isMatchAdvertiseDummyBonus)
			{
				playerCountAtTeamId = new Dictionary<int, int>();

				int max = UnityEngine.Random.Range(1, 6);
				for (int i = 0; i < max; ++i)
				{
					playerCountAtTeamId.Add(44 + i, UnityEngine.Random.Range(1, 12));
				}
			}

			if(0 < playerCountAtTeamId.Count) 
            {
				foreach (KeyValuePair<int, int> pair in playerCountAtTeamId)
				{
					int id = pair.Key;
					int playerCount = pair.Value;

					m_Bonuses.AddClubBonus(id, playerCount);
				}
            }
        }

        /// <summary>
        /// Reads the kadai list from the match start data and, for every entry on this side, tries
        /// to add a bonus from each of the item's five stat slots.
        /// </summary>
        private void InitGroupKadaiBonuse(MatchDef.TeamSide side)
		{
			// 代打リストを取得する
			StartMatchOutDto startMatchOutDto = (StartMatchOutDto)SingletonMono<MatchProxy>.instance.StartMatchOutDto;
			List<GroupKadai> allMatchGroupKadais = startMatchOutDto.allMatchGroupKadais;

			// In dummy mode, half of the time the list is replaced by one item with a random id
			// from 1 to 29.
			if (GameConfig.norroLinConfig.isMatchAdvertiseDummyBonus && UnityEngine.Random.value < 0.5f)
			{
				allMatchGroupKadais = new List<GroupKadai>()
				{
					new GroupKadai()
					{
						kadaiId = UnityEngine.Random.Range(1, 30)
                    },
				};
			}

			if (allMatchGroupKadais != null && 0 < allMatchGroupKadais.Count)
			{
				// The side whose underlying value is 0 maps to USER, and any other side maps to
				// OPPONENT.
				GoalSide teamSide = (int)side == 0 ? GoalSide.USER : GoalSide.OPPONENT;

				for (int i = 0, max = allMatchGroupKadais.Count; i < max; ++i)
				{
					GroupKadai groupKadai = allMatchGroupKadais[i];
					if (groupKadai.side == teamSide)
					{
						// 代打情報の収集
						int itemId = groupKadai.kadaiId;
						ConfigKadaiItem kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(itemId);
						AddCheckGroupKadaiBonus(kadaiItem.primaryStat1Rarity, kadaiItem.primaryStat1Type, kadaiItem);
						AddCheckGroupKadaiBonus(kadaiItem.primaryStat2Rarity, kadaiItem.primaryStat2Type, kadaiItem);
						AddCheckGroupKadaiBonus(kadaiItem.primaryStat3Rarity, kadaiItem.primaryStat3Type, kadaiItem);
						AddCheckGroupKadaiBonus(kadaiItem.primaryStat4Rarity, kadaiItem.primaryStat4Type, kadaiItem);
						AddCheckGroupKadaiBonus(kadaiItem.primaryStat5Rarity, kadaiItem.primaryStat5Type, kadaiItem);
					}
				}
			}
		}

		/// <summary>
		/// Skips a slot whose rarity is 0 or whose rarity config gives no positive reward;
		/// otherwise it adds the reward with its reward type.
		/// </summary>
		private void AddCheckGroupKadaiBonus(int primaryRarity, ConfigPlayerPrimaryParameter primaryParameter, ConfigKadaiItem kadaiItem)
        {
			if (primaryRarity != 0)
			{
				ConfigPlayerParameterRarity itemPlayerParameterRarity =SingletonMono<KadaiProxy>.instance.GetConfigKadaiPlayerParameterRarity(primaryRarity);

				int reward = itemPlayerParameterRarity.reward;
				if (0 < reward)
				{
					m_Bonuses.AddGroupKadaiBonus(primaryParameter, itemPlayerParameterRarity.rewardType, reward, kadaiItem);
				}
			}
		}

        /// <summary>
        /// Creates a new grade icon under m_ClubGradeParent on each call, at the local origin with
        /// depth 100.
        /// </summary>
        private void SetGrade(int divisionId)
        {
            WidgetGradeIcon.Options options;
            options = new WidgetGradeIcon.Options();
            options.divisionId = divisionId;
            options.position = Vector3.zero;
            options.depth = 100;

            WidgetGradeIcon.Create(m_ClubGradeParent.gameObject, options);
        }

        /// <summary>
        /// Creates the Normal manager face under m_ManagerImageParent at that widget's depth,
        /// loading the asset synchronously.
        /// </summary>
        private void SetCoachImage(int kadaiManagerId, int typeId)
        {
            KadaiManagerItem.Options options;
            options = new KadaiManagerItem.Options();

            ConfigKadaiManager     kadaiManager     = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(kadaiManagerId);
            options.configKadaiManager = kadaiManager;
            options.faceType           = KadaiManagerItem.FaceType.Normal;
            options.scale              = Vector3.one;
            options.depth              = m_ManagerImageParent.depth;
            options.isSyncLoadAsset    = true;

            KadaiManagerItem.Create(m_ManagerImageParent.gameObject, options);
        }

        public int GetMatchAdvertiseBonusCount(MatchAdvertiseBonusTypes bonusType)
        {
            return m_Bonuses.GetBonusCount(bonusType);
        }

        public MatchAdvertiseBonus AnimateNextBonus(MatchAdvertiseBonusTypes bonusType)
        {
            return m_Bonuses.NextBonus(bonusType);
        }

        public void SkipAnimations()
        {
            m_Bonuses.SkipAnimations();
        }
    }
}
