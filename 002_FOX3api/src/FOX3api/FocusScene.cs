using System.Collections.Generic;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 FocusScene.
    /// 
    /// <para>
    /// Reperesents a Focus Scene in the match like 'Normal moment', 'Practical moment' or 'Advance to moment'.
    /// </para>
	/// </summary>
	public class FocusScene
	{
		/// <summary>
		/// One scene of a focus sequence. Player ids are mapped to position ids separately for each
		/// side.
		/// </summary>
		public FocusScene () { }

        /// <summary>
        /// API2 list of focus scene kadais.
        /// </summary>
        public List<FocusSceneKadai> focusSceneKadais { get; set; }
		/// <summary>
		/// Scene id.
		/// </summary>
		public int id { get; set; }
        /// <summary>
        /// Types of players on the field:
        /// for attackers will be: FW, MH
        /// for defenders will be: DF, GK
        /// </summary>
        public MatchUp matchUp { get; set; }
        /// <summary>
        /// Dictionary that maps FocusScene players with Opponent's team positions IDs.
        /// Dictionary of FocusScenePlayerId to PositionId.
        /// </summary>
        public Dictionary<int, int> opponentPlayerFSIdToPosId { get; set; }
        /// <summary>
        /// Dictionary that maps FocusScene players with User's team positions IDs.
        /// Dictionary of FocusScenePlayerId to PositionId.
        /// </summary>
        public Dictionary<int, int> userPlayerFSIdToPosId { get; set; }
    }
}
