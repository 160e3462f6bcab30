/*
 * Builds the match footer bar and passes updates on to its parts. Create instantiates the prefab,
 * adds this component and runs Init. Init anchors the panel to the UI camera, finds the team
 * widgets under Frame, wraps the Score, RemainingTime and SubstitutionMembers children, hides the
 * footer and resets it to 0-0 in the first half with a stopped clock. The public setters delegate
 * to those child components.
 */
using UnityEngine;

namespace NorroLin
{
	public class MatchFooter : GameBehaviour
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		private UIPanel m_Panel = null;
		private TweenAlpha m_TweenAlpha = null;

		private Transform m_UserClubGrade = null;
		private Transform m_OpponentClubGrade = null;
		private UILabel m_UserTeamName = null;
		private UILabel m_OpponentTeamName = null;

		private MatchScore m_Score = null;

		private MatchRemainingTimer m_RemainingTimer = null;

		private MatchSubstitutionMembers m_SubstitutionMembers = null;

		// ------------------------------------
		// public methods
		// ------------------------------------

		public static MatchFooter Create(GameObject parent)
		{
			GameObject go = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchFooter.prefab");
			GameObject instance = NGUITools.AddChild(parent, go);

			// The component is added here rather than fetched, so Init runs on an instance with no
			// serialized references and must find every child by name.
			MatchFooter result = instance.AddComponent<MatchFooter>();
			result.Init();

			return result;
		}

		private void Init()
		{
			UIPanel anchorPanel = this.gameObject.GetComponent<UIPanel>();
			NGUIUtil.SetAnchor(anchorPanel, Torravan.SingletonMono<Torravan.UIManager>.instance.uiCamera.transform);

			Transform top = GetTransform();

			m_Panel = top.GetComponent<UIPanel>();

			Transform root = top.FindChild("Frame");

			Transform homeChild = root.FindChild("Home");
			m_UserClubGrade = homeChild.FindChild("ClubGrade");
			m_UserTeamName = homeChild.FindChild("TeamName").GetComponent<UILabel>();

			Transform awayChild = root.FindChild("Away");
			m_OpponentClubGrade = awayChild.FindChild("ClubGrade");
			m_OpponentTeamName = awayChild.FindChild("TeamName").GetComponent<UILabel>();

			Transform scoreChild = root.FindChild("Score");
			m_Score = MatchScore.Create(scoreChild.gameObject);

			Transform remainingTimeChild = root.FindChild("RemainingTime");
			m_RemainingTimer = MatchRemainingTimer.Create(remainingTimeChild.gameObject);

			Transform substitutionMembers = root.FindChild("SubstitutionMembers");
			m_SubstitutionMembers = MatchSubstitutionMembers.Create(substitutionMembers.gameObject);

			m_TweenAlpha = top.GetComponent<TweenAlpha>();

			// The footer starts hidden; it becomes visible only through SetVisible.
			gameObject.SetActive(false);

			Clear();
		}

		private void Clear()
		{
			m_Score.SetScore(0, 0);
			// Passing false leaves the clock stopped until SetTime with true or ContinueTime
			// switches it on.
			m_RemainingTimer.SetTime(MatchDef.MatchPeriod.FirstHalf, new MatchTime(), false);
		}

		public void SetTeam(string userName, int userDivisionId, string opponentName, int opponentDivisionId)
		{
			m_UserTeamName.text = userName;
			SetGrade(m_UserClubGrade, userDivisionId);

			m_OpponentTeamName.text = opponentName;
			SetGrade(m_OpponentClubGrade, opponentDivisionId);
		}

		/// <summary>
		/// Creates a grade icon for the division under the given transform, at Vector3.zero with
		/// widget depth 100.
		/// </summary>
		private void SetGrade(Transform parent, int divisionId)
		{
			WidgetGradeIcon.Options option;
			option = new WidgetGradeIcon.Options();
			option.divisionId = divisionId;
			option.position = Vector3.zero;
			option.depth = 100;

			WidgetGradeIcon.Create(parent.gameObject, option);
		}

		public void SetScore(int home, int away)
		{
			m_Score.SetScore(home, away);
		}

		public void SetTime(MatchDef.MatchPeriod period, MatchTime time, bool willUpdate)
		{
			m_RemainingTimer.SetTime(period, time, willUpdate);
		}

		public void ContinueTime()
		{
			m_RemainingTimer.ContinueTime();
		}

		public void StopTime()
		{
			m_RemainingTimer.StopTime();
		}

		public void SetVisible(bool visible, bool animated)
		{
			if (animated)
			{
				if (visible)
				{
					// The object is activated before playing, because the tween component does not
					// update on an inactive object; reverse play moves the alpha toward the
					// tween's from value.
					gameObject.SetActive(true);
					m_TweenAlpha.PlayReverse();
				}
				else
				{
					// Fading out only plays the tween forward; the object stays active afterwards.
					m_TweenAlpha.PlayForward();
				}
			}
			else
			{
				// Without animation, alpha snaps to the tween's from value, the same end point an
				// animated show reaches, and the active state alone decides visibility.
				m_Panel.alpha = m_TweenAlpha.from;
				gameObject.SetActive(visible);
			}
		}

		public void SetSubstitutionMembers(System.Collections.Generic.List<int> inventoryIds)
		{
			m_SubstitutionMembers.SetMembers(inventoryIds);
		}
	}
}
