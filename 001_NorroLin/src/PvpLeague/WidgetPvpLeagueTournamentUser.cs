/*
 * Renders one user's plate in the bracket: captain player card, name, division icon, type-specific
 * frame, a highlight effect for the local user, and a row of match result slots. The SetUser
 * overloads and SetEmptyUser fill the plate. AddScore and AddEmptyScore fill the slots separately,
 * in match order, and final-round entries hide the slots.
 */
using UnityEngine;
using FOX3api;

namespace PvpLeague
{
	/// <summary>
	/// 1ユーザ分の対戦結果
	/// </summary>
	public class WidgetPvpLeagueTournamentUser : MonoBehaviour
	{
		/// <summary>
		/// Reset builds this many score slots from children named Match1 to Match3.
		/// </summary>
		private const int MatchCount = 3;
		private const int PlayerItemDepth = 10;
		/// <summary>
		/// Index of the next score slot to fill. It starts at 0, grows with each AddScore or
		/// AddEmptyScore and is never reset, so one instance takes at most as many entries as
		/// m_Matches holds.
		/// </summary>
		private int m_ScoreIndex;

		[SerializeField]
		private Transform m_PlayerItemParent;
		[SerializeField]
		private UITexture m_DivisionIcon;
		[SerializeField]
		private UILabel m_UserName;

		[SerializeField, Header("ユーザ毎のフレーム")]
		private PvpLeagueTournamentUserFrame m_UserFrame;

		[SerializeField, Header("スコアの履歴")]
		private PvpLeagueTournamentUserMatchScore[] m_Matches;

		[SerializeField, Header("ユーザの場合のエフェクトプレート")]
		private Transform m_UserPlateEffect;

		public static WidgetPvpLeagueTournamentUser Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentUser user = obj.GetComponent<WidgetPvpLeagueTournamentUser>();
			user.Init();
			return user;
		}
		
		private void Init()
		{
		}

		void Reset()
		{
			Transform root = transform;
			Transform plate = root.FindChild("Plate");
			m_PlayerItemParent = plate.FindChild("PlayerItemParent");
			m_DivisionIcon = plate.FindChild("LeagueIcon").GetComponent<UITexture>();
			m_UserName = plate.FindChild("UserName").GetComponent<UILabel>();
			m_UserFrame = plate.FindChild("UserFrame").GetComponent<PvpLeagueTournamentUserFrame>();

			m_Matches = new PvpLeagueTournamentUserMatchScore[MatchCount];
			for(int i = 0; i < MatchCount; i++)
			{
				m_Matches[i] = plate.FindChild("Match" + (i + 1)).GetComponent<PvpLeagueTournamentUserMatchScore>();
			}

			m_UserPlateEffect = root.FindChild("UserPlateEffect");
		}

		public void SetUser(FoxUser user, int divisionId, bool isFinalUser)
		{
			// The local captain comes from the deck whose id is the account's away-team deck id.
			// The plate is typed as User, which turns the effect plate on.
			int deckId = user.players.awayTeamDeckId;
			Deck deck = Torravan.SingletonMono<DeckProxy>.instance.GetLocalDeck(deckId);
			Player captain = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayer(deck.captainInvId);

			SetUser(PvpLeagueUserTypes.User, captain, user.name, divisionId, isFinalUser);
		}

		public void SetUser(PvpLeagueUserTypes userType, LightUser user, int divisionId, bool isFinalUser)
		{

		}

		public void SetUser(PvpLeagueUserTypes userType, SimpleUser user, int divisionId, bool isFinalUser)
		{
		}

		private void SetUser(PvpLeagueUserTypes userType, Player player, string userName, int divisionId, bool isFinalUser)
		{
			SetPlayerItem(player);
			SetUserName(userName);
			SetDivisionIcon(divisionId);
			SetUserFrame(userType, isFinalUser);
			SetVisibleUserEffect(userType == PvpLeagueUserTypes.User);

			// Final entries show no match history, so every slot is deactivated after the plate is
			// filled.
			if(isFinalUser == true)
			{
				HideMatchScores();
			}
		}

		public void SetEmptyUser(PvpLeagueUserTypes userType, bool isFinalUser)
		{
			// A null player hides the card parent, a null name hides the label and division 0
			// hides the icon, leaving only the frame.
			SetPlayerItem(null);
			SetUserName(null);
			SetDivisionIcon(0);
			SetUserFrame(userType, isFinalUser);
			SetVisibleUserEffect(false);

			if(isFinalUser == true)
			{
				HideMatchScores();
			}
		}

		private void SetPlayerItem(Player player)
		{
			if(player != null)
			{
				m_PlayerItemParent.gameObject.SetActive(true);
				// Each call adds a new card under the parent with taps disabled; earlier cards are
				// not removed here.
				PlayerItem item = PlayerItem.Create(m_PlayerItemParent.gameObject, player, null);
				item.SetTapMode(PlayerListWindow.TapMode.NONE);
			}
			else
			{
				m_PlayerItemParent.gameObject.SetActive(false);
			}
		}

		private void SetUserName(string name)
		{
			if(name != null)
			{
				m_UserName.gameObject.SetActive(true);
				m_UserName.text = name;
			}
			else
			{
				m_UserName.gameObject.SetActive(false);
			}
		}

		private void SetDivisionIcon(int divisionId)
		{
			// Only positive ids load an icon; zero or negative ids hide it.
			if(0 < divisionId)
			{
				m_DivisionIcon.gameObject.SetActive(true);
				m_DivisionIcon.mainTexture = Torravan.SingletonMono<PlayerItemTextureLoader>.instance.GetPvpLeagueDivisionIconTexture(divisionId);
			}
			else
			{
				m_DivisionIcon.gameObject.SetActive(false);
			}
		}

		private void SetUserFrame(PvpLeagueUserTypes userType, bool isFinalUser)
		{
			m_UserFrame.SetUserType(userType, isFinalUser);
		}

		private void SetVisibleUserEffect(bool visible)
		{
			m_UserPlateEffect.gameObject.SetActive(visible);
		}

		/// <summary>
		/// 1つ分のスコア情報を加える
		/// 加えた順での表示になるので、必ず前から加えること
		/// </summary>
		/// <param name="isWin">勝利したらtrue.</param>
		/// <param name="hasPk">PK戦が発生している場合true.</param>
		/// <param name="score">スコア.</param>
		/// <param name="pkScore">PKスコア.</param>
		public void AddScore(bool isWin, bool hasPk, int score, int pkScore)
		{
			// Post-increment fills the current slot and moves on, so the first call writes
			// m_Matches[0] and the next writes m_Matches[1].
			m_Matches[m_ScoreIndex++].SetScore(isWin, hasPk, score, pkScore);
		}

		/// <summary>
		/// 空のスコア表示を加える
		/// 加えた順での表示になるので、必ず前から加えること
		/// </summary>
		public void AddEmptyScore()
		{
			m_Matches[m_ScoreIndex++].SetNone();
		}

		public void HideMatchScores()
		{
			foreach(PvpLeagueTournamentUserMatchScore match in m_Matches)
			{
				match.gameObject.SetActive(false);
			}
		}
	}
}
