/*
 * Sets a ladder plate's sprite from a tier distance and a league type. SetPlate builds the name,
 * and assigns it to the UISprite that Reset found on the same object.
 */
using UnityEngine;

namespace PvpLeague {

  /// <summary>
  /// PvpTopの板(District)
  /// </summary>
  public class PvpLeagueTopOrderPlate : MonoBehaviour {

    /// <summary>
    /// The member name itself, not its number, becomes the sprite-name suffix.
    /// </summary>
    public enum DummyLeagueType {
      BRONZE = 1,
      SILVER = 2,
      GOLD = 3,
    }

    [SerializeField]
    private UISprite m_Plate;

    [SerializeField]
    private int m_LeagueIdDiff;

    [SerializeField]
    private DummyLeagueType m_LeagueType;

    private void Reset() {
      var cachedTransform = transform;
      m_Plate = cachedTransform.GetComponent<UISprite>();
    }

    /// <summary>
    /// 【暫定対応】セットします.
    /// </summary>
    /// <param name="leagueIdDiff">リーグIDからの差分</param>
    /// <param name="leagueType">リーグ種別</param>
    public void SetPlate(int leagueIdDiff, DummyLeagueType leagueType) {
      var spriteName = GetSpriteName(leagueIdDiff, leagueType);
      SetSprite(spriteName);
    }

    /// <summary>
    /// リソース名を生成します
    /// </summary>
    /// <returns>The sprite name.</returns>
    /// <param name="leagueIdDiff">リーグIDからの差分</param>
    /// <param name="leagueType">リーグ種別</param>
    private string GetSpriteName(int leagueIdDiff, DummyLeagueType leagueType) {
      // For diff 1 and GOLD this yields "Pvp_MainCenterFrame_1_GOLD", the same pattern
      // PvpLeagueTopOrderController builds from division groups.
      return "Pvp_MainCenterFrame_" + leagueIdDiff + "_" + leagueType;
    }

    /// <summary>
    /// スプライトをセットします
    /// </summary>
    /// <param name="spriteName">スプライト名</param>
    private void SetSprite(string spriteName) {
      m_Plate.spriteName = spriteName;
    }
  }
}
