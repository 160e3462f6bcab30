/*
 * Holds a match's regular and penalty shootout scores from the home side's view and classifies the
 * outcome. ToScoreResultTypeWithPk separates shootout outcomes from regular ones.
 * ToScoreResultType folds each Pk value back into plain Win, Draw or Lose.
 */
using System;
using UnityEngine;
using Torravan;

namespace MatchResult
{
	[Serializable]
	public class MatchResultScore
	{
		public enum ScoreResultType
		{
			Win,
			Draw,
			Lose,
			PkWin,
			PkDraw,
			PkLose,
		}

		[SerializeField]
		private int m_Home;
		[SerializeField]
		private int m_Away;
		[SerializeField]
		private int m_HomePkScore;
		[SerializeField]
		private int m_AwayPkScore;

		public MatchResultScore(int home, int away, int homePkScore, int awayPkScore)
		{
			m_Home = home;
			m_Away = away;
			m_HomePkScore = homePkScore;
			m_AwayPkScore = awayPkScore;
		}

		public int Home
		{
			get { return m_Home; }
		}

		public int Away
		{
			get { return m_Away; }
		}

		public int HomePkScore
		{
			get { return m_HomePkScore; }
		}

		public int AwayPkScore
		{
			get { return m_AwayPkScore; }
		}

		public bool HasPkScore
		{
			// A shootout counts only if either side scored in it, so penalty values of 0 and 0 are
			// treated as no shootout.
			get { return 0 < m_HomePkScore || 0 < m_AwayPkScore; }
		}

		public ScoreResultType ToScoreResultType()
		{
			var resultType = ToScoreResultTypeWithPk();
			switch (resultType)
			{
				case ScoreResultType.Win:
				case ScoreResultType.Draw:
				case ScoreResultType.Lose:
					return resultType;
				case ScoreResultType.PkWin:
					return ScoreResultType.Win;
				case ScoreResultType.PkDraw:
					return ScoreResultType.Draw;
				case ScoreResultType.PkLose:
					return ScoreResultType.Lose;
				default:
					// Only an out-of-range enum value reaches here; after the assert it falls back
					// to Win.
					DebugUtils.Assert(false, "Unknown result type:" + resultType);
					return ScoreResultType.Win;
			}
		}

		public ScoreResultType ToScoreResultTypeWithPk()
		{
			// Penalty scores decide only a level match: 2-2 with penalties 4-3 gives PkWin, while
			// 3-1 is Win whatever the penalty values.
			if (m_Home < m_Away)
			{
				return ScoreResultType.Lose;
			}
			if (m_Home == m_Away)
			{
				if (!HasPkScore)
				{
					return ScoreResultType.Draw;
				}
				if (m_HomePkScore < m_AwayPkScore)
				{
					return ScoreResultType.PkLose;
				}
				if (m_HomePkScore == m_AwayPkScore)
				{
					return ScoreResultType.PkDraw;
				}
				return ScoreResultType.PkWin;
			}
			return ScoreResultType.Win;
		}
	}
}
