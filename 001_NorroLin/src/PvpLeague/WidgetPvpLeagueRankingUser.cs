/*
 * Fills one row of the PvP ranking list from a RankingUser: background plate, optional player
 * portrait, division icon, name, rank, points and the link button's label. SetUser is the single
 * entry point. It also makes the whole row a button that reports whether the row belongs to the
 * local player, and that flag picks the plate, the portrait and the button text.
 */
using System;
using FOX3api;
using UnityEngine;
using Torravan;

namespace PvpLeague {
  public class WidgetPvpLeagueRankingUser : MonoBehaviour {

    [SerializeField]
    private Transform m_UserBackgroundPlate;

    [SerializeField]
    private Transform m_PlayerItemParent;

    [SerializeField]
    private UITexture m_DivisionIcon;

    [SerializeField]
    private UILabel m_UserName;

    [SerializeField]
    private UILabel m_Ranking;

    [SerializeField]
    private UILabel m_Points;

    [SerializeField]
    private UILabel m_ButtonName;

    /// <summary>
    /// Runs at editor time and wires fields by child path. Points/Points and LinkButton/Label are
    /// nested children.
    /// </summary>
    private void Reset() {
      var cacheTransform = transform;
      m_UserBackgroundPlate = cacheTransform.FindChild("UserPlate");
      m_PlayerItemParent = cacheTransform.FindChild("PlayerItemParent");
      m_DivisionIcon = cacheTransform.FindChild("DivisionIcon").GetComponent<UITexture>();
      m_UserName = cacheTransform.FindChild("UserName").GetComponent<UILabel>();
      m_Ranking = cacheTransform.FindChild("Ranking").GetComponent<UILabel>();
      m_Points = cacheTransform.FindChild("Points/Points").GetComponent<UILabel>();
      m_ButtonName = cacheTransform.FindChild("LinkButton/Label").GetComponent<UILabel>();
    }

    public void SetUser(PvpLeagueRankingUser.RankingUser user, Action<bool> clickCallback) {
      // The row's button passes user.IsUser to clickCallback, and a null callback is skipped.
      gameObject.GetOrCreate<SimpleSpriteButton>(param => {
        if (clickCallback != null) {
          clickCallback(user.IsUser);
        }
      });

      SetUserPlate(user.IsUser);
      // Only the local player's row gets a portrait, picked at random from the local players. The
      // int Random.Range excludes its max, so the index ranges from 0 to Length - 1.
      if (user.IsUser) {
        var players = PlayerProxy.instance.GetLocalPlayers(true);
        SetPlayerItem(players[UnityEngine.Random.Range(0, players.Length)]);
      }
      SetDivisionIcon(user.DivisionId);
      SetUserName(user.Name);
      // IsGlobalRank selects which of the two rank values is shown.
      SetRanking(user.IsGlobalRank ? user.GlobalRank : user.LeagueRank);
      SetPoints(user.Points);
      SetLinkButton(user.IsUser);
    }

    private void SetUserPlate(bool isUser) {
      m_UserBackgroundPlate.gameObject.SetActive(isUser);
    }

    private void SetPlayerItem(Player player) {
      // Each call adds a new PlayerItem under m_PlayerItemParent and turns off tapping on it.
      var playerItem = PlayerItem.Create(m_PlayerItemParent.gameObject, player, null);
      playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);
    }

    private void SetDivisionIcon(int divisionId) {
      m_DivisionIcon.mainTexture = PlayerItemTextureLoader.instance.GetPvpLeagueDivisionIconTexture(divisionId);
    }

    private void SetUserName(string name) {
      m_UserName.text = name;
    }

    private void SetRanking(int ranking) {
      m_Ranking.text = LocalizationProxy.instance.GetKey("PvP.Common.Ranking", ranking.ToString());
    }

    private void SetPoints(int points) {
      m_Points.text = LocalizationProxy.instance.GetKey("PvP.Common.Point", points.ToString());
    }

    private void SetLinkButton(bool isUser) {
      // The player's own row links to the season history, and other rows link to team information.
      var key = isUser ? "PvP.SeasonHistory" : "PvP.TeamInfomation";
      m_ButtonName.text = LocalizationProxy.instance.GetKey(key);
    }
  }
}
