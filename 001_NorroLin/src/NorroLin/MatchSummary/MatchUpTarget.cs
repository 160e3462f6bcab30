using System.Collections.Generic;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// Picks out who takes part in a summary turn: the attacking player acting on the ball, the
	/// attackers supporting the play, and the defenders meeting it.
	/// </summary>
	public static class MatchUpTarget
	{
		public class PlayersData
		{
			/// <summary>
			/// The attacker whose action moves the ball this turn.
			/// </summary>
			public TurnSummary.PlayerInfo ActivePlayer;

			/// <summary>
			/// Other attackers with a matchup this turn.
			/// </summary>
			public List<TurnSummary.PlayerInfo> ActiveSupportPlayers = new List<TurnSummary.PlayerInfo>();

			/// <summary>
			/// Defenders with a matchup this turn.
			/// </summary>
			public List<TurnSummary.PlayerInfo> MatchUpPlayers = new List<TurnSummary.PlayerInfo>();
		}

		/// <summary>
		/// The acting attacker is the one with an active action, the ball holder first when
		/// several have one.
		/// </summary>
		public static PlayersData FindMatchUpPlayers(TurnSummary.TurnData turnData, MatchDef.TeamSide offenseSide)
		{
			PlayersData data = new PlayersData();
			MatchDef.TeamSide defenseSide = MatchDef.GetOtherTeamSide(offenseSide);

			foreach (var pair in turnData.playerInfo[offenseSide])
			{
				TurnSummary.PlayerInfo info = pair.Value;
				if (info.status == null || info.status.active == null)
				{
					continue;
				}
				if (data.ActivePlayer == null || (info.isBallHolder && !data.ActivePlayer.isBallHolder))
				{
					data.ActivePlayer = info;
				}
			}

			foreach (var pair in turnData.playerInfo[offenseSide])
			{
				TurnSummary.PlayerInfo info = pair.Value;
				if (info == data.ActivePlayer || info.status == null || info.status.matchUp == null)
				{
					continue;
				}
				data.ActiveSupportPlayers.Add(info);
			}

			foreach (var pair in turnData.playerInfo[defenseSide])
			{
				TurnSummary.PlayerInfo info = pair.Value;
				if (info.status == null || info.status.matchUp == null)
				{
					continue;
				}
				data.MatchUpPlayers.Add(info);
			}

			return data;
		}
	}
}
