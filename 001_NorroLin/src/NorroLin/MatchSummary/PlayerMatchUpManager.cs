/*
 * Places a marker over the user's player for each matchup and moves it to follow that player on
 * screen. SetScenarioCount starts a new summary and removes the old markers. AddMatchUp creates a
 * marker showing the success rate, with its result label hidden. SetResult fills in the first open
 * entry that matches and starts a timer that removes the marker. LateUpdate moves every marker
 * through Camera, so Camera must be set before markers can follow their players.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// Matchup markers of the summary: a marker over the user's player in each matchup with the
	/// user's chance of winning it, then the outcome. Markers follow their player on screen and
	/// go away a while after the outcome.
	/// </summary>
	public class PlayerMatchUpManager : SingletonMono<PlayerMatchUpManager>
	{
		private const string MarkerPrefabPath = "Prefabs/SceneUI/SceneNorroLin/MatchSummary/MatchUp/PlayerMatchUp.prefab";

		/// <summary>
		/// Seconds of playback the outcome stays up.
		/// </summary>
		private const float ResultShowTime = 1.0f;

		/// <summary>
		/// isSuccess stays null until SetResult fills it, and that is how later lookups skip
		/// entries that already have a result.
		/// </summary>
		private class MatchUp
		{
			public int scenarioNo;
			public int turnNo;
			public MatchDef.TeamSide defenseSide;
			public int userPositionId;
			public int opponentPositionId;
			public int successRate;
			public bool? isSuccess;
			public Transform target;
			public GameObject marker;
			public UILabel rateLabel;
			public UILabel resultLabel;
		}

		private GameObject m_MarkerPrefab;
		private List<MatchUp> m_MatchUps = new List<MatchUp>();
		/// <summary>
		/// Used only to warn in AddMatchUp about out-of-range scenario numbers.
		/// </summary>
		private int m_ScenarioCount;

		/// <summary>
		/// Camera of the summary pitch; markers are placed through it.
		/// </summary>
		public Camera Camera { get; set; }

		public static PlayerMatchUpManager Create(GameObject parent)
		{
			GameObject go = NGUITools.AddChild(parent);
			go.name = "PlayerMatchUp";
			PlayerMatchUpManager component = go.AddComponent<PlayerMatchUpManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			m_MarkerPrefab = BundleResource.Load<GameObject>(MarkerPrefabPath);
		}

		/// <summary>
		/// A new summary: its scenario count, and no markers.
		/// </summary>
		public void SetScenarioCount(int count)
		{
			m_ScenarioCount = count;
			// The previous summary's markers are destroyed before the list is emptied, so none
			// stay in the scene.
			for (int i = 0; i < m_MatchUps.Count; i++)
			{
				GameObjectHelper.SafeDestroy(m_MatchUps[i].marker);
			}
			m_MatchUps.Clear();
		}

		public void AddMatchUp(int scenarioNo, int turnNo, MatchDef.TeamSide defenseSide, int userPositionId, int opponentPositionId, Transform target, int successRate)
		{
			// An out-of-range number only logs a warning and the matchup is still added; with a
			// count of 3, scenarioNo 3 warns.
			if (scenarioNo < 0 || m_ScenarioCount <= scenarioNo)
			{
				DebugUtils.LogWarning("matchup of unknown scenario: " + scenarioNo);
			}
			MatchUp matchUp = new MatchUp();
			matchUp.scenarioNo = scenarioNo;
			matchUp.turnNo = turnNo;
			matchUp.defenseSide = defenseSide;
			matchUp.userPositionId = userPositionId;
			matchUp.opponentPositionId = opponentPositionId;
			matchUp.successRate = successRate;
			matchUp.target = target;
			// The marker is a child of this object, so the position set in UpdatePosition is local
			// to it.
			matchUp.marker = NGUITools.AddChild(gameObject, m_MarkerPrefab);
			matchUp.rateLabel = FindLabel(matchUp.marker, "Rate");
			matchUp.resultLabel = FindLabel(matchUp.marker, "Result");
			if (matchUp.rateLabel != null)
			{
				// The rate is shown as a whole percent, so 65 becomes "65%".
				matchUp.rateLabel.text = successRate + "%";
			}
			if (matchUp.resultLabel != null)
			{
				matchUp.resultLabel.gameObject.SetActive(false);
			}
			m_MatchUps.Add(matchUp);
			// Placed at once so the marker starts over its player before the first LateUpdate.
			UpdatePosition(matchUp);
		}

		public void SetResult(int scenarioNo, int turnNo, int userPositionId, int opponentPositionId, bool isSuccess)
		{
			// Entries that already have a result are skipped. Two identical matchups in one turn
			// take their results in the order they were added, and a result with no open entry is
			// dropped.
			MatchUp matchUp = m_MatchUps.Find(m => m.scenarioNo == scenarioNo && m.turnNo == turnNo
				&& m.userPositionId == userPositionId && m.opponentPositionId == opponentPositionId && !m.isSuccess.HasValue);
			if (matchUp == null)
			{
				return;
			}
			matchUp.isSuccess = isSuccess;
			if (matchUp.resultLabel != null)
			{
				matchUp.resultLabel.gameObject.SetActive(true);
				matchUp.resultLabel.text = isSuccess ? "SUCCESS" : "FAILURE";
			}
			StartCoroutine(HideAfterResult(matchUp));
		}

		private IEnumerator HideAfterResult(MatchUp matchUp)
		{
			float timer = 0f;
			// The timer counts frame time times playback speed; at speed 2 the one-second display
			// ends after about half a real second.
			while (timer < ResultShowTime)
			{
				yield return null;
				timer += Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			}
			GameObjectHelper.SafeDestroy(matchUp.marker);
			m_MatchUps.Remove(matchUp);
		}

		private static UILabel FindLabel(GameObject marker, string name)
		{
			Transform child = marker.transform.FindChild(name);
			return (child != null) ? child.GetComponent<UILabel>() : null;
		}

		private void UpdatePosition(MatchUp matchUp)
		{
			// Without a camera or target, the marker keeps its last position.
			if (Camera == null || matchUp.target == null || matchUp.marker == null)
			{
				return;
			}
			matchUp.marker.transform.localPosition = NGUIUtil.WorldToScreenPoint(Camera, matchUp.target.position);
		}

		private void LateUpdate()
		{
			// Runs after Update so each marker follows where its player moved this frame.
			for (int i = 0; i < m_MatchUps.Count; i++)
			{
				UpdatePosition(m_MatchUps[i]);
			}
		}
	}
}
