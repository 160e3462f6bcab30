using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Resident work area of the match: stadium and lighting chosen by the start-match answer, the
	/// decks in use and the players of both teams taken from them.
	/// </summary>
	public class MatchWork : SingletonMono<MatchWork>
	{
		public enum PlayMode
		{
			Normal,
			Edit,
		}

		public PlayMode playeMode = PlayMode.Normal;
		public MatchDef.Side mySide = MatchDef.Side.Home;
		public StadiumType stadiumType = StadiumType.BRITISH;
		public StadiumLightingType stdaiumLightingType = StadiumLightingType.SUNNY_0;

		/// <summary>
		/// Starting players per team, keyed by inventory id.
		/// </summary>
		public Dictionary<MatchDef.TeamSide, Dictionary<int, MatchPlayerData>> matchPlayerData = new Dictionary<MatchDef.TeamSide, Dictionary<int, MatchPlayerData>>()
		{
			{ MatchDef.TeamSide.Player, new Dictionary<int, MatchPlayerData>() },
			{ MatchDef.TeamSide.Opponent, new Dictionary<int, MatchPlayerData>() },
		};

		/// <summary>
		/// Substitutes per team, keyed by inventory id.
		/// </summary>
		public Dictionary<MatchDef.TeamSide, Dictionary<int, MatchPlayerData>> subPlayerData = new Dictionary<MatchDef.TeamSide, Dictionary<int, MatchPlayerData>>()
		{
			{ MatchDef.TeamSide.Player, new Dictionary<int, MatchPlayerData>() },
			{ MatchDef.TeamSide.Opponent, new Dictionary<int, MatchPlayerData>() },
		};

		public static MatchWork Create(GameObject go)
		{
			return go.AddComponent<MatchWork>();
		}

		/// <summary>
		/// Takes the chosen deck and the opponent's deck of the match about to be played and
		/// rebuilds both player tables from them.
		/// </summary>
		public void UpdateDeck()
		{
			SetDeck(MatchDef.TeamSide.Player, GetUseDeck(MatchDef.TeamSide.Player));
			SetDeck(MatchDef.TeamSide.Opponent, GetUseDeck(MatchDef.TeamSide.Opponent));
		}

		private void SetDeck(MatchDef.TeamSide teamSide, Deck deck)
		{
			matchPlayerData[teamSide].Clear();
			subPlayerData[teamSide].Clear();
			if (deck == null)
			{
				return;
			}
			if (deck.playersInvIdToPositions != null)
			{
				foreach (var pair in deck.playersInvIdToPositions)
				{
					AddPlayerData(matchPlayerData[teamSide], teamSide, pair.Key);
				}
			}
			if (deck.substitutesByInvId != null)
			{
				foreach (int invId in deck.substitutesByInvId)
				{
					AddPlayerData(subPlayerData[teamSide], teamSide, invId);
				}
			}
		}

		private void AddPlayerData(Dictionary<int, MatchPlayerData> table, MatchDef.TeamSide teamSide, int inventoryId)
		{
			Player player = MatchDef.GetPlayer(teamSide, inventoryId);
			if (player == null)
			{
				DebugUtils.LogWarning(teamSide + " no player inventory Id:" + inventoryId);
				return;
			}
			MatchPlayerData data = new MatchPlayerData();
			data.player = player;
			data.configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
			table[inventoryId] = data;
		}

		/// <summary>
		/// The deck the team plays with: the user's chosen deck, or the away deck of the selected
		/// opponent; null when no opponent is selected.
		/// </summary>
		public Deck GetUseDeck(MatchDef.TeamSide teamSide)
		{
			MatchProxy matchProxy = SingletonMono<MatchProxy>.instance;
			if (teamSide == MatchDef.TeamSide.Player)
			{
				return matchProxy.GetChosenDeck();
			}
			return matchProxy.GetSelectOpponent() != null ? matchProxy.GetOpponentDeck() : null;
		}

		/// <summary>
		/// Position of a player in the deck in use (0 is the goalkeeper), -1 when it is not there.
		/// </summary>
		public int GetPositionId(MatchDef.TeamSide teamSide, int inventoryId)
		{
			Deck deck = GetUseDeck(teamSide);
			int positionId;
			if (deck != null && deck.playersInvIdToPositions != null && deck.playersInvIdToPositions.TryGetValue(inventoryId, out positionId))
			{
				return positionId;
			}
			return -1;
		}
	}
}
