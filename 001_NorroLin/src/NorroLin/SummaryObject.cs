/*
 * Base component for summary-scene objects. It mirrors TurnSummary's current scenario and turn,
 * refreshing them at creation and every frame, and holds the player info assigned to the object.
 */
using System.Collections.Generic;
using UnityEngine;

using Torravan;

namespace NorroLin
{
    public class SummaryObject : MonoBehaviour {
        public TurnSummary.PlayerInfo currentPlayerInfo;
    
        public int currentScenario;
        public int currentTurn;
    
        public List<TurnSummary.PlayerInfo> playerInfoList = new List<TurnSummary.PlayerInfo>();
    
        public static SummaryObject Create(GameObject go)
        {
            SummaryObject component = go.AddComponent<SummaryObject>();
            component.Init();
            return component;
        }
    
        /// <summary>
        /// Protected and non-virtual. The Init of each derived class hides this one and calls it
        /// through base.
        /// </summary>
        protected void Init() {
            UpdateScenarioTurn();
        }
        
        // Update is called once per frame
        void Update () {
            UpdateScenarioTurn();
        }
        
        public void SetCurrentPlayerInfo( TurnSummary.PlayerInfo playerInfo ){
            currentPlayerInfo = playerInfo;
        }
    
        public void UpdateScenarioTurn()
        {
            currentScenario = SingletonMono<TurnSummary>.instance.currentScenario;
            currentTurn = SingletonMono<TurnSummary>.instance.currentTurn;
        }
    }
}
