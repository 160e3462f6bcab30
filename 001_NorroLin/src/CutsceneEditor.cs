using UnityEngine;

/// <summary>
/// Cutscene editor.
/// </summary>
public class CutsceneEditor : MonoBehaviour
{
	/// <summary>
	/// Delay between different sections of the cutscene.
	/// </summary>
	[SerializeField]
	private float m_playDelay;

	/// <summary>
	/// The cut scene root.
	/// </summary>
	[SerializeField]
	private GameObject m_cutSceneRoot = null;
	
	/// <summary>
	/// Indicates if you want the cutscene to loop continuously.
	/// </summary>
	[SerializeField]
	private bool m_autoPlayAllCutscenes;
}
