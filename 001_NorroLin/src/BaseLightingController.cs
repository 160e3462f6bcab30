using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the controllers that light a 3D set (stadium, gacha) from a lighting record of the
/// master data: baked lightmap placement per model and the realtime lights in use.
/// </summary>
public abstract class BaseLightingController<T> : MonoBehaviour
{
	/// <summary>
	/// Child holding the lit models; without it every renderer of the object counts.
	/// </summary>
	private const string MODELS_ROOT = "Model";

	private Renderer[] m_renderers;

	public abstract void ApplyLightingData(T lightingData, Camera bgCamera);

	public abstract int GetNumLightings();

	/// <summary>
	/// Renderers of the lit models, gathered once (inactive ones included).
	/// </summary>
	public Renderer[] GetRenderers()
	{
		if (m_renderers == null)
		{
			Transform root = transform.FindChild(MODELS_ROOT);
			if (root == null)
			{
				root = transform;
			}
			m_renderers = root.GetComponentsInChildren<Renderer>(true);
		}
		return m_renderers;
	}

	/// <summary>
	/// Places each model, found by its object name, on its lightmap. Models not in the set are
	/// left as they are.
	/// </summary>
	protected void ApplyModelLightmapData(Dictionary<string, ModelLightmapData> modelLightmapDataSet)
	{
		if (modelLightmapDataSet == null)
		{
			return;
		}
		Renderer[] renderers = GetRenderers();
		for (int i = 0; i < renderers.Length; i++)
		{
			Renderer renderer = renderers[i];
			ModelLightmapData data;
			if (!modelLightmapDataSet.TryGetValue(renderer.gameObject.name, out data))
			{
				continue;
			}
			renderer.lightmapIndex = data.LightmapIndex;
			UnityVector4 so = data.LightmapScaleOffset;
			renderer.lightmapScaleOffset = new Vector4(so.x, so.y, so.z, so.w);
		}
	}

	/// <summary>
	/// Lights named in the set are switched on at the intensity given; the others are switched
	/// off.
	/// </summary>
	public static void ApplyRealtimeLightData(Dictionary<string, float> activeRealtimeLights, Light[] lights)
	{
		if (lights == null)
		{
			return;
		}
		for (int i = 0; i < lights.Length; i++)
		{
			Light light = lights[i];
			if (light == null)
			{
				continue;
			}
			float intensity;
			if (activeRealtimeLights != null && activeRealtimeLights.TryGetValue(light.name, out intensity))
			{
				light.gameObject.SetActive(true);
				light.intensity = intensity;
			}
			else
			{
				light.gameObject.SetActive(false);
			}
		}
	}
}
