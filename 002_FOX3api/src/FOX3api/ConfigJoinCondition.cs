using FOX3api;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 ConfigJoinCondition.
	/// </summary>
	public class ConfigJoinCondition : ConfigBaseObject
	{
		/// <summary>
		/// Entry requirements for an event. A value of -1 in the league or team condition type
		/// means that condition is not checked; the player-count and CSV values apply only together
		/// with a team condition type.
		/// </summary>
		public ConfigJoinCondition () { }

		/// <summary>
		/// Required Lv.
		/// </summary>
		public int requiredLvl { get; set; }
		/// <summary>
		/// Required PvP rank (= PvP League) (-1: no conditions).
		/// </summary>
		public int requiredPvpLeague { get; set; }
		/// <summary>
		/// Number of representatives that meet the conditions value.
		/// </summary>
		public int requiredTeamConditionNumberOfPlayers { get; set; }
		/// <summary>
		/// Team conditions type (-1: no conditions).
		/// </summary>
		public ConfigTeamConditionType requiredTeamConditionType{ get; set; }
		/// <summary>
		/// Team Condition Value CSV.
		/// </summary>
		public string requiredTeamConditionValueCSV { get; set; }
	}
}
