/*
 * One day cell for the season calendar. SetDay writes "DAY" plus the number and shows the
 * background for Before, Current or After. Start hides all three backgrounds first.
 */
using UnityEngine;

namespace PvpLeague {
  public class WidgetPvpLeagueTopDay : MonoBehaviour {

    public enum Status {
      Before,
      Current,
      After,
    }

    [SerializeField]
    private UILabel m_Day;

    [SerializeField]
    private UISprite m_BackgroundBefore;

    [SerializeField]
    private UISprite m_BackgroundCurrent;

    [SerializeField]
    private UISprite m_BackgroundAfter;

    private void Reset() {
      var cachedTransform = transform;
      m_Day = cachedTransform.FindChild("DayNumber").GetComponent<UILabel>();
      var backgrounds = cachedTransform.FindChild("Background");
      m_BackgroundBefore = backgrounds.FindChild("Before").GetComponent<UISprite>();
      m_BackgroundCurrent = backgrounds.FindChild("Current").GetComponent<UISprite>();
      m_BackgroundAfter = backgrounds.FindChild("After").GetComponent<UISprite>();
    }

    /// <summary>
    /// All backgrounds begin hidden, so only the one SetBackground enables is visible.
    /// </summary>
    private void Start() {
      m_BackgroundBefore.gameObject.SetActive(false);
      m_BackgroundCurrent.gameObject.SetActive(false);
      m_BackgroundAfter.gameObject.SetActive(false);
    }

    public void SetDay(int day, Status status) {
      SetDayNumber(day);
      SetBackground(status);
    }

    private void SetDayNumber(int day) {
      m_Day.text = "DAY" + day;
    }

    /// <summary>
    /// Only the chosen background is switched on, and the other two are left as they are. A status
    /// outside the three cases changes nothing.
    /// </summary>
    private void SetBackground(Status status) {
      UISprite backgroundPlate = null;
      switch (status) {
      case Status.Before:
        backgroundPlate = m_BackgroundBefore;
        break;
      case Status.Current:
        backgroundPlate = m_BackgroundCurrent;
        break;
      case Status.After:
        backgroundPlate = m_BackgroundAfter;
        break;
      }
      if (backgroundPlate != null) {
        backgroundPlate.gameObject.SetActive(true);
      }
    }
  }
}
