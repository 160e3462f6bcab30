/*
 * Shows one team's starting lineup with its grade icon and name, then reports when the intro
 * animation ends. Create loads the prefab. Show clears earlier entries, shows the home or away
 * header, orders the starters by the deck's starting position list, fills the player slots in that
 * order and restarts the animator state. Update polls the animator and calls the callback once the
 * state reaches its end; Hide destroys the whole object.
 */
using FOX3api;
using System.Collections.Generic;
using Torravan;
using UnityEngine;

namespace NorroLin
{
	public class MatchPlayerList : MonoBehaviour
	{
		private enum Step
		{
			Init,
			Animation,
			Finish,
		}

		/// <summary>
		/// Used both to start the state and to check its name, so it must match the animator state.
		/// </summary>
		private const string MatchPlayerListAnimation = "MatchPlayerList";

		[SerializeField]
		private Animator m_Animator;

		[Header("Home")]
		[SerializeField]
		private Transform m_HomeParent;
		[SerializeField]
		private Transform m_HomeClubGradeParent;
		[SerializeField]
		private UILabel m_HomeTeamName;

		[Header("Away")]
		[SerializeField]
		private Transform m_AwayParent;
		[SerializeField]
		private Transform m_AwayClubGradeParent;
		[SerializeField]
		private UILabel m_AwayTeamName;

		/// <summary>
		/// Show fills these by starter index, so there must be at least as many slots as starting
		/// positions.
		/// </summary>
		[SerializeField]
		private Transform[] m_PlayerParents;

		[SerializeField]
		private GameObject m_StartingLineupPlayerItemPrefab;

		private Step m_Step;
		private System.Action m_CompleteCallback;

		public static MatchPlayerList Create(GameObject parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchPlayerList/MatchPlayerList.prefab");
			GameObject go = NGUITools.AddChild(parent, prefab);
			var matchPlayerList = go.GetComponent<MatchPlayerList>();
			matchPlayerList.Init();
			return matchPlayerList;
		}

		private void Init()
		{
		}

		private void Reset()
		{
		}

		private void Clear()
		{
			m_HomeParent.gameObject.SetActive(false);
			m_AwayParent.gameObject.SetActive(false);

			// Destroying earlier items keeps repeated Show calls from stacking entries.
			foreach (var playerParent in m_PlayerParents)
			{
				GameObjectHelper.DestroyAllChildren(playerParent);
			}
		}

		public void Show(MatchDef.Side side, int divisionId, string teamName, Deck deck, Dictionary<int, MatchPlayerData> players, System.Action callback)
		{
			// Replaced on every Show; only the latest callback fires.
			m_CompleteCallback = callback;

			Clear();
			SetTeam(side, divisionId, teamName);
			var playerList = SortPlayersByPositionId(deck, players);
			for (int i = 0, l = playerList.Count; i < l; ++i)
			{
				int playerInvId = playerList[i].inventoryId;
				int positionId = deck.playersInvIdToPositions[playerInvId];
				AddPlayer(m_PlayerParents[i], side, positionId, playerList[i]);
			}
			PlayAnimation(MatchPlayerListAnimation);
		}

		private List<Player> SortPlayersByPositionId(Deck deck, Dictionary<int, MatchPlayerData> players)
		{
			var playerList = new List<Player>();

			// Position id maps to inventory id, and inventory id maps to match data: with starting
			// ids [3, 1] and position 3 mapped to inventory 42, slot 0 gets players[42].player.
			var planedPlayerPositionIdToInvIds = SingletonMono<DeckProxy>.instance.ConvertPlayerPositionIdToInvIds(deck);
			var playerPostionIdList = SingletonMono<DeckProxy>.instance.GetStartingPlayerPositionIds(deck);
			for (int i = 0, l = playerPostionIdList.Count; i < l; ++i)
			{
				int playerPositionId = playerPostionIdList[i];
				int playerInvId = planedPlayerPositionIdToInvIds[playerPositionId];
				// The dictionary indexer throws KeyNotFoundException if a starter is missing from
				// players.
				playerList.Add(players[playerInvId].player);
			}

			return playerList;
		}

		public void Hide()
		{
			GameObjectHelper.SafeDestroy(gameObject);
		}

		private void SetTeam(MatchDef.Side side, int divisionId, string teamName)
		{
			// Any other side shows neither header.
			switch (side)
			{
			case MatchDef.Side.Home:
				m_HomeParent.gameObject.SetActive(true);
				SetGrade(m_HomeClubGradeParent, divisionId);
				m_HomeTeamName.text = teamName;
				break;
			case MatchDef.Side.Away:
				m_AwayParent.gameObject.SetActive(true);
				SetGrade(m_AwayClubGradeParent, divisionId);
				m_AwayTeamName.text = teamName;
				break;
			}
		}

		private void SetGrade(Transform parent, int divisionId)
		{
			var options = (new WidgetGradeIcon.Options()
			{
				divisionId = divisionId,
				position = Vector3.zero,
				depth = 10,
			});
			WidgetGradeIcon.Create(parent.gameObject, options);
		}

		private void AddPlayer(Transform parent, MatchDef.Side side, int positionId, Player player)
		{
			StartingLineupPlayerItem instance = StartingLineupPlayerItem.Create(parent.gameObject, m_StartingLineupPlayerItemPrefab);
			instance.SetPlayer(side, positionId, player);
		}

		private void PlayAnimation(string stateName)
		{
			m_Step = Step.Animation;
			// Layer 0 at normalized time 0 restarts the state even if it is already playing.
			m_Animator.Play(stateName, 0, 0f);
		}

		private bool IsFinishedAnimation(Animator animator, string stateName)
		{
			var state = animator.GetCurrentAnimatorStateInfo(0);
			// Play takes effect on the next animator update, so the info can still describe the
			// previous state; the name check keeps that state from counting as finished.
			return 1f <= state.normalizedTime && state.IsName(stateName);
		}

		private void Update()
		{
			switch (m_Step)
			{
			case Step.Init:
				break;

			case Step.Animation:
				if (IsFinishedAnimation(m_Animator, MatchPlayerListAnimation))
				{
					// Step leaves Animation before the callback, so it fires only once.
					m_Step = Step.Finish;
					if (m_CompleteCallback != null)
					{
						m_CompleteCallback();
					}
				}
				break;

			case Step.Finish:
				break;
			}
		}
	}
}
