/*
 * Collects the parameter bonuses for one team side during the advertise sequence and reveals them
 * one at a time as widgets. Each Add*Bonus method builds a typed bonus record, and AddBonus files
 * it both in a per-type list and in one combined list, keeping insertion order. Init sets the side
 * and resets the cursors. After that, NextBonus is called with a type: it plays the appearance
 * effect, spawns a widget for the next bonus of that type and advances every shown widget.
 * SkipAnimations instead hides the effect, empties the containers and places the newest bonuses
 * directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

using FOX3api;

namespace NorroLin.MatchAdvertise
{
/// <summary>
/// アドバタイズにかかわるボーナスのコレクション
/// </summary>
public class MatchAdvertiseBonuses : MonoBehaviour
{
    /// <summary>
    /// 出現エフェクト
    /// </summary>
    [SerializeField]
    MatchAdvertiseAppearanceEffects m_AppearanceEffects;

    /// <summary>
    /// ボーナスのプレファブ
    /// </summary>
    [SerializeField]
    GameObject m_BonusPrefab;

    /// <summary>
    /// ボーナステキストを格納するコンポーネント
    /// </summary>
    [SerializeField]
    Transform[] m_BonuseTransforms;

    /// <summary>
    /// チーム側
    /// </summary>
    MatchDef.TeamSide m_Side;

    /// <summary>
    /// コレクション
    /// </summary>
    Dictionary<MatchAdvertiseBonusTypes, List<MatchAdvertiseBonus>> m_Bonuses = new Dictionary<MatchAdvertiseBonusTypes, List<MatchAdvertiseBonus>>();

    /// <summary>
    /// 全てコレクション
    /// </summary>
    List<MatchAdvertiseBonus> m_AllBonuses = new List<MatchAdvertiseBonus>();

    /// <summary>
    /// その試合にかかる考えられるすべてのボーナス
    /// </summary>
    public List<MatchAdvertiseBonus> AllBonuses
    {
        get
        {
            return m_AllBonuses;
        }
    }

    /// <summary>
    /// Widgets spawned by NextBonus are kept here so that each later reveal advances the earlier
    /// ones too. Widgets made by SkipAnimations are not added here.
    /// </summary>
    List<WidgetMatchAdvertiseBonus> m_BonusWidgets = new List<WidgetMatchAdvertiseBonus>();

    /// <summary>
    /// すべてのボーナスの表示が終わったか
    /// </summary>
    public bool IsFinished
    {
        get
        {
            // m_AllIndex counts reveals across all types. Once it reaches the total number of
            // bonuses, NextBonus returns null for every type. With no bonuses this is true from
            // the start.
            return m_AllBonuses.Count <= m_AllIndex;
        }
    }

    /// <summary>
    /// すべてのボーナスから取得する次のインデックス
    /// </summary>
    int m_AllIndex = 0;

    /// <summary>
    /// 種類別でコレクションから取得する次のインデックス
    /// </summary>
    int m_IndexOfType = 0;

    /// <summary>
    /// 前回使用したボーナスの種類
    /// </summary>
    MatchAdvertiseBonusTypes m_PreviousBonusType;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(MatchDef.TeamSide side)
    {
        // Resets both cursors but keeps the bonuses and widgets already collected.
        m_Side = side;
        m_AllIndex = 0;
        m_IndexOfType = 0;
    }

    /// <summary>
    /// ボーナスを追加
    /// </summary>
    /// <param name="bonus"></param>
    void AddBonus(MatchAdvertiseBonus bonus)
    {
        // A type's list is created on its first bonus.
        MatchAdvertiseBonusTypes bonusType = bonus.BonusType;
        if (!m_Bonuses.ContainsKey(bonusType))
        {
            m_Bonuses[bonusType] = new List<MatchAdvertiseBonus>();
        }
        m_Bonuses[bonusType].Add(bonus);
        m_AllBonuses.Add(bonus);
    }

    /// <summary>
    /// 戦術ボーナスを追加
    /// </summary>
    /// <param name="playerPrimaryParameter"></param>
    /// <param name="bonusValue"></param>
    /// <param name="textValue"></param>
    /// <param name="tactic"></param>
    public void AddTacticBonus(ConfigPlayerPrimaryParameter playerPrimaryParameter, int bonusValue, int textValue, ConfigTactic tactic)
    {
        var bonus = new MatchAdvertiseTacticBonus
        {
            BonusType = MatchAdvertiseBonusTypes.Tactic,
            PlayerPrimaryParameter = playerPrimaryParameter,
            PlayerParameterValueType = ConfigPlayerParameterValueType._NONE_,
            BonusValue = bonusValue,
            BonusTextValue = textValue,
            Tactic = tactic
        };
        AddBonus(bonus);
    }

    /// <summary>
    /// クラブのボーナスを追加
    /// </summary>
    /// <param name="clubId"></param>
    /// <param name="playersCount"></param>
    public void AddClubBonus(int clubId, int playersCount)
    {
        // Club bonuses carry only the club and the player count. Both values stay 0, and the
        // primary parameter keeps its default.
        var bonus = new MatchAdvertiseClubBonus
        {
            BonusType = MatchAdvertiseBonusTypes.Club,
            PlayerParameterValueType = ConfigPlayerParameterValueType._NONE_,
            BonusValue = 0,
            BonusTextValue = 0,
            ClubId = clubId,
            PlayersCount = playersCount
        };
        AddBonus(bonus);
    }

    /// <summary>
    /// 団体課題ボーナスを追加
    /// </summary>
    /// <param name="primaryParameter"></param>
    /// <param name="valueType"></param>
    /// <param name="bonusValue"></param>
    /// <param name="kadaiItem"></param>
    public void AddGroupKadaiBonus(ConfigPlayerPrimaryParameter primaryParameter, ConfigPlayerParameterValueType valueType, int bonusValue, ConfigKadaiItem kadaiItem)
    {
        var bonus = new MatchAdvertiseGroupKadaiBonus
        {
            BonusType = MatchAdvertiseBonusTypes.GroupKadai,
            PlayerPrimaryParameter = primaryParameter,
            PlayerParameterValueType = valueType,
            BonusValue = bonusValue,
            BonusTextValue = bonusValue,
            KadaiItem = kadaiItem
        };
        AddBonus(bonus);
    }

    /// <summary>
    /// ボーナスWidgetを作成
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="bonus"></param>
    /// <returns></returns>
    WidgetMatchAdvertiseBonus CreateBonusWidget(Transform parent, MatchAdvertiseBonus bonus)
    {
        // The widget gets the current m_AllIndex before NextBonus increments it, so the first
        // reveal gets 0 and the second gets 1, counted across all types.
        return WidgetMatchAdvertiseBonus.Create(parent.gameObject, m_BonusPrefab, m_Side, bonus, m_AllIndex);
    }

    /// <summary>
    /// 種類の数を取得
    /// </summary>
    /// <param name="bonusType"></param>
    /// <returns></returns>
    public int GetBonusCount(MatchAdvertiseBonusTypes bonusType)
    {
        return m_Bonuses.ContainsKey(bonusType) && m_Bonuses[bonusType] != null ? m_Bonuses[bonusType].Count : 0;
    }

    /// <summary>
    /// 種類別で次のボーナスを取得
    /// </summary>
    /// <param name="bonusType"></param>
    /// <returns></returns>
    public MatchAdvertiseBonus NextBonus(MatchAdvertiseBonusTypes bonusType)
    {
        // Switching type restarts the per-type cursor at 0. So calling A, then B, then A again
        // reveals A's first bonus a second time. The first call compares against the enum's
        // default value.
        if (m_PreviousBonusType != bonusType)
        {
            m_IndexOfType = 0;
            m_PreviousBonusType = bonusType;
        }

        // Returns null when every bonus is revealed, the type has no bonuses, or that type is used
        // up. In these cases no effect plays and no cursor moves.
        if (!IsFinished && m_Bonuses.ContainsKey(bonusType) && m_Bonuses[bonusType] != null && m_IndexOfType < m_Bonuses[bonusType].Count)
        {
            MatchAdvertiseBonus bonus = m_Bonuses[bonusType][m_IndexOfType];

            m_AppearanceEffects.Animate();

            // Revealed widgets always go under the first container; the other containers are used
            // only by SkipAnimations.
            WidgetMatchAdvertiseBonus bonusWidget = CreateBonusWidget(m_BonuseTransforms[0], bonus);
            m_BonusWidgets.Add(bonusWidget);

            // Runs after the new widget is added, so the new widget receives Next along with the
            // earlier active ones.
            AnimateBonusWidgets();

            m_IndexOfType++;
            m_AllIndex++;

            return bonus;
        }

        return null;
    }

    void AnimateBonusWidgets()
    {
        for (int i = 0, length = m_BonusWidgets.Count; i < length; i++)
        {
            WidgetMatchAdvertiseBonus bonusWidget = m_BonusWidgets[i];
            if (bonusWidget.gameObject.activeInHierarchy)
            {
                bonusWidget.Next();
            }
        }
    }

    public void SkipAnimations()
    {
        m_AppearanceEffects.gameObject.SetActive(false);

        foreach (Transform bonuseTransform in m_BonuseTransforms)
        {
            GameObjectHelper.DestroyAllChildren(bonuseTransform);
        }

        int allCount = m_AllBonuses.Count;
        int maxCount = m_BonuseTransforms.Length;

        // Shows at most one bonus per container, taking the newest bonuses and filling containers
        // from index 0. With 5 bonuses and 3 containers, numberOfDisplay is 3, so i runs 4, 3, 2
        // into containers 0, 1, 2. With 2 bonuses, i runs 1, 0 into containers 0, 1. With none,
        // the loop does not run.
        int numberOfDisplay = Mathf.Min(allCount, maxCount);
        int iteratorIndex = allCount - 1;   // for i from end to 0
        int iterationCount = allCount - numberOfDisplay;
        int transfoerIndex = 0;             // for i from 0 to length
        for (int i = iteratorIndex, iterationMax = iterationCount; iterationMax <= i; --i)
        {
            CreateBonusWidget(m_BonuseTransforms[transfoerIndex], m_AllBonuses[i]);
            transfoerIndex++;
        }
    }
}
}
