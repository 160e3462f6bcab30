/*
 * Builds and fills one row of the league top ranking list. Create instantiates the row prefab
 * under a parent, and SetUser writes the rank and points through localization keys. When the
 * entry's id matches the signed-in user's clientId, a player icon chosen at random from the local
 * players is added; other entries get no icon.
 */
using UnityEngine;
using Torravan;

namespace PvpLeague
{
    public class WidgetPvpLeagueTopUser : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_Rank;
        [SerializeField]
        private UILabel m_Points;
        [SerializeField]
        private Transform m_PlayerIconParent;
        [SerializeField]
        private UILabel m_UserName;

        public static WidgetPvpLeagueTopUser Create(GameObject parent, GameObject prefab)
        {
            GameObject result = NGUITools.AddChild (parent, prefab);
            WidgetPvpLeagueTopUser user = result.GetComponent<WidgetPvpLeagueTopUser> ();
            
            user.Init ();
            
            return user;
        }
        
        private void Init()
        {
        }
        
        /// <summary>
        /// Editor-time binding from the children League/Rank, Points/Count, PlayerIcon and
        /// UserName.
        /// </summary>
        private void Reset()
        {
            Transform root = this.transform;
            
            Transform league = root.FindChild ("League");
            m_Rank = league.FindChild ("Rank").GetComponent<UILabel> ();
            
            Transform points = root.FindChild ("Points");
            m_Points = points.FindChild ("Count").GetComponent<UILabel> ();
            
            m_PlayerIconParent = root.FindChild ("PlayerIcon");
            
            m_UserName = root.FindChild ("UserName").GetComponent<UILabel> ();
        }
        
        public void SetUser(FOX3api.DetailedRankingData rankingData)
        {
            SetRank (rankingData.rank);
            SetPoints(rankingData.points);
            
            // 自分の場合はプレイヤーアイコンセット、
            // ランダムにプレイヤー選出。
            bool isLocal = (Torravan.SingletonMono<GameWork>.instance.FoxUser.clientId == rankingData.id.ToString ());
            
            // The id is compared as a string with clientId, so both must format identically for
            // the row to count as local.
            if(isLocal)
            {
                FOX3api.Player[] players = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true);
                // Random.Range with int bounds excludes the upper bound, so the index stays inside
                // players. The array must not be empty: Range(0, 0) returns 0, and indexing an
                // empty array throws. A new PlayerItem is added on every call.
                SetPlayerIcon(players[Random.Range(0, players.Length)]);
            }
            
            SetUserName ("サーバからの返り値無し");
        }
        
        private void SetRank(int rank)
        {
            m_Rank.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Ranking", rank.ToString());
        }

        private void SetPoints(int points)
        {
            m_Points.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Common.Point", points.ToString());
        }

        private void SetPlayerIcon(FOX3api.Player player)
        {
            PlayerItem.Create (m_PlayerIconParent.gameObject, player, null);
        }
        
        private void SetUserName(string name)
        {
            m_UserName.text = name;
        }
    }

}
