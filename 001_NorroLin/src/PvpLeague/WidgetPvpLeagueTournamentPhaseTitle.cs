/*
 * Shows the name of one tournament phase, created under a given parent from a prefab; SetPhaseName
 * writes the localized text that PvpLeagueProxy returns for the phase.
 */
using UnityEngine;
using FOX3api;

namespace PvpLeague
{
	/// <summary>
	/// トーナメントの各ステップの名前
	/// </summary>
	public class WidgetPvpLeagueTournamentPhaseTitle : MonoBehaviour
	{
		[SerializeField]
		private UILabel m_PhaseName;

		public static WidgetPvpLeagueTournamentPhaseTitle Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentPhaseTitle phase = obj.GetComponent<WidgetPvpLeagueTournamentPhaseTitle>();
			phase.Init();
			return phase;
		}

		private void Init()
		{
		}

		void Reset()
		{
			Transform root = transform;
			m_PhaseName = root.FindChild("PhaseName").GetComponent<UILabel>();
		}

		public void SetPhaseName(TournamentPhase phase)
		{
			m_PhaseName.text = PvpLeagueProxy.GetPhaseLocalization(phase);
		}
	}
}
