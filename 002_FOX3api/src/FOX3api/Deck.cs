using System;
using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 Deck.
    /// Related information and team of the formation number.
	/// </summary>
	public class Deck : AbstractChangeableObject
	{
		/// <summary>
		/// One deck. The dictionaries are keyed by inventory id unless the name says otherwise;
		/// playersInvIdToPositions reserves position -1 for its special key.
		/// </summary>
		public Deck () { }

		/// <summary>
		/// ID of the captain's deck.
		/// </summary>
		public int captainInvId { get; set; }
		/// <summary>
		/// Deck number.
		/// </summary>
		public int deckId { get; set; }
		/// <summary>
		/// Deck overall parameters (boost and RDS totals are included).
		/// </summary>
		public PlayerStats deckStats { get; set; }
		/// <summary>
		/// Formation number being used now.
		/// </summary>
		public int formationId { get; set; }
		/// <summary>
		/// The special skills nomination explanatory page at the bottom of the team release panel, table the special skills evaluation of each arrow-ID.
		/// </summary>
		public Dictionary<int, PlayerStats> playerBonusEffectsByInvId { get; set; }
		/// <summary>
		/// Type of special skills that is valid Gentsha id of a player.
		/// </summary>
		public Dictionary<int, List<ConfigPlayerBonusEventType>> playerBonusTypesByInvId { get; set; }
		/// <summary>
		/// Shirt number is the key team sex's uniform number for the ID.
		/// </summary>
		public Dictionary<int, int> playerInvIdByJerseyNumber { get; set; }
		/// <summary>
		/// Each player's total parameter ID.
		/// </summary>
		public Dictionary<int, PlayerStats> playerParamTotalsByInvId { get; set; }
		/// <summary>
		/// Value for each place of the player is being used.
		/// </summary>
		public Dictionary<int, float> playerPositionCoefficientsByInvId { get; set; }
		/// <summary>
		/// Place of the key ID usage player reserved key "- 1". 
		/// </summary>
		public Dictionary<int, int> playersInvIdToPositions { get; set; }
		/// <summary>
		/// The ID of the reserve team.
		/// </summary>
		public List<int> substitutesByInvId { get; set; }
		/// <summary>
		/// Tactic used by this deck.
		/// </summary>
		public ConfigTactic tactic{ get; set; }
		/// <summary>
		/// Deck evaluation value.
		/// </summary>
		public int teamRating { get; set; }

	}
}
