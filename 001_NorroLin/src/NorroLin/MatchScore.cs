/*
 * Holds the home and away score labels. Create takes the component already on the given object,
 * Init shows 0 and 0, and SetScore writes both values as plain decimal text.
 */
using UnityEngine;

namespace NorroLin
{
	public class MatchScore : MonoBehaviour
	{
		[SerializeField]
		private UILabel m_HomeScore;
		[SerializeField]
		private UILabel m_AwayScore;

		public static MatchScore Create(GameObject go)
		{
			MatchScore component = go.GetComponent<MatchScore>();
			component.Init();
			return component;
		}

		private void Init()
		{
			SetScore(0, 0);
		}

		private void Reset()
		{
			Transform top = transform;
			m_HomeScore = top.FindChild("Home").GetComponent<UILabel>();
			m_AwayScore = top.FindChild("Away").GetComponent<UILabel>();
		}

		public void SetScore(int home, int away)
		{
			m_HomeScore.text = home.ToString();
			m_AwayScore.text = away.ToString();
		}
	}
}
