using System;
using UnityEngine;

namespace PvpLeague {
  /// <summary>
  /// The player's own row pinned above the ranking list; it is drawn by the ranking row widget on
  /// the same object.
  /// </summary>
  public class PvpLeagueRankingUser : MonoBehaviour {

    /// <summary>
    /// One entry of the ranking.
    /// </summary>
    public class RankingUser {
      public int DivisionId { get; set; }
      public string Name { get; set; }
      public int LeagueRank { get; set; }
      public int GlobalRank { get; set; }
      public int Points { get; set; }
      public bool IsUser { get; set; }
      public bool IsGlobalRank { get; set; }
    }

    public void SetUser(RankingUser user, Action clickCallback) {
      var row = Torravan.GameObjectHelper.TryAddComponent<WidgetPvpLeagueRankingUser>(gameObject);
      row.SetUser(user, isUser => {
        if (clickCallback != null) {
          clickCallback();
        }
      });
    }
  }
}
