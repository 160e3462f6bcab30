/*
 * Fills the two labels of the global ranking with counts given by the caller; Reset binds them
 * from the children CurrentRank and AllRank.
 */
using UnityEngine;

namespace PvpLeague
{
    public class PvpLeagueTopGlobalRanking : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_CurrentRank;
        [SerializeField]
        private UILabel m_AllRank;
        
        private void Reset()
        {
            Transform root = this.transform;
            m_CurrentRank = root.FindChild ("CurrentRank").GetComponent<UILabel> ();
            m_AllRank = root.FindChild ("AllRank").GetComponent<UILabel> ();
        }
        
        public void SetRank(int current, int allUsersCount)
        {
            // Both values go through the same PvP.Common.Ranking key, so the total user count is
            // formatted exactly like the player's position.
            m_CurrentRank.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Ranking", current.ToString());
            m_AllRank.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Ranking", allUsersCount.ToString());
        }

    }

}
