/*
 * Builds the event points panel of the match result: one row per point, a height sized to the row
 * count, and a reward dialog only when some point carries items or players. The panel stays hidden
 * until Show or SkipAnimation activates it. Both then open the reward dialog if one exists. Show's
 * callback runs when that dialog closes, or at once when there is none.
 */
using FOX3api;
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace MatchResult
{
	public class EventPoints : MonoBehaviour
	{
		[SerializeField]
		private UIWidget m_Widget;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_EventPointPrefab;
		[SerializeField]
		private int m_MinHeight;
		[SerializeField]
		private int m_TopBottomMergin;

		private EventPoint[] m_EventPoints;
		private EventRewardsDialog m_EventPointsRewardsDialog;

		public bool IsShowingDialog
		{
			// False whenever no reward dialog was created.
			get { return m_EventPointsRewardsDialog != null && m_EventPointsRewardsDialog.IsShowingDialog; }
		}

		public static EventPoints Create(GameObject go, List<FOX3api.EventPoint> eventPoints)
		{
			var self = go.GetComponent<EventPoints>();
			self.Init(eventPoints);
			return self;
		}

		private void Init(List<FOX3api.EventPoint> eventPoints)
		{
			SetEventPoints(eventPoints);

			//報酬が1つでもあれば報酬ダイアログ作る
			bool hasRewards = false;
			for (int i = 0, iMax = eventPoints.Count; i < iMax; i++)
			{
				if (eventPoints[i].items != null && 0 < eventPoints[i].items.Count)
				{
					hasRewards = true;
					break;
				}
				if (eventPoints[i].players != null && 0 < eventPoints[i].players.Count)
				{
					hasRewards = true;
					break;
				}
			}
			if(hasRewards)
			{
				m_EventPointsRewardsDialog = EventRewardsDialog.Create(gameObject, eventPoints);
			}

			gameObject.SetActive(false);
		}

		private void Reset()
		{
		}

		private void SetEventPoints(List<FOX3api.EventPoint> eventPoints)
		{
			// Height is twice the margin plus one cell per point, but never below m_MinHeight.
			// With a margin of 10, a cell height of 40 and 3 points, the height is 140. With 0
			// points the sum is 20, so the minimum is used. Rows hidden for unknown events still
			// count.
			m_Widget.height = Mathf.Max(m_TopBottomMergin * 2 + (int)(m_Grid.cellHeight * eventPoints.Count), m_MinHeight);

			m_EventPoints = new EventPoint[eventPoints.Count];
			for (int i = 0, iMax = eventPoints.Count; i < iMax; i++)
			{
				var eventPoint = CreateEventPoint(eventPoints[i]);
				m_EventPoints[i] = eventPoint;
			}

			m_Grid.Reposition();
		}

		private EventPoint CreateEventPoint(FOX3api.EventPoint point)
		{
			var newObject = NGUITools.AddChild(m_Grid.gameObject, m_EventPointPrefab);
			var eventPoint = EventPoint.Create(newObject);
			eventPoint.SetPoint(point);
			return eventPoint;
		}

		private void OnComplete(Action completeCallback)
		{
			if (m_EventPointsRewardsDialog != null)
			{
				m_EventPointsRewardsDialog.Show(completeCallback);
			}
			else if (completeCallback != null)
			{
				completeCallback();
			}
		}

		public void Show(Action completeCallback)
		{
			gameObject.SetActive(true);

			OnComplete(completeCallback);
		}

		public void SkipAnimation()
		{
			gameObject.SetActive(true);

			// Null means the reward dialog still opens, but nothing is told when it closes.
			OnComplete(null);
		}
	}
}
