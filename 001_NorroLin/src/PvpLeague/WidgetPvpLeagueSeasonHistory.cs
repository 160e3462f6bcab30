/*
 * Shows one past season as a row: name, a promotion, stay or demotion badge, league icon and rank.
 * Create instantiates the prefab as a child of parent through NGUITools and returns its component.
 * SetHistory then pushes a SeasonHistory value into the child widgets.
 */
using FOX3api;
using UnityEngine;
using Torravan;

namespace PvpLeague {
  public class WidgetPvpLeagueSeasonHistory : MonoBehaviour {

    /// <summary>
    /// Plain data passed by value to SetHistory. LeagueId is fed to the division icon loader.
    /// </summary>
    public struct SeasonHistory {
      public string SeasonName;
      public SeasonResult Result;
      public int LeagueId;
      public int Rank;
    }

    [SerializeField]
    private UILabel m_SeasonName;

    [SerializeField]
    private UISprite m_ResultPromotion;

    [SerializeField]
    private UISprite m_ResultStay;

    [SerializeField]
    private UISprite m_ResultDemotion;

    [SerializeField]
    private UITexture m_LeagueIcon;

    [SerializeField]
    private UILabel m_Rank;

    public static WidgetPvpLeagueSeasonHistory Create(GameObject parent, GameObject prefab) {
      GameObject obj = NGUITools.AddChild(parent, prefab);
      // The prefab must carry this component, because the GetComponent result is used without a
      // check.
      var self = obj.GetComponent<WidgetPvpLeagueSeasonHistory>();
      self.Init();
      return self;
    }

    private void Init() {
    }

    private void Reset() {
      var cachedTransform = transform;
      m_SeasonName = cachedTransform.FindChild("SeasonName").GetComponent<UILabel>();

      var resultGoCache = cachedTransform.FindChild("Result");
      m_ResultPromotion = resultGoCache.FindChild("Promotion").GetComponent<UISprite>();
      m_ResultStay = resultGoCache.FindChild("Stay").GetComponent<UISprite>();
      m_ResultDemotion = resultGoCache.FindChild("Demotion").GetComponent<UISprite>();

      m_LeagueIcon = cachedTransform.FindChild("LeagueIcon").GetComponent<UITexture>();
      m_Rank = cachedTransform.FindChild("Rank").GetComponent<UILabel>();
    }

    public void SetHistory(SeasonHistory history) {
      SetSeasonName(history.SeasonName);
      SetSeasonResult(history.Result);
      SetLeagueIcon(history.LeagueId);
      SetRank(history.Rank);
    }

    private void SetSeasonName(string name) {
      m_SeasonName.text = name;
    }

    /// <summary>
    /// Each call sets all three badges, so exactly one stays active. A result outside the three
    /// cases hides all of them.
    /// </summary>
    private void SetSeasonResult(SeasonResult result) {
      var promotion = false;
      var stay = false;
      var demotion = false;
      switch (result) {
      case SeasonResult.PROMOTION:
        promotion = true;
        break;
      case SeasonResult.STAY:
        stay = true;
        break;
      case SeasonResult.DEMOTION:
        demotion = true;
        break;
      }
      m_ResultPromotion.gameObject.SetActive(promotion);
      m_ResultStay.gameObject.SetActive(stay);
      m_ResultDemotion.gameObject.SetActive(demotion);
    }

    private void SetLeagueIcon(int leagueId) {
      m_LeagueIcon.mainTexture = PlayerItemTextureLoader.instance.GetPvpLeagueDivisionIconTexture(leagueId);
    }

    private void SetRank(int rank) {
      // The rank text goes through the same localization key as the ranking list rows.
      m_Rank.text = LocalizationProxy.instance.GetKey("PvP.Common.Ranking", rank.ToString());
    }
  }
}
