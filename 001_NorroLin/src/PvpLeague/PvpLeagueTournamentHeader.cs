/*
 * Fills the tournament screen header with the day and tournament name, the current phase with its
 * leg counter, and the player's record against the current opponent. Each group has a setter and
 * an empty variant. The tournament scene calls SetPhase and SetMatchHistory while a phase is
 * running, and SetEmptyPhase with SetEmptyMatchHistory otherwise. PvpLeagueTournamentMatchHistory
 * carries the record, and the header turns it into a signed goal difference. Reset binds every
 * label from fixed child paths under Title, Phase, Opponent and MatchLog.
 */
using UnityEngine;
using FOX3api;
using Torravan;

namespace PvpLeague
{
    public class PvpLeagueTournamentHeader : MonoBehaviour
    {
        [SerializeField]
        [Header("今の日数")]
        private UILabel m_Days;
        [SerializeField]
        [Header("トーナメント名")]
        private UILabel m_TournamentName;
        [SerializeField]
        [Header("今のフェーズ")]
        private UILabel m_TournamentPhase;
        [SerializeField]
        [Header("今のレグ数")]
        private UILabel m_CurrentLegCount;
        [SerializeField]
        [Header("レグの合計")]
        private UILabel m_TotalLegCount;
        [SerializeField]
        [Header("対戦相手の名前")]
        private UILabel m_OpponentName;
        [SerializeField]
        [Header("勝利数")]
        private UILabel m_WinCount;
        [SerializeField]
        [Header("敗戦数")]
        private UILabel m_LoseCount;
        [SerializeField]
        [Header("得点数")]
        private UILabel m_GoalPoint;
        [SerializeField]
        [Header("失点数")]
        private UILabel m_LossPoint;
        [SerializeField]
        [Header("得失点差")]
        private UILabel m_GoalDiffPoint;
        
        private void Reset()
        {
            Transform root = this.transform;
            
            Transform title = root.FindChild ("Title");
            m_Days = title.FindChild ("Days").GetComponent<UILabel> ();
            m_TournamentName = title.FindChild ("TournamentName").GetComponent<UILabel> ();
            
            Transform phase = root.FindChild ("Phase");
            m_TournamentPhase = phase.FindChild ("TournamentPhase").GetComponent<UILabel> ();
            m_CurrentLegCount = phase.FindChild ("CurrentLegCount").GetComponent<UILabel> ();
            m_TotalLegCount = phase.FindChild ("TotalLegCount").GetComponent<UILabel> ();
            
            Transform opponent = root.FindChild ("Opponent");
            m_OpponentName = opponent.FindChild ("OpponentName").GetComponent<UILabel> ();
            
            Transform matchLog = root.FindChild ("MatchLog");
            m_WinCount = matchLog.FindChild ("WinCount").GetComponent<UILabel> ();
            m_LoseCount = matchLog.FindChild ("LoseCount").GetComponent<UILabel> ();
            m_GoalPoint = matchLog.FindChild ("GoalPoint").GetComponent<UILabel> ();
            m_LossPoint = matchLog.FindChild ("LossPoint").GetComponent<UILabel> ();
            m_GoalDiffPoint = matchLog.FindChild ("GoalDiffPoint").GetComponent<UILabel> ();
        }
        
        public void SetTournament(int days, string name)
        {
            m_Days.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.Day", days.ToString ());
            m_TournamentName.text = name;
        }
        
        /// <summary>
        /// Writes currentLeg and totalLeg as given, so any offset is up to the caller; the
        /// tournament scene passes matchRound + 1.
        /// </summary>
        public void SetPhase(TournamentPhase phase, int currentLeg, int totalLeg)
        {
            m_TournamentPhase.text = PvpLeagueProxy.GetPhaseLocalization (phase);
            m_CurrentLegCount.text = currentLeg.ToString ();
            m_TotalLegCount.text = totalLeg.ToString ();
        }
        
        /// <summary>
        /// Hides the three phase labels instead of clearing their text. Nothing here turns them
        /// back on, so a later SetPhase writes its text into hidden labels.
        /// </summary>
        public void SetEmptyPhase()
        {
            m_TournamentPhase.gameObject.SetActive (false);
            m_CurrentLegCount.gameObject.SetActive (false);
            m_TotalLegCount.gameObject.SetActive (false);
        }
        
        public void SetMatchHistory(PvpLeagueTournamentMatchHistory matchHistory)
        {
            m_OpponentName.text = matchHistory.OpponentName;
            
            m_WinCount.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.Win", matchHistory.WinCount.ToString ());
            m_LoseCount.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.Lose", matchHistory.LoseCount.ToString ());
            m_GoalPoint.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.GoalsFor", matchHistory.GoalPoints.ToString ());
            m_LossPoint.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.GoalsAgainst", matchHistory.LossPoints.ToString ());
            
            // The sign is built separately and joined to the absolute value, so zero shows as +0.
            // For example, 3 goals for and 5 against gives -2, written as "-" plus "2".
            string goalDiffSimbol = (0 <= matchHistory.GoalDiffPoints) ? "+" : "-";
            m_GoalDiffPoint.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Common.GoalDefference", goalDiffSimbol + Mathf.Abs (matchHistory.GoalDiffPoints).ToString ());
        }
        
        public void SetEmptyMatchHistory()
        {
            // A single dash replaces every value, including the opponent name, and no localization
            // key is used.
            m_OpponentName.text = "-";
            
            m_WinCount.text = "-";
            m_LoseCount.text = "-";
            m_GoalPoint.text = "-";
            m_LossPoint.text = "-";
            m_GoalDiffPoint.text = "-";
        }

    }
    
    /// <summary>
    /// Plain value record of one phase's match results; the tournament scene gets it from
    /// PvpLeagueProxy.CalcTournamentMatchHistory.
    /// </summary>
    public struct PvpLeagueTournamentMatchHistory
    {
        public int WinCount;
        public int LoseCount;
        public int GoalPoints;
        public int LossPoints;
        public string OpponentName;
        /// <summary>
        /// Computed on every read as GoalPoints minus LossPoints, so it always matches those two
        /// fields and can be negative.
        /// </summary>
        public int GoalDiffPoints
        {
            get
            { 
                return GoalPoints - LossPoints;
            }
        }
    }

}
