/*
 * Looks up a lighting preset by type in the master database and applies its render settings,
 * lightmaps, per-model lightmap data, realtime lights and camera background colour, all inside one
 * profiler sample.
 */
using UnityEngine;


[ExecuteInEditMode]
public class Gacha3DLightingController : BaseLightingController<Gacha3DLightingData>
{
	private const string MODELS_GROUP = "Model";
	private const string LIGHTS_GROUP = "Light"; 

	// Lights need to be hardcoded because they need to bind with camera.
	[SerializeField] private Light[] m_lights;

	public UnityEngine.Light[] GetLights()
	{
		return this.m_lights;
	}

	public void TryApplyLightingData(Gacha3DLightingType lightingType, Camera bgCamera)
	{
		MasterDatabase md = MasterData.GetDatabase();
		// The enum is cast to int as the record id; a missing record makes the call a no-op.
		Gacha3DLightingData l = md.GetGacha3DLightingData((int)lightingType);
		if (null != l)
		{
			this.ApplyLightingData(l, bgCamera);
		}
	}
	
	public override void ApplyLightingData(Gacha3DLightingData ld, Camera bgCamera)
	{
		ProfilerUtility.BeginSample("ApplyLightingData():Apply Lighting");

		LightingUtility.ApplyRenderSettings(ld.RenderSettings);
		LightingUtility.ApplyLightmapSettings(ld.LightmapSettings);

		base.ApplyModelLightmapData(ld.ModelLightmapDataSet);

		// When a preset has no realtime light data, the serialized lights are left untouched.
		if (null != ld.ActiveRealtimeLights)
		{
			BaseLightingController< Gacha3DLightingData >.ApplyRealtimeLightData(ld.ActiveRealtimeLights, this.GetLights());
		}

		// lighting settings doesn't include camera setting, so update it separately.
		if (bgCamera)
		{
			bgCamera.backgroundColor = ld.BackgroundColor;
		}

		ProfilerUtility.EndSample();
	}

	public override int GetNumLightings()
	{
		return 3;
	}
}
