/*
 * Drives a row of seven day cells for a league season. Reset wires the cells from the Grid
 * children, and SetCurrentDay gives earlier days, the given day and later days three distinct
 * states.
 */
using UnityEngine;

namespace PvpLeague {
  public class PvpLeagueTopDaysController : MonoBehaviour {

    /// <summary>
    /// 日数の数
    /// </summary>
    private const int DaysCount = 7;

    /// <summary>
    /// 日数の配置
    /// </summary>
    [SerializeField]
    private WidgetPvpLeagueTopDay[] m_Days;

    /// <summary>
    /// Runs at editor time. It expects children Grid/Day1 through Grid/Day7, each holding a
    /// PvpLeagueTopDay object with the widget component.
    /// </summary>
    private void Reset() {
      var cachedTransform = transform;
      m_Days = new WidgetPvpLeagueTopDay[DaysCount];
      var grid = cachedTransform.FindChild("Grid");
      for (var i = 0; i < DaysCount; i++) {
        m_Days[i] = grid.FindChild("Day" + (i + 1) + "/PvpLeagueTopDay").GetComponent<WidgetPvpLeagueTopDay>();
      }
    }

    /// <summary>
    /// 現在のシーズンの日数をセットします
    /// </summary>
    /// <param name="day">日数</param>
    public void SetCurrentDay(int day) {
      // Expects day in 1..7, because m_Days[day - 1] is indexed directly. For day 3, days 1 and 2
      // get Before, day 3 gets Current and days 4 to 7 get After.
      for (var i = 1; i < day; i++) {
        m_Days[i - 1].SetDay(i, WidgetPvpLeagueTopDay.Status.Before);
      }

      m_Days[day - 1].SetDay(day, WidgetPvpLeagueTopDay.Status.Current);

      for (var i = day + 1; i <= DaysCount; i++) {
        m_Days[i - 1].SetDay(i, WidgetPvpLeagueTopDay.Status.After);
      }
    }
  }
}
