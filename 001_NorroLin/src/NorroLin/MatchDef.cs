using System.Collections.Generic;
using FOX3api;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Shared definitions of the match: which team, which end of the pitch, attack or defence,
	/// and the half being played.
	/// </summary>
	public static class MatchDef
	{
		/// <summary>
		/// The user's team and the opposing team; used as an index (0, 1) as well.
		/// </summary>
		public enum TeamSide
		{
			Player = 0,
			Opponent = 1,
		}

		/// <summary>
		/// Home is the user's own side of the pitch, Away the opponent's.
		/// </summary>
		public enum Side
		{
			Home = 0,
			Away = 1,
		}

		/// <summary>
		/// Whether the user's team attacks or defends in a scene.
		/// </summary>
		public enum MatchPhase
		{
			Offense = 0,
			Defense = 1,
		}

		/// <summary>
		/// The half; a match time under 45 minutes is the first half (0), the rest the second (1).
		/// </summary>
		public enum MatchPeriod
		{
			FirstHalf = 0,
			SecondHalf = 1,
		}

		public static Side GetSide(TeamSide teamSide)
		{
			Side mySide = Side.Home;
			if (SingletonMono<MatchWork>.instance != null)
			{
				mySide = SingletonMono<MatchWork>.instance.mySide;
			}
			return teamSide == TeamSide.Player ? mySide : GetOtherSide(mySide);
		}

		public static Side GetOtherSide(Side side)
		{
			return side == Side.Home ? Side.Away : Side.Home;
		}

		public static TeamSide GetOtherTeamSide(TeamSide teamSide)
		{
			return teamSide == TeamSide.Player ? TeamSide.Opponent : TeamSide.Player;
		}

		/// <summary>
		/// The user's own player, or the selected opponent's; null when the inventory id is unknown.
		/// </summary>
		public static Player GetPlayer(TeamSide teamSide, int inventoryId)
		{
			if (teamSide == TeamSide.Player)
			{
				return SingletonMono<PlayerProxy>.instance.GetLocalPlayer(inventoryId);
			}
			Dictionary<int, Player> players = SingletonMono<MatchProxy>.instance.GetOpponentPlayersByInvId();
			Player player = null;
			if (players != null && players.TryGetValue(inventoryId, out player))
			{
				return player;
			}
			return MatchProxy.GetOpponentPlayerFromInventoryId(SingletonMono<MatchProxy>.instance.GetSelectOpponent(), inventoryId);
		}

		public static string ToPeriodString(MatchPeriod period)
		{
			return period == MatchPeriod.FirstHalf ? "1st" : "2nd";
		}
	}
}
