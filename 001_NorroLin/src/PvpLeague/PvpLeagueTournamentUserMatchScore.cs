/*
 * Shows one match result slot as one of three plates: a dash when there is no data, a win plate or
 * a lose plate. The win and lose plates each have their own score and penalty-shootout labels.
 * SetScore picks the win or lose route by the win flag, and both routes call ChangeState before
 * writing labels, so only the chosen plate is active when its text changes.
 */
using UnityEngine;

namespace PvpLeague
{
	/// <summary>
	/// ユーザ毎の試合結果
	/// </summary>
	public class PvpLeagueTournamentUserMatchScore : MonoBehaviour
	{
		private enum State
		{
			None,
			Win,
			Lose,
		}

		[SerializeField, Header("未試合")]
		private Transform m_Empty;	//試合のデータが無い場合の「-」プレート

		[Header("勝利時")]
		[SerializeField]
		private Transform m_Win;
		[SerializeField]
		private UILabel m_WinScore;
		[SerializeField]
		private UILabel m_WinPkText;
		[SerializeField]
		private UILabel m_WinPkScore;

		[SerializeField, Header("敗戦時")]
		private Transform m_Lose;
		[SerializeField]
		private UILabel m_LoseScore;
		[SerializeField]
		private UILabel m_LosePkText;
		[SerializeField]
		private UILabel m_LosePkScore;

		/// <summary>
		/// Editor-time binding needs children named Empty, Win and Lose, with Score, PkText and
		/// PkScore under both result plates. A missing child makes FindChild return null, and the
		/// GetComponent call on it then throws.
		/// </summary>
		void Reset()
		{
			Transform root = transform;
			m_Empty = root.FindChild("Empty");

			m_Win = root.FindChild("Win");
			m_WinScore = m_Win.FindChild("Score").GetComponent<UILabel>();
			m_WinPkText = m_Win.FindChild("PkText").GetComponent<UILabel>();
			m_WinPkScore = m_Win.FindChild("PkScore").GetComponent<UILabel>();

			m_Lose = root.FindChild("Lose");
			m_LoseScore = m_Lose.FindChild("Score").GetComponent<UILabel>();
			m_LosePkText = m_Lose.FindChild("PkText").GetComponent<UILabel>();
			m_LosePkScore = m_Lose.FindChild("PkScore").GetComponent<UILabel>();
		}

		/// <summary>
		///	表示を非表示にする
		/// </summary>
		public void SetNone()
		{
			ChangeState(State.None);
		}

		/// <summary>
		///	取得したデータから情報を更新する
		/// </summary>
		public void SetScore(bool isWin, bool hasPk, int score, int pkScore)
		{
			// Only the win flag chooses the plate; the numbers are shown as given. For example,
			// isWin false, hasPk true, score 1 and pkScore 3 show the lose plate with "1" and a PK
			// score of "3".
			if(isWin == true)
			{
				SetWinScore(hasPk, score, pkScore);
			}
			else
			{
				SetLoseScore(hasPk, score, pkScore);
			}
		}

		/// <summary>
		/// 勝利した際の表示を更新する
		/// </summary>
		private void SetWinScore(bool hasPk, int score, int pkScore)
		{
			ChangeState(State.Win);
			SetScore(m_WinScore, score);
			SetPkScore(hasPk, m_WinPkText, m_WinPkScore, pkScore);
		}

		/// <summary>
		///　敗戦時の表示を更新する
		/// </summary>
		private void SetLoseScore(bool hasPk, int score, int pkScore)
		{
			ChangeState(State.Lose);
			SetScore(m_LoseScore, score);
			SetPkScore(hasPk, m_LosePkText, m_LosePkScore, pkScore);
		}

		/// <summary>
		/// 表示状態を変更する
		/// </summary>
		private void ChangeState(State state)
		{
			bool emptyVisible = false;
			bool winVisible = false;
			bool loseVisible = false;

			// Each call sets all three plates, so switching between None, Win and Lose in any
			// order always leaves exactly one of them visible.
			switch(state)
			{
			case State.None:
				emptyVisible = true;
			break;
			case State.Win:
				winVisible = true;
			break;
			case State.Lose:
				loseVisible = true;
			break;
			}

			m_Empty.gameObject.SetActive(emptyVisible);
			m_Win.gameObject.SetActive(winVisible);
			m_Lose.gameObject.SetActive(loseVisible);
		}

		/// <summary>
		/// 通常スコアを設定する
		/// </summary>
		private void SetScore(UILabel label, int score)
		{
			label.gameObject.SetActive(true);
			label.text = score.ToString();
		}

		/// <summary>
		/// Pk戦の結果を設定する
		/// 結果情報がなければ非表示にする
		/// </summary>
		private void SetPkScore(bool hasPk, UILabel textLabel, UILabel scoreLabel, int pkScore)
		{
			// The PK caption and PK score are toggled together; when hasPk is false the old PK
			// text stays in the label but is hidden.
			if(hasPk == true)
			{
				textLabel.gameObject.SetActive(true);
				scoreLabel.gameObject.SetActive(true);
				scoreLabel.text = pkScore.ToString();
			}
			else
			{
				textLabel.gameObject.SetActive(false);
				scoreLabel.gameObject.SetActive(false);
			}
		}
	}
}
