/*
 * Shows one row of the event point list. Create takes the component already on the prefab
 * instance. SetPoint writes the event title and a "+" prefixed point count, or hides the row when
 * the event is unknown.
 */
using UnityEngine;
using Torravan;

namespace MatchResult
{
	public class EventPoint : MonoBehaviour
	{
		[SerializeField]
		private UILabel m_EventName;
		[SerializeField]
		private UILabel m_Points;

		public static EventPoint Create(GameObject go)
		{
			var self = go.transform.GetComponent<EventPoint>();
			self.Init();
			return self;
		}

		private void Init()
		{
		}

		/// <summary>
		/// Unity calls Reset in the editor when the component is added or reset; it fills the
		/// labels from the "Name" and "Points" children.
		/// </summary>
		private void Reset()
		{
			var t = transform;
			m_EventName = t.Find("Name").GetComponent<UILabel>();
			m_Points = t.Find("Points").GetComponent<UILabel>();
		}

		public void SetPoint(FOX3api.EventPoint point)
		{
			var pointsEvent = SingletonMono<EventProxy>.instance.GetPointsEvent(point.eventId);
			if (pointsEvent == null)
			{
				gameObject.SetActive(false);
			}
			else
			{
				m_EventName.text = pointsEvent.titleText ?? string.Empty;
				m_Points.text = "+" + NumberExtensions.ToThousandsString(point.points);
			}
		}
	}
}
