using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// One row of the substitution pop-up: the player coming on and the player going off, with
	/// the row's own animation (opening, then the change).
	/// </summary>
	public class SubstitutionEffectsPlayersPair : MonoBehaviour
	{
		[SerializeField]
		private Animator m_Animator;
		[SerializeField]
		private UILabel m_InPlayerName;
		[SerializeField]
		private UILabel m_OutPlayerName;

		private string m_StateName;

		public static SubstitutionEffectsPlayersPair Create(GameObject parent, GameObject prefab)
		{
			GameObject go = NGUITools.AddChild(parent, prefab);
			return go.GetComponent<SubstitutionEffectsPlayersPair>();
		}

		/// <summary>
		/// Unity editor hook: wires the fields from the child names "In" and "Out".
		/// </summary>
		private void Reset()
		{
			m_Animator = GetComponent<Animator>();
			Transform inPlayer = transform.FindChild("In");
			Transform outPlayer = transform.FindChild("Out");
			m_InPlayerName = (inPlayer != null) ? inPlayer.GetComponentInChildren<UILabel>() : null;
			m_OutPlayerName = (outPlayer != null) ? outPlayer.GetComponentInChildren<UILabel>() : null;
		}

		public void SetPlayers(MatchDef.TeamSide side, int inPlayerInventoryId, int outPlayerInventoryId)
		{
			SetName(m_InPlayerName, side, inPlayerInventoryId);
			SetName(m_OutPlayerName, side, outPlayerInventoryId);
		}

		private static void SetName(UILabel label, MatchDef.TeamSide side, int inventoryId)
		{
			if (label == null)
			{
				return;
			}
			Player player = MatchDef.GetPlayer(side, inventoryId);
			ConfigPlayer configPlayer = (player != null) ? SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id) : null;
			label.text = (configPlayer != null) ? configPlayer.nameShort : string.Empty;
		}

		/// <summary>
		/// Plays the row's state at game speed from its start.
		/// </summary>
		public void PlayAnimation(string stateName)
		{
			m_StateName = stateName;
			if (m_Animator == null)
			{
				return;
			}
			m_Animator.Rebind();
			m_Animator.speed = SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			m_Animator.Play(stateName, 0, 0f);
		}

		/// <summary>
		/// A row without an animator has nothing to wait for.
		/// </summary>
		public bool IsFinishedAnimation()
		{
			if (m_Animator == null)
			{
				return true;
			}
			AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo(0);
			return 1f <= info.normalizedTime && info.IsName(m_StateName);
		}
	}
}
