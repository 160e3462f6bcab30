/*
 * Shows one of three sections (promotion, stay or demotion) for a season result and fills that
 * section's grid with one user widget per ranking entry. SetUsers hides all three sections first
 * and then activates only the one matching seasonResult, so any other enum value leaves all three
 * hidden. Rows are placed by setting each widget's localPosition from the grid's cellHeight.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PvpLeague
{
    public class PvpLeagueTopOrderRankFluctuation : MonoBehaviour
    {
        [SerializeField]
        [Header("昇格")]
        private Transform m_Promotion;
        [SerializeField]
        private UIGrid m_PromotionUsers;
        [SerializeField]
        [Header("残留")]
        private Transform m_Stay;
        [SerializeField]
        private UIGrid m_StayUsers;
        [SerializeField]
        [Header("降格")]
        private Transform m_Demotion;
        [SerializeField]
        private UIGrid m_DemotionUsers;
        
        private void Reset()
        {
            // 順序変わったら死ぬハードコーディング。
            Transform root = this.transform;
            Transform rankFluctuation = root.FindChild ("RankFluctuation");
            
            m_Promotion = rankFluctuation.FindChild ("Promotion");
            m_PromotionUsers = m_Promotion.FindChild ("UsersParent").GetComponent<UIGrid>();
            
            m_Stay = rankFluctuation.FindChild ("Stay");
            m_StayUsers = m_Stay.FindChild ("UsersParent").GetComponent<UIGrid>();
            
            m_Demotion = rankFluctuation.FindChild ("Demotion");
            m_DemotionUsers = m_Demotion.FindChild ("UsersParent").GetComponent<UIGrid>();
        }
        
        private void Init()
        {
            m_Promotion.gameObject.SetActive (false);
            m_Stay.gameObject.SetActive (false);
            m_Demotion.gameObject.SetActive (false);
        }

        public void SetUsers(FOX3api.SeasonResult seasonResult, List<FOX3api.DetailedRankingData> users, GameObject prefab)
        {
            // Resetting all three sections first matters when SetUsers is called again with a
            // different result, so that only one section stays visible.
            Init();
            switch(seasonResult)
            {
                case FOX3api.SeasonResult.Promote:
                    m_Promotion.gameObject.SetActive(true);
                    SetUsers(m_PromotionUsers, users, prefab);
                    break;
                    
                case FOX3api.SeasonResult.Stay:
                    m_Stay.gameObject.SetActive(true);
                    SetUsers (m_StayUsers, users, prefab);
                    break;
                    
                case FOX3api.SeasonResult.Demotion:
                    m_Demotion.gameObject.SetActive(true);
                    SetUsers(m_DemotionUsers, users, prefab);
                    break;
            }
        }
        
        /// <summary>
        /// users must hold at least one entry, because users[0] is read before the loop. Each call
        /// adds new widgets under the grid without removing earlier ones.
        /// </summary>
        private void SetUsers(UIGrid grid, List<FOX3api.DetailedRankingData> users, GameObject prefab)
        {
            // 0番目が自分でなくても、
            // angularのclientIdとidを照合出来れば良いが。
            bool isLocal = (Torravan.SingletonMono<GameWork>.instance.FoxUser.clientId == users [0].id.ToString ());
            
            // 自分じゃない場合はローカル座標系を修正して整列させる必要がある。
            float restY = isLocal ? 0 : grid.cellHeight;
            
            // Example with cellHeight 100: if the first entry is the local user, the rows land at
            // y 0, -100, -200; otherwise they start one cell higher, at 100, 0, -100.
            for(int i = 0, imax = users.Count; i < imax; i++)
            {
                WidgetPvpLeagueTopUser user = WidgetPvpLeagueTopUser.Create (grid.gameObject, prefab);
                user.SetUser (users[i]);
                
                user.transform.localPosition = new Vector3 (0, restY); 
                restY -= grid.cellHeight;
            }
        }
    }

}
