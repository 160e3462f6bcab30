using System.Collections.Generic;
using FOX3api;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Builds, for a scene of the current scenario, the table from the scene's player slots
	/// (JuegoPlayerId, the i of O_i and D_i) to the inventory ids of both teams. The server's
	/// focus scene names the position that plays each slot; slots it does not name keep the
	/// deck order.
	/// </summary>
	public class JuegoIdMapping
	{
		public JuegoIdMapping()
		{
		}

		/// <summary>
		/// Returns null when the scene is not a focus scene of the current scenario. The phase
		/// needs no handling, since the focus scene lists each team's slots apart.
		/// </summary>
		public Dictionary<MatchDef.TeamSide, Dictionary<int, int>> CreateTable(string sceneName, MatchDef.MatchPhase phase)
		{
			FocusScene focusScene = FindFocusScene(sceneName);
			if (focusScene == null)
			{
				return null;
			}

			var table = new Dictionary<MatchDef.TeamSide, Dictionary<int, int>>();
			table[MatchDef.TeamSide.Player] = CreateTeamTable(MatchDef.TeamSide.Player, focusScene.userPlayerFSIdToPosId);
			table[MatchDef.TeamSide.Opponent] = CreateTeamTable(MatchDef.TeamSide.Opponent, focusScene.opponentPlayerFSIdToPosId);
			return table;
		}

		/// <summary>
		/// The focus scene of that name in the current scenario's focus sequence, or null.
		/// </summary>
		public static FocusScene FindFocusScene(string sceneName)
		{
			if (SingletonMono<TurnSummary>.instance == null)
			{
				return null;
			}
			FocusSequence sequence = SingletonMono<TurnSummary>.instance.GetCurrentScenarioFocusSequence();
			if (sequence == null || sequence.focusScenes == null)
			{
				return null;
			}
			for (int i = 0; i < sequence.focusScenes.Count; i++)
			{
				if (sequence.focusScenes[i].id.ToString() == sceneName)
				{
					return sequence.focusScenes[i];
				}
			}
			return null;
		}

		private Dictionary<int, int> CreateTeamTable(MatchDef.TeamSide teamSide, Dictionary<int, int> slotToPositionId)
		{
			Dictionary<int, int> table = new Dictionary<int, int>();
			Deck deck = SingletonMono<MatchWork>.instance.GetUseDeck(teamSide);
			if (deck == null)
			{
				return table;
			}

			// Deck order first, as JuegoSceneManager lays the slots out at start.
			int slot = 0;
			foreach (var pair in deck.playersInvIdToPositions)
			{
				table[slot] = pair.Key;
				++slot;
			}

			if (slotToPositionId != null)
			{
				foreach (var pair in slotToPositionId)
				{
					int inventoryId = SingletonMono<DeckProxy>.instance.GetInventoryIdByPositionId(deck, pair.Value);
					// A keeper position nobody holds is shown as the stand-in keeper.
					if (inventoryId < 0 && pair.Value == 0)
					{
						inventoryId = JuegoSceneManager.invGK;
					}
					table[pair.Key] = inventoryId;
				}
			}
			return table;
		}
	}
}
