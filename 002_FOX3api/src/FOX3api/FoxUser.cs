using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2: FOX3 user
	/// </summary>
	public class FoxUser : AbstractUser<UserInfoField>, IPublicUser
	{
		/// <summary>
		/// Full user record. The sub-objects carry their own change tracking.
		/// </summary>
		public FoxUser () { }	

		/// <summary>
		/// API2 Achievements.
		/// </summary>
		public Achievements achievements { get; set; }
		/// <summary>
		/// Authentication data.
		/// </summary>
		public Auth auth { get; set; }
		/// <summary>
		/// Testing the deck evaluation value and enemy, show away team the other deck stats.
		/// Overall parameters (.., including boosting mission, RDS) deck.
		/// </summary>
		public PlayerStats awayDeckStats { get; set; }
		/// <summary>
		/// Match history.
		/// </summary>
		public BattleHistory battleHistory { get; set; }
        /// <summary>
        /// API2: possibility that this player is only for dummy match
        /// </summary>
        public bool dummyUser { get; set; }
        /// <summary>
        /// Per-event state.
        /// </summary>
        public EventStatus eventStatus { get; set; }
		/// <summary>
		/// Experience points.
		/// </summary>
		public int experience { get; set; }
		/// <summary>
		/// API2 Gacha.
		/// </summary>
		public Gacha gacha { get; set; }
		/// <summary>
		/// Owned items.
		/// </summary>
		public Items items { get; set; }
		/// <summary>
		/// API2 league ID.
		/// </summary>
		public int leagueId { get; set; }
		/// <summary>
		/// API2 user's level.
		/// </summary>
		public int level { get; set; }
		/// <summary>
		/// Owned players.
		/// </summary>
		public Players players { get; set; }
		/// <summary>
		/// Point balances.
		/// </summary>
		public Points points { get; set; }
		/// <value>The profile.</value>
		public Profile profile { get; set; }
		/// <summary>
		/// Quest state.
		/// </summary>
		public Quest quest { get; set; }
        /// <summary>
        /// API2: quest header: number of clears, maximum combo, quest progress, etc.
        /// </summary>
        public QuestHeader questHeader { get; set; }
        /// <summary>
        /// API2 status.
        /// </summary>
        public Status status { get; set; }
    }
}
