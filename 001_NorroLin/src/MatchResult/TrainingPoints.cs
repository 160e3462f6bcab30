/*
 * Shows a training point gain. Init stores the value and hides the panel. Animate counts the label
 * up from 0 over 0.5 seconds and then calls back. SkipAnimation writes the final text at once,
 * with no callback.
 */
using FOX3api;
using System;
using UnityEngine;
using Torravan;

namespace MatchResult
{
	public class TrainingPoints : MonoBehaviour
	{
		private const float DurationTime = 0.5f;

		[SerializeField]
		private UILabel m_TrainingPoints;

		private int m_Points;

		public static TrainingPoints Create(GameObject go, int points)
		{
			var self = go.GetComponent<TrainingPoints>();
			self.Init(points);
			return self;
		}

		private void Init(int points)
		{
			m_Points = points;
			gameObject.SetActive(false);
		}

		private void Reset()
		{
			var t = transform;
			m_TrainingPoints = t.Find("Label").GetComponent<UILabel>();
		}

		private void SetPoints(int point, Action completeCallback = null)
		{
			gameObject.SetActive(true);

			// Whether a callback is present alone chooses between the animated count and the
			// immediate text.
			if (completeCallback != null)
			{
				var numberAnimation = NumberChangingAnimation.Create(m_TrainingPoints.gameObject);
				numberAnimation.UseThousands = true;
				numberAnimation.UsePlusMarkPrefix = true;
				numberAnimation.RunAnimationWithDuration(DurationTime, 0, point, completeCallback);
			}
			else
			{
				// Zero and positive values get "+", negative ones "-".
				var plusMinus = point < 0 ? "-" : "+";
				m_TrainingPoints.text = plusMinus + (NumberExtensions.ToThousandsString(point));
			}
		}

		public void Animate(Action completeCallback)
		{
			SetPoints(m_Points, completeCallback);
		}

		public void SkipAnimation()
		{
			SetPoints(m_Points);
		}
	}
}
