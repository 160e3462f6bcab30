/*
 * Saves, restores and overwrites Unity's global ambient lighting in RenderSettings.
 * PushLightSetting copies the current ambient mode, the three trilight colours and the intensity
 * into static fields, and PopLightSetting writes them back. A caller pushes before switching to
 * SetDefaultLighting or SetSummaryLighting and pops afterwards. Only one saved setting exists, so
 * a second push overwrites the first.
 */
using UnityEngine;

/// <summary>
/// 演出用の環境光の制御用クラス
/// </summary>
public class EnvironmentLighting {
	/// <summary>
	/// These defaults are what PopLightSetting applies if it runs before any push: gray trilight at
	/// intensity 1.
	/// </summary>
	private static UnityEngine.Rendering.AmbientMode ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
	private static Color ambientEquatorColor = Color.gray;
	private static Color ambientGroundColor = Color.gray;
	private static Color ambientSkyColor = Color.gray;
	private static float ambientIntensity = 1f;
	
	public static void PushLightSetting() {
		ambientMode = RenderSettings.ambientMode;
		ambientEquatorColor = RenderSettings.ambientEquatorColor;
		ambientGroundColor = RenderSettings.ambientGroundColor;
		ambientSkyColor = RenderSettings.ambientSkyColor;
		ambientIntensity = RenderSettings.ambientIntensity;
	}
	
	public static void PopLightSetting() {
		RenderSettings.ambientMode = ambientMode;
		RenderSettings.ambientEquatorColor = ambientEquatorColor;
		RenderSettings.ambientGroundColor = ambientGroundColor;
		RenderSettings.ambientIntensity = ambientIntensity;
		RenderSettings.ambientSkyColor = ambientSkyColor;
	}
	
	public static void SetDefaultLighting() {
		RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
		RenderSettings.ambientEquatorColor = new Color32(150,150,150,255);
		RenderSettings.ambientGroundColor = new Color32(100,100,100,255);
		RenderSettings.ambientSkyColor = new Color32(200,200,200,255);
		RenderSettings.ambientIntensity = 1f;
	}

	/// <summary>
	/// Matches SetDefaultLighting in mode, sky colour and intensity, and differs only in the
	/// equator and ground colours.
	/// </summary>
	public static void SetSummaryLighting() {
		RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
		RenderSettings.ambientEquatorColor = new Color32(146, 223, 199,255);
		RenderSettings.ambientGroundColor = new Color32(13, 79, 35,255);
		RenderSettings.ambientSkyColor = new Color32(170,170,170,255);
		RenderSettings.ambientIntensity = 1f;
	}
}
