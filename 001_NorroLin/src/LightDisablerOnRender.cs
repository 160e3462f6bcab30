using UnityEngine;

/// <summary>
/// Pre-camera shader technnique to avoid directional light being applied to outline.
/// </summary>
public class LightDisablerOnRender : MonoBehaviour
{
	private Light m_light;

	public void SetLight(Light light)
	{
		this.m_light = light;
	}

	/// <summary>
	/// The light is turned off before culling and rendering for this camera and turned back on
	/// afterwards, so other cameras still receive it.
	/// </summary>
	void OnPreCull() 
	{
		EnableLights(false);
	}
 
	void OnPreRender() 
	{
		EnableLights(false);
	}
 
	void OnPostRender() 
	{
		EnableLights(true);
	}

	private void EnableLights(bool value)
	{
		if (null == this.m_light)
			return;

		this.m_light.enabled = value;
	}
}
