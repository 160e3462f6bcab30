using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The chance gauge of the summary: how close each team is to a scoring chance, in percent,
	/// as the server's gauge of the turn gives it. The player whose action moved it shows the
	/// same value on the circle gauge of his icon.
	/// </summary>
	public class JuegoChanceGaugeManager : SingletonMono<JuegoChanceGaugeManager>
	{
		private const string GaugePrefabPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/ChanceGauge/JuegoChanceGauge.prefab";

		/// <summary>
		/// The gauge widget, in the summary UI.
		/// </summary>
		public GameObject ChanceGauge { get; private set; }

		private Dictionary<MatchDef.TeamSide, UISprite> m_Bars = new Dictionary<MatchDef.TeamSide, UISprite>();
		private Dictionary<MatchDef.TeamSide, UILabel> m_Labels = new Dictionary<MatchDef.TeamSide, UILabel>();
		private Dictionary<MatchDef.TeamSide, int> m_Percentages = new Dictionary<MatchDef.TeamSide, int>()
		{
			{ MatchDef.TeamSide.Player, 0 },
			{ MatchDef.TeamSide.Opponent, 0 },
		};

		public static JuegoChanceGaugeManager Creator(GameObject go)
		{
			JuegoChanceGaugeManager component = go.AddComponent<JuegoChanceGaugeManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			GameObject parent = SingletonMono<MatchSummaryUIManager>.instance.Contents.gameObject;
			ChanceGauge = NGUITools.AddChild(parent, BundleResource.Load<GameObject>(GaugePrefabPath));
			ChanceGauge.name = "JuegoChanceGauge";
			InitSide(MatchDef.TeamSide.Player, "Home");
			InitSide(MatchDef.TeamSide.Opponent, "Away");
			UpdateGauge(MatchDef.TeamSide.Player);
			UpdateGauge(MatchDef.TeamSide.Opponent);
		}

		private void InitSide(MatchDef.TeamSide side, string childName)
		{
			Transform child = ChanceGauge.transform.FindChild(childName);
			if (child == null)
			{
				return;
			}
			m_Bars[side] = child.GetComponentInChildren<UISprite>();
			m_Labels[side] = child.GetComponentInChildren<UILabel>();
		}

		/// <summary>
		/// The team's gauge after the player's action of this turn.
		/// </summary>
		public void SetJuegoPercentage(MatchDef.TeamSide side, int inventoryId, int percentage)
		{
			percentage = Mathf.Clamp(percentage, 0, 100);
			m_Percentages[side] = percentage;
			UpdateGauge(side);

			SummaryPlayerManager playerManager = SingletonMono<SummaryPlayerManager>.instance;
			if (playerManager != null)
			{
				playerManager.GetPlayerByInventoryId(side, inventoryId).ShowChanceGauge(percentage);
			}
		}

		private void UpdateGauge(MatchDef.TeamSide side)
		{
			UISprite bar;
			if (m_Bars.TryGetValue(side, out bar) && bar != null)
			{
				bar.fillAmount = m_Percentages[side] / 100f;
			}
			UILabel label;
			if (m_Labels.TryGetValue(side, out label) && label != null)
			{
				label.text = m_Percentages[side] + "%";
			}
		}
	}
}
