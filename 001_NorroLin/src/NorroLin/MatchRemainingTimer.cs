/*
 * Shows the match period and a minutes:seconds clock, and can advance the clock itself. SetTime
 * stores the given MatchTime, writes the period and time labels, and either starts ticking or
 * stays stopped; ContinueTime and StopTime only switch the step. While ticking, Update adds each
 * frame's delta time, scaled by the scene playback speed, and redraws the labels only when the
 * whole-second total changes. The digits get a red-topped gradient during additional time and a
 * white-topped one otherwise.
 */
using UnityEngine;

namespace NorroLin
{
	public class MatchRemainingTimer : Torravan.SingletonMono<MatchRemainingTimer>
	{
		// ------------------------------------
		// private [field]
		// ------------------------------------

		[SerializeField]
		private UILabel m_Period;
		[SerializeField]
		private UILabel m_Minutes;
		[SerializeField]
		private UILabel m_Colon;
		[SerializeField]
		private UILabel m_Seconds;

		[SerializeField]
		private ColorSettings m_NormalColor;
		[SerializeField]
		private ColorSettings m_AdditionalTimeColor;

		private MatchTime m_Time;
		private Step m_Step;

		// ------------------------------------
		// public [method]
		// ------------------------------------

		public static MatchRemainingTimer Create(GameObject go)
		{
			MatchRemainingTimer component = go.GetComponent<MatchRemainingTimer>();
			component.Init();
			return component;
		}

		private void Init()
		{

		}

		private void Reset()
		{
			Transform top = transform;

			m_Period = top.FindChild("Period").GetComponent<UILabel>();

			Transform timeChild = top.FindChild("Time");
			m_Minutes = timeChild.FindChild("Minutes").GetComponent<UILabel>();
			m_Colon = timeChild.FindChild("Colon").GetComponent<UILabel>();
			m_Seconds = timeChild.FindChild("Seconds").GetComponent<UILabel>();

			// These are the defaults written into the serialized colour fields when Reset runs.
			// Both share the same grey bottom and differ only in the top colour.
			m_NormalColor = new ColorSettings()
			{
				GradientTop = new Color32(255, 255, 255, 255),
				GradientBottom = new Color32(179, 179, 179, 255),
			};

			m_AdditionalTimeColor = new ColorSettings()
			{
				GradientTop = new Color32(255, 0, 0, 255),
				GradientBottom = new Color32(179, 179, 179, 255),
			};
		}

		public void SetTime(MatchDef.MatchPeriod period, MatchTime time, bool willUpdate)
		{
			m_Time = time;
			m_Step = willUpdate ? Step.Update : Step.Init;

			SetPeriod(period);
			SetRemainingTime(time);
		}

		public void ContinueTime()
		{
			m_Step = Step.Update;
		}

		public void StopTime()
		{
			m_Step = Step.Init;
		}

		private void SetPeriod(MatchDef.MatchPeriod period)
		{
			m_Period.text = MatchDef.ToPeriodString(period);
		}

		private ColorSettings SelectColor(MatchTime time)
		{
			return time.IsAdditionalTime() ? m_AdditionalTimeColor : m_NormalColor;
		}

		private void SetRemainingTime(MatchTime time)
		{
			ColorSettings color = SelectColor(time);

			// D2 pads to at least two digits: 5 becomes 05, while 120 stays 120.
			m_Minutes.text = time.Minutes.ToString("D2");
			m_Minutes.gradientTop = color.GradientTop;
			m_Minutes.gradientBottom = color.GradientBottom;

			// The colon's text never changes; only its colours follow the current mode.
			m_Colon.gradientTop = color.GradientTop;
			m_Colon.gradientBottom = color.GradientBottom;

			m_Seconds.text = time.Seconds.ToString("D2");
			m_Seconds.gradientTop = color.GradientTop;
			m_Seconds.gradientBottom = color.GradientBottom;
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;

			case Step.Update:
				int orgSeconds = m_Time.TotalSeconds;

				float speedPlayback = Torravan.SingletonMono<JuegoSceneManager>.instance.speedPlayback;
				m_Time.AddTotalSecond(Time.deltaTime * speedPlayback);

				int currentSeconds = m_Time.TotalSeconds;

				// Comparing whole seconds skips label writes on frames that stay within one
				// second, such as 59 to 59, and redraws on 59 to 60.
				if (orgSeconds != currentSeconds)
				{
					SetRemainingTime(m_Time);
				}
				break;
			}
		}

		// ------------------------------------
		// private
		// ------------------------------------

		private enum Step
		{
			Init,
			Update,
		}

		[System.Serializable]
		private struct ColorSettings
		{
			public Color GradientTop;
			public Color GradientBottom;
		}
	}
}
