/*
 * Lays out one round of the bracket as a phase title above a vertical grid of pairs. Both public
 * entry points go through SetPairs. It creates the title, builds the requested number of pairs and
 * hands each one with its index to a callback that fills it. Last, it sets the grid spacing and
 * repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using FOX3api;

namespace PvpLeague
{
	/// <summary>
	/// トーナメントの各ステップの情報
	/// タイトルやペアのGameObjectを保持し、情報の表示を行う
	/// </summary>
	public class WidgetPvpLeagueTournamentPhase : MonoBehaviour
	{
		[SerializeField]
		private Transform m_PhaseTitle;
		[SerializeField]
		private UIGrid m_PairsGrid;

		public static WidgetPvpLeagueTournamentPhase Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentPhase phase = obj.GetComponent<WidgetPvpLeagueTournamentPhase>();
			phase.Init();
			return phase;
		}
		
		private void Init()
		{
		}

		void Reset()
		{
			Transform root = transform;
			m_PhaseTitle = root.FindChild("PhaseTitle");
			m_PairsGrid = root.FindChild("Pairs Grid").GetComponent<UIGrid>();
		}

		private void SetPhaseTitle(TournamentPhase phase)
		{
			GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/WidgetPvpLeagueTournamentPhaseTitle.prefab");
			WidgetPvpLeagueTournamentPhaseTitle title = WidgetPvpLeagueTournamentPhaseTitle.Create(m_PhaseTitle.gameObject, prefab);
			title.SetPhaseName(phase);
		}

		private void SetPairs(TournamentPhase phase, int cellHeight, int pairsCount, System.Action<int, WidgetPvpLeagueTournamentPair> handler)
		{
			SetPhaseTitle(phase);

			GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/Pair/WidgetPair.prefab");
			// Each pair gets half the grid cell as its internal user spacing, e.g. a cell of 240
			// puts a pair's users 120 apart while pairs sit 240 apart.
			int pairHeight = cellHeight / 2;
			for(int i = 0; i < pairsCount; ++i)
			{
				WidgetPvpLeagueTournamentPair pair = WidgetPvpLeagueTournamentPair.Create(m_PairsGrid.gameObject, prefab, pairHeight);
				handler(i, pair);
			}

			// The spacing is applied after all pairs exist, so Reposition lays out the full set at
			// once.
			m_PairsGrid.cellHeight = cellHeight;
			m_PairsGrid.Reposition();
		}

		public void SetMachingPairs(TournamentPhase phase, int maxMatchCount, List<PvpTournamentMatchingData> matchings, int cellHeight)
		{
			// The pair count comes from the list itself, so the index is always valid. Each
			// matching's two user ids are looked up to get the user details for the pair.
			SetPairs(phase, cellHeight, matchings.Count, (index, pair) => 
			         {
				PvpTournamentMatchingData matching = matchings[index];
				LightUser user1 = Torravan.SingletonMono<PvpLeagueProxy>.instance.GetTournamentUserDetail(matching.userId1);
				LightUser user2 = Torravan.SingletonMono<PvpLeagueProxy>.instance.GetTournamentUserDetail(matching.userId2);
				pair.SetUsers(user1, user2, maxMatchCount, matching);
			});
		}

		public void SetEmptyPairs(TournamentPhase phase, int maxMatchCount, int count, int cellHeight)
		{
			SetPairs(phase, cellHeight, count, (index, pair) =>
			         {
				pair.SetEmptyUsers(maxMatchCount);
			});
		}
	}
}
