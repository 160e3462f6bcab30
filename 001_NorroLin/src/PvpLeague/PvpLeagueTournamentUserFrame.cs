/*
 * Shows one of three frame sprites for a tournament user entry, chosen by user type. For a
 * final-round entry it also widens that sprite to a serialized width. Reset binds the fields by
 * child name, so the prefab needs OwnUser, Opponent and Other children.
 */
using UnityEngine;

namespace PvpLeague
{
	/// <summary>
	/// 各ユーザ毎に異なる外枠
	/// </summary>
	public class PvpLeagueTournamentUserFrame : MonoBehaviour
	{
		[SerializeField]
		private int FinalUserWidth;
		[SerializeField]
		private UISprite m_OwnUserFrame;
		[SerializeField]
		private UISprite m_OpponentFrame;
		[SerializeField]
		private UISprite m_OtherFrame;

		/// <summary>
		/// Unity calls Reset in the editor when the component is added or reset; the final-round
		/// width starts at 510 and can be changed in the inspector.
		/// </summary>
		void Reset()
		{
			Transform root = transform;
			FinalUserWidth = 510;
			m_OwnUserFrame = root.FindChild("OwnUser").GetComponent<UISprite>();
			m_OpponentFrame = root.FindChild("Opponent").GetComponent<UISprite>();
			m_OtherFrame = root.FindChild("Other").GetComponent<UISprite>();
		}

		/// <summary>
		/// ユーザの種類を設定する
		/// </summary>
		/// <param name="userType">ユーザの種類.</param>
		/// <param name="isFinalUser">決勝戦のユーザならtrue.</param>
		public void SetUserType(PvpLeagueUserTypes userType, bool isFinalUser)
		{
			bool ownUserVisible = false;
			bool opponentVisible = false;
			bool otherVisible = false;
			switch(userType)
			{
			case PvpLeagueUserTypes.User:
				ownUserVisible = true;
				if(isFinalUser == true)
				{
					m_OwnUserFrame.width = FinalUserWidth;
				}
			break;
			case PvpLeagueUserTypes.Opponent:
				opponentVisible = true;
				if(isFinalUser == true)
				{
					m_OpponentFrame.width = FinalUserWidth;
				}
			break;
			case PvpLeagueUserTypes.Other:
				otherVisible = true;
				if(isFinalUser == true)
				{
					m_OtherFrame.width = FinalUserWidth;
				}
			break;
			}

			// A type not matched by the switch leaves all three flags false and hides every frame.
			// The width is only ever raised, and a non-final call leaves the previous width in
			// place.
			m_OwnUserFrame.gameObject.SetActive(ownUserVisible);
			m_OpponentFrame.gameObject.SetActive(opponentVisible);
			m_OtherFrame.gameObject.SetActive(otherVisible);
		}
	}
}
