/*
 * Builds one bracket pair: two user entries stacked in a grid, with the connector line between
 * them. Init creates both entries and the line from the same cell height, so the line's vertical
 * span matches the grid spacing. SetUsers marks which side, if either, is the local player, fills
 * both entries, adds score slots and plays the line animation. SetEmptyUsers fills placeholders
 * instead.
 */
using UnityEngine;
using FOX3api;

namespace PvpLeague
{
	/// <summary>
	/// ペアとなるユーザ間を繋ぐ線
	/// </summary>
	public class WidgetPvpLeagueTournamentPair : MonoBehaviour
	{
		[SerializeField]
		private UIGrid m_UsersGrid;
		[SerializeField]
		private Transform m_LineParent;

		private WidgetPvpLeagueTournamentUser m_User1;
		private WidgetPvpLeagueTournamentUser m_User2;
		private WidgetPvpLeagueTournamentLine m_Line;

		/// <summary>
		/// cellHeight is the distance between the two user rows, used for both the grid spacing and
		/// the line length.
		/// </summary>
		public static WidgetPvpLeagueTournamentPair Create(GameObject parent, GameObject prefab, int cellHeight)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentPair pair = obj.GetComponent<WidgetPvpLeagueTournamentPair>();
			pair.Init(cellHeight);
			return pair;
		}
		
		private void Init(int cellHeight)
		{
			GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/Pair/WidgetPvpLeagueTournamentUser.prefab");
			m_User1 = WidgetPvpLeagueTournamentUser.Create(m_UsersGrid.gameObject, prefab);
			m_User2 = WidgetPvpLeagueTournamentUser.Create(m_UsersGrid.gameObject, prefab);
			m_UsersGrid.cellHeight = cellHeight;
			m_UsersGrid.Reposition();

			GameObject linePrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/Pair/WidgetPvpLeagueTournamentLine.prefab");
			m_Line = WidgetPvpLeagueTournamentLine.Create(m_LineParent.gameObject, linePrefab);
			m_Line.SetPairHeight(cellHeight);
		}

		void Reset()
		{
			Transform root = transform;
			m_UsersGrid = root.FindChild("Users Grid").GetComponent<UIGrid>();
			m_LineParent = root.FindChild("Line");
		}

		public void SetUsers(LightUser user1, LightUser user2, int maxMatchCount, PvpTournamentMatchingData matchings)
		{
			FoxUser foxUser = Torravan.SingletonMono<GameWork>.instance.FoxUser;
			// LightUser ids are turned into strings to compare with the local client id. When
			// neither side matches, both stay Other; when one side matches, the other side becomes
			// Opponent.
			bool isUser1Me = user1.id.ToString() == foxUser.clientId;
			bool isUser2Me = user2.id.ToString() == foxUser.clientId;

			PvpLeagueUserTypes user1Type = PvpLeagueUserTypes.Other;
			PvpLeagueUserTypes user2Type = PvpLeagueUserTypes.Other;
			
			if(isUser1Me == true)
			{
				user1Type = PvpLeagueUserTypes.User;
				user2Type = PvpLeagueUserTypes.Opponent;
			}
			else if(isUser2Me == true)
			{
				user1Type = PvpLeagueUserTypes.Opponent;
				user2Type = PvpLeagueUserTypes.User;
			}

			int divisionId = Torravan.SingletonMono<UserProxy>.instance.GetLocalDivisionId();
			// The local side is built from local account data through the FoxUser overload; the
			// other side uses the LightUser overload with its computed type.
			if(isUser1Me == true)
			{
				m_User1.SetUser(foxUser, divisionId, false);
			}
			else
			{
				m_User1.SetUser(user1Type, user1, divisionId, false);
			}

			if(isUser2Me == true)
			{
				m_User2.SetUser(foxUser, divisionId, false);
			}
			else
			{
				m_User2.SetUser(user2Type, user2, divisionId, false);
			}

			int i = 0;
			// A null score list counts as zero played matches. Recorded scores fill slots from the
			// front and give the two entries mirrored win flags. The second loop pads with empty
			// slots up to maxMatchCount, e.g. two scores with a maximum of three give two results
			// and one dash per side.
			int scoreCount = matchings.scores != null ? matchings.scores.Count : 0;
			for(; i < scoreCount; ++i)
			{
				Score score = matchings.scores[i];
				bool hasPk = PvpLeagueProxy.HasPk(score);
				bool isUser1Win = PvpLeagueProxy.IsUser1Win(score);
				m_User1.AddScore(isUser1Win, hasPk, score.user1Goals, score.user1Pk);
				m_User2.AddScore(!isUser1Win, hasPk, score.user2Goals, score.user2Pk);
			}
			for(; i < maxMatchCount; ++i)
			{
				m_User1.AddEmptyScore();
				m_User2.AddEmptyScore();
			}

			//勝敗はランダムで良いそうです
			m_Line.Animate(0.5f < Random.value);
		}

		/// <summary>
		/// Both sides become unnamed Other placeholders with every slot showing the dash, and no
		/// line animation is played.
		/// </summary>
		public void SetEmptyUsers(int maxMatchCount)
		{
			m_User1.SetEmptyUser(PvpLeagueUserTypes.Other, false);
			m_User2.SetEmptyUser(PvpLeagueUserTypes.Other, false);
			for(int i = 0; i < maxMatchCount; ++i)
			{
				m_User1.AddEmptyScore();
				m_User2.AddEmptyScore();
			}
		}
	}
}
