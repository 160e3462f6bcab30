using UnityEngine;

/// <summary>
/// Reward badge over a player icon: a level-up mark and/or the kadai progress mark (New, Learning,
/// Master). It stays hidden until PlayAnimation.
/// </summary>
public class PlayerIconExtensionAnimation : MonoBehaviour
{
	private const string LEVEL_UP = "LevelUp";

	private bool isLevelUp;
	private KadaiProgressType progressType;
	private Animator animator;

	public static PlayerIconExtensionAnimation Create(GameObject go, bool isLevelUp, KadaiProgressType progressType)
	{
		PlayerIconExtensionAnimation anim = Torravan.GameObjectHelper.TryAddComponent<PlayerIconExtensionAnimation>(go);
		anim.Init(isLevelUp, progressType);
		return anim;
	}

	private void Init(bool isLevelUp, KadaiProgressType progressType)
	{
		this.isLevelUp = isLevelUp;
		this.progressType = progressType;
		animator = GetComponent<Animator>();

		SetChildActive(LEVEL_UP, isLevelUp);
		foreach (KadaiProgressType type in System.Enum.GetValues(typeof(KadaiProgressType)))
		{
			if (type != KadaiProgressType.None)
			{
				SetChildActive(type.ToString(), type == progressType);
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the badge and plays its animation from the start.
	/// </summary>
	public void PlayAnimation()
	{
		gameObject.SetActive(true);
		if (animator != null)
		{
			animator.Play(isLevelUp ? LEVEL_UP : progressType.ToString(), 0, 0f);
		}
	}

	private void SetChildActive(string childName, bool active)
	{
		Transform child = transform.FindChild(childName);
		if (child != null)
		{
			child.gameObject.SetActive(active);
		}
	}
}
