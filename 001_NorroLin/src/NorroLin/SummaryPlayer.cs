/*
 * Summary component for a player. When its move completes, it marks that player's move as finished
 * in TurnSummary and forwards any matchup data.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class SummaryPlayer : SummaryObject
    {
        public static SummaryPlayer Create(GameObject go) {
            SummaryPlayer component = go.AddComponent<SummaryPlayer>();
            component.Init();
            return component;
        }
    
        void Init()
        {
            base.Init();
        }
    
        void OnComplete(object param)
        {
            // currentPlayerInfo must be set through SetCurrentPlayerInfo first, because its side
            // and position identify the player.
            SingletonMono<TurnSummary>.instance.SetPlayerMoveFinish(currentPlayerInfo.teamSide, currentPlayerInfo.positionId, true);
    
            // Compares exact runtime types, so only a MatchupData param reaches
            // TurnSummary.Callback. Any other param just ends the move.
            if (param.GetType() == typeof(TurnSummary.MatchupData)) {
                TurnSummary.MatchupData data = (TurnSummary.MatchupData)param;
                if (data != null) {
                    SingletonMono<TurnSummary>.instance.Callback(data);
                }
            }
        }
        
        void OnUpdate(object param)
        {
        }
    
        void OnCompleteMatchup(object param)
        {
        }
    }
}
