/*
 * Builds the last stage of the bracket view. SetCompletedWinUser drives the whole display: it adds
 * a phase title set to COMPLETED, a single winner entry in the user grid and a trophy under its
 * own parent. Create only clones the prefab under the given parent and returns its component.
 */
using UnityEngine;
using FOX3api;

namespace PvpLeague
{
	/// <summary>
	/// トーナメント最終フェーズ
	/// 優勝者の表示や、ペアの情報を消滅させてトロフィーを表示させる
	/// </summary>
	public class WidgetPvpLeagueTournamentFinalPhase : MonoBehaviour
	{
		[SerializeField]
		private Transform m_PhaseTitle;
		[SerializeField]
		private Transform m_TrophyParent;
		[SerializeField]
		private UIGrid m_UserGrid;

		/// <summary>
		/// NGUITools.AddChild clones the prefab under parent, so the prefab must carry this
		/// component on its root object.
		/// </summary>
		public static WidgetPvpLeagueTournamentFinalPhase Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentFinalPhase phase = obj.GetComponent<WidgetPvpLeagueTournamentFinalPhase>();
			phase.Init();
			return phase;
		}

		private void Init()
		{
		}

		void Reset()
		{
			Transform root = transform;
			m_PhaseTitle = root.FindChild("PhaseTitle");
			m_TrophyParent = root.FindChild("TrophyParent");
			m_UserGrid = root.FindChild("User Grid").GetComponent<UIGrid>();
		}

		private void SetPhaseTitle(TournamentPhase phase)
		{
			GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/WidgetPvpLeagueTournamentPhaseTitle.prefab");
			WidgetPvpLeagueTournamentPhaseTitle title = WidgetPvpLeagueTournamentPhaseTitle.Create(m_PhaseTitle.gameObject, prefab);
			title.SetPhaseName(phase);
		}

		public void SetCompletedWinUser(SimpleUser user)
		{
			GameObject titlePrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/WidgetPvpLeagueTournamentPhaseTitle.prefab");
			WidgetPvpLeagueTournamentPhaseTitle title = WidgetPvpLeagueTournamentPhaseTitle.Create(m_PhaseTitle.gameObject, titlePrefab);
			title.SetPhaseName(TournamentPhase.COMPLETED);

			GameObject userPrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePvpLeagueTournament/Tournament/Phase/Pair/WidgetPvpLeagueTournamentUser.prefab");
			WidgetPvpLeagueTournamentUser winner = WidgetPvpLeagueTournamentUser.Create(m_UserGrid.gameObject, userPrefab);
		
			// A null winner still gets an entry, shown as an empty Other plate with final-round
			// sizing.
			if(user == null)
			{
				winner.SetEmptyUser(PvpLeagueUserTypes.Other, true);
			}
			else
			{
				FoxUser foxUser = Torravan.SingletonMono<GameWork>.instance.FoxUser;
				int divisionId = Torravan.SingletonMono<UserProxy>.instance.GetLocalDivisionId();
				// The local player is recognised by matching client ids. That branch takes the
				// name and captain from local account and deck data. Any other winner goes through
				// the SimpleUser overload as Other, and both branches pass the local division id.
				bool isMe = foxUser.clientId == user.clientId;
				if(isMe == true)
				{
					winner.SetUser(foxUser, divisionId, true);
				}
				else
				{
					winner.SetUser(PvpLeagueUserTypes.Other, user, divisionId, true);
				}
			}

			SetTrophy();
		}

		/// <summary>
		/// Loads the trophy prefab, adds it under m_TrophyParent and sets its image to the one
		/// named 1.
		/// </summary>
		private void SetTrophy()
		{
			GameObject prefab = Torravan.BundleResource.Load<GameObject>("AnimationData/PvpLeague/LeagueTrophy.prefab");
			GameObject obj = NGUITools.AddChild(m_TrophyParent.gameObject, prefab);
			WidgetPvpLeagueTrophy trophy = obj.GetComponent<WidgetPvpLeagueTrophy>();
			trophy.SetImage(1);
		}
	}
}
