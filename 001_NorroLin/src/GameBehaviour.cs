using UnityEngine;

/// <summary>
/// Base of the game's behaviours: keeps the object's transform at hand, so it is not looked up
/// again on every use.
/// </summary>
public class GameBehaviour : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; GetTransform also works before Awake has run.
	/// </summary>
	protected Transform m_transform;

	protected virtual void Awake()
	{
		m_transform = transform;
	}

	public Transform GetTransform()
	{
		if (m_transform == null)
		{
			m_transform = transform;
		}
		return m_transform;
	}
}
