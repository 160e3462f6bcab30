/*
 * Copies lighting values from master data into Unity's global RenderSettings and LightmapSettings.
 * The skybox material and lightmap textures are named by path and loaded through the delegates
 * that Init stores, so Init has to run first. Without those loaders, the skybox is cleared and
 * every lightmap entry is left without textures.
 */
using System;
using UnityEngine;

/// <summary>
/// Applies lighting data of the master database (render settings, lightmaps) to the engine.
/// Textures and materials named by path are loaded through the loaders given to Init.
/// </summary>
public static class LightingUtility
{
	private static Func<string, Texture2D> loadTexture;
	private static Func<string, Material> loadMaterial;

	public static void Init(Func<string, Texture2D> textureLoader, Func<string, Material> materialLoader)
	{
		loadTexture = textureLoader;
		loadMaterial = materialLoader;
	}

	public static void ApplyRenderSettings(UnityRenderSettings settings)
	{
		if (settings == null)
		{
			return;
		}
		// The stored mode numbers are cast straight to Unity's enums, so they are read by Unity's
		// own numbering.
		RenderSettings.ambientMode = (UnityEngine.Rendering.AmbientMode)settings.AmbientMode;
		RenderSettings.ambientEquatorColor = settings.AmbientEquatorColor;
		RenderSettings.ambientGroundColor = settings.AmbientGroundColor;
		RenderSettings.ambientSkyColor = settings.AmbientSkyColor;
		RenderSettings.ambientLight = settings.AmbientLight;
		RenderSettings.ambientIntensity = settings.AmbientIntensity;
		RenderSettings.defaultReflectionMode = (UnityEngine.Rendering.DefaultReflectionMode)settings.DefaultReflectionMode;
		RenderSettings.defaultReflectionResolution = settings.DefaultReflectionResolution;
		RenderSettings.reflectionBounces = settings.ReflectionBounces;
		RenderSettings.reflectionIntensity = settings.ReflectionIntensity;
		RenderSettings.flareFadeSpeed = settings.FlareFadeSpeed;
		RenderSettings.flareStrength = settings.FlareStrength;
		RenderSettings.haloStrength = settings.HaloStrength;
		RenderSettings.fog = settings.Fog;
		RenderSettings.fogColor = settings.FogColor;
		RenderSettings.fogMode = (FogMode)settings.FogMode;
		RenderSettings.fogDensity = settings.FogDensity;
		RenderSettings.fogStartDistance = settings.FogStartDistance;
		RenderSettings.fogEndDistance = settings.FogEndDistance;

		// With no path or no loader the skybox stays null, and null is still assigned, which
		// clears any skybox set before.
		Material skybox = null;
		if (!string.IsNullOrEmpty(settings.SkyboxPath) && loadMaterial != null)
		{
			skybox = loadMaterial(settings.SkyboxPath);
		}
		RenderSettings.skybox = skybox;
		if (skybox != null)
		{
			// Exposure is applied only when a material was loaded.
			skybox.SetFloat("_Exposure", settings.SkyboxExposure);
		}
	}

	public static void ApplyLightmapSettings(UnityLightmapSettings settings)
	{
		if (settings == null)
		{
			return;
		}
		LightmapSettings.lightmapsMode = (LightmapsMode)settings.LightmapsMode;
		// A null path list yields an empty array, which replaces the current lightmaps with none.
		int count = (settings.LightmapPathList != null) ? settings.LightmapPathList.Count : 0;
		var lightmaps = new LightmapData[count];
		for (int i = 0; i < count; i++)
		{
			LightmapPathData path = settings.LightmapPathList[i];
			var data = new LightmapData();
			// An entry with a null path or no loader still gets an empty LightmapData, so array
			// slot i always matches list entry i.
			if (path != null && loadTexture != null)
			{
				// The far and near textures load independently, and an empty path leaves that slot
				// unset.
				if (!string.IsNullOrEmpty(path.FarPath)) data.lightmapFar = loadTexture(path.FarPath);
				if (!string.IsNullOrEmpty(path.NearPath)) data.lightmapNear = loadTexture(path.NearPath);
			}
			lightmaps[i] = data;
		}
		LightmapSettings.lightmaps = lightmaps;
	}
}
