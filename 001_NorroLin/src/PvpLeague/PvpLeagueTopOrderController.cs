/*
 * Lays out the league ladder on the PvP top screen: three plates above the player's division, the
 * player's own plate, and three plates below. SetDivisionConfig stores the player's division and
 * the valid min and max ids. It must run before the three Set*League methods, which read those ids
 * to decide which plates to hide. Each plate's sprite name is built from its distance to the
 * player and the division group from PvpLeagueProxy. Only the plates one step up and one step down
 * get a tint, an icon and user widgets, and the player's own tier hands its users to
 * PvpLeagueTopOrderRankFluctuation.
 */
using System.Collections.Generic;
using FOX3api;
using UnityEngine;
using Torravan;

namespace PvpLeague {
  public class PvpLeagueTopOrderController : MonoBehaviour {

    /// <summary>
    /// These tints are returned by FindDivisionGroupColor for the group of a neighbouring division
    /// and applied to the one-step-up and one-step-down plates.
    /// </summary>
    [SerializeField]
    [Header("各ディビジョンでの色情報")]
    private Color m_BronzeColor;

    [SerializeField]
    private Color m_SilverColor;

    [SerializeField]
    private Color m_GoldColor;

    [Header("上位リーグ")]
    [SerializeField]
    private UISprite m_Upper3Plate;

    [SerializeField]
    private UISprite m_Upper2Plate;

    [SerializeField]
    private UISprite m_Upper1Plate;
    [SerializeField]
    private UISprite m_Upper1Color;

    [SerializeField]
    private UITexture m_Upper1DivisionIcon;

    [SerializeField]
    private Transform m_Upper1UserParent;

    [Header("同位リーグ")]
    [SerializeField]
    private UISprite m_CurrentPlate;

    [SerializeField]
    private UITexture m_CurrentDivisionIcon;

    [SerializeField]
    private PvpLeagueTopOrderRankFluctuation m_RankFluctuation;

    [Header("下位リーグ")]
    [SerializeField]
    private UISprite m_Lower1Plate;

    [SerializeField]
    private UISprite m_Lower1Color;

    [SerializeField]
    private UITexture m_Lower1DivisionIcon;

    [SerializeField]
    private Transform m_Lower1UserParent;

    [SerializeField]
    private UISprite m_Lower2Plate;

    [SerializeField]
    private UISprite m_Lower3Plate;

    [Header("プレイヤーのプレハブ")]
    [SerializeField]
    private GameObject m_WidgetPvpLeagueTopUserPrefab;

    /// <summary>
    /// Set by SetDivisionConfig and 0 until then, so a Set*League call made earlier computes plates
    /// around division 0 with min and max 0.
    /// </summary>
    private int m_UserDivisionId;
    private int m_MinDivisionId;
    private int m_MaxDivisionId;

    private void Reset() {

    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="userDivisionId">ユーザのディビジョンID.</param>
    /// <param name="min">最小ディビジョンID.</param>
    /// <param name="max">最大ディビジョンID.</param>
    public void SetDivisionConfig(int userDivisionId, int min, int max) {
      m_UserDivisionId = userDivisionId;
      m_MinDivisionId = min;
      m_MaxDivisionId = max;
    }

    /// <summary>
    /// 上位リーグをセットします。
    /// </summary>
    /// <param name="users">ユーザの配列</param>
    public void SetUpperLeague(List<DetailedRankingData> users) {
      // Plate3
      var upper3DivisionId = m_UserDivisionId + 3;
      // A tier above the max division is hidden. For user 5 and max 6, tiers 8 and 7 are hidden
      // and only tier 6 is shown. Plates hidden here are never re-enabled in this class.
      if (m_MaxDivisionId < upper3DivisionId) {
        m_Upper3Plate.gameObject.SetActive(false);
      } else {
        m_Upper3Plate.spriteName = FindDivisionGroupSpriteName(3, upper3DivisionId);
      }

      // Plate2
      var upper2DivisionId = m_UserDivisionId + 2;
      if (m_MaxDivisionId < upper2DivisionId) {
        m_Upper2Plate.gameObject.SetActive(false);
      } else {
        m_Upper2Plate.spriteName = FindDivisionGroupSpriteName(2, upper2DivisionId);
      }

      // Plate1
      var upper1DivisionId = m_UserDivisionId + 1;
      if (m_MaxDivisionId < upper1DivisionId) {
        m_Upper1Plate.gameObject.SetActive(false);
      } else {
        // 一つの階層に複数人表示させる
        m_Upper1Plate.spriteName = FindDivisionGroupSpriteName(1, upper1DivisionId);
        m_Upper1Color.color = FindDivisionGroupColor(upper1DivisionId);
        m_Upper1DivisionIcon.mainTexture = PlayerItemTextureLoader.instance.GetPvpLeagueDivisionIconTexture(upper1DivisionId);
        // One widget per entry in users is added under m_Upper1UserParent. Nothing here removes
        // widgets left by an earlier call, and an empty list adds none.
        for (int i = 0,  max = users.Count; i < max; i++) {
          var pvpLeagueTopUser = WidgetPvpLeagueTopUser.Create(m_Upper1UserParent.gameObject, m_WidgetPvpLeagueTopUserPrefab);
          pvpLeagueTopUser.SetUser(users[i]);
        }
      }
    }

    /// <summary>
    /// 同位リーグをセットします。
    /// </summary>
    /// <param name="seasonResult">シーズンの結果.</param>
    /// <param name="users">ユーザの配列</param>
    public void SetCurrentLeague(SeasonResult seasonResult, List<DetailedRankingData> users) {
      // Plate0
      m_CurrentPlate.spriteName = FindDivisionGroupSpriteName(0, m_UserDivisionId);
      m_CurrentDivisionIcon.mainTexture = PlayerItemTextureLoader.instance.GetPvpLeagueDivisionIconTexture(m_UserDivisionId);
      // The current tier's users and the season result go to the fluctuation component instead of
      // being built here, and it receives the same user prefab.
      m_RankFluctuation.SetUsers(seasonResult, users, m_WidgetPvpLeagueTopUserPrefab);
    }

    /// <summary>
    /// 下位リーグをセットします。
    /// </summary>
    /// <param name="users">ユーザ配列</param>
    public void SetLowerLeague(List<DetailedRankingData> users) {
      // Plate1
      var lower1DivisionId = m_UserDivisionId - 1;
      // Mirrors SetUpperLeague downward. A tier below the min division is hidden, and only the
      // tier one step down shows the user list.
      if (lower1DivisionId < m_MinDivisionId) {
        m_Lower1Plate.gameObject.SetActive(false);
      } else {
        // 一つの階層に複数人表示させる
        m_Lower1Plate.spriteName = FindDivisionGroupSpriteName(1, lower1DivisionId);
        m_Lower1Color.color = FindDivisionGroupColor(lower1DivisionId);
        m_Lower1DivisionIcon.mainTexture = PlayerItemTextureLoader.instance.GetPvpLeagueDivisionIconTexture(lower1DivisionId);

        for (int i = 0, max = users.Count; i < max; i++) {
          var pvpLeagueTopUser = WidgetPvpLeagueTopUser.Create(m_Lower1UserParent.gameObject, m_WidgetPvpLeagueTopUserPrefab);
          pvpLeagueTopUser.SetUser(users[i]);
        }
      }

      // Plate2
      var lower2DivisionId = m_UserDivisionId - 2;
      if (lower2DivisionId < m_MinDivisionId) {
        m_Lower2Plate.gameObject.SetActive(false);
      } else {
        m_Lower2Plate.spriteName = FindDivisionGroupSpriteName(2, lower2DivisionId);
      }

      // Plate3
      var lower3DivisionId = m_UserDivisionId - 3;
      if (lower3DivisionId < m_MinDivisionId) {
        m_Lower3Plate.gameObject.SetActive(false);
      } else {
        m_Lower3Plate.spriteName = FindDivisionGroupSpriteName(3, lower3DivisionId);
      }
    }

    /// <summary>
    /// リソース名を取得します.
    /// </summary>
    /// <returns>The plate name.</returns>
    /// <param name="diff">差分数.</param>
    /// <param name="divisionId">Division identifier.</param>
    private string FindDivisionGroupSpriteName(int diff, int divisionId) {
      // The group name is upper-cased, so diff 2 for a division in the Silver group gives
      // "Pvp_MainCenterFrame_2_SILVER".
      var group = PvpLeagueProxy.instance.FindDivisionGroup(divisionId);
      return "Pvp_MainCenterFrame_" + diff + "_" + group.ToString().ToUpper();
    }

    /// <summary>
    /// 数字に応じた色を返す
    /// </summary>
    /// <param name="divisionId">Division identifier.</param>
    private Color FindDivisionGroupColor(int divisionId) {
      var group = PvpLeagueProxy.instance.FindDivisionGroup(divisionId);
      switch (group) {
      case PvpLeagueProxy.DivisionGroup.Bronze:
        return m_BronzeColor;
      case PvpLeagueProxy.DivisionGroup.Silver:
        return m_SilverColor;
      case PvpLeagueProxy.DivisionGroup.Gold:
        return m_GoldColor;
      // Any group other than the three asserts, then falls back to white so the tint still gets a
      // value.
      default:
        DebugUtils.Assert(false, "Unknown division id: divisionId=" + divisionId);
        return Color.white;
      }
    }
  }
}
