/*
 * Applies stadium lighting presets from master data, keyed by this object's name and a lighting
 * type. The full path sets render and lightmap settings, model lightmaps, a batched crowd material
 * with swapped meshes, realtime lights and the background color. The intensity path only scales
 * material colors, listed realtime lights, skybox exposure and background color by one blended
 * factor. OnEnable must run before either path, since it sets the shader property ids and the mesh
 * cache. With ExecuteInEditMode, this also happens in the editor.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

[ExecuteInEditMode]
public class StadiumLightingController : BaseLightingController<StadiumLightingData>
{
    const string MODELS_GROUP = "Model";
    const string LIGHTS_GROUP = "Light";

    [SerializeField]
    private Light[] m_lights;
    [SerializeField]
    private Transform m_crowdRoot;
    [SerializeField]
    private Material m_batchCrowdMaterial;

    /// <summary>
    /// Static, so shared by all instances and set again on each OnEnable.
    /// </summary>
    private static int m_colorID;
    private static int m_exposureID;
    /// <summary>
    /// Recreated on every enable, which empties the mesh cache.
    /// </summary>
    private Dictionary<string, Mesh> m_crowdMeshSubstitutes;

    public Light[] GetLights()
    {
        return m_lights;
    }

    public Transform GetCrowdRoot()
    {
        return m_crowdRoot;
    }

    void OnEnable()
    {
        m_colorID = Shader.PropertyToID("_Color");
        m_exposureID = Shader.PropertyToID("_Exposure");
        m_crowdMeshSubstitutes = new Dictionary<string, Mesh>();
    }

    public void TryApplyLightingData(StadiumLightingType lightingType, Camera bgCamera)
    {
        // スタジアムライティングデータを取得
        var db = MasterData.GetDatabase();
        var data = db.GetStadiumLightingData(gameObject.name, (int)lightingType);
        // When no row matches this name and type, nothing is changed.
        if (data != null) {
            ApplyLightingData(data, bgCamera);
        }
    }

	public override void ApplyLightingData(StadiumLightingData ld, Camera bgCamera)
	{
        ProfilerUtility.BeginSample("StadiumLightingController::ApplyLightingData()");

        // RenderSettingsの反映
        LightingUtility.ApplyRenderSettings(ld.RenderSettings);

        // Lightmapの設定
        if (ld.LightmapSettings != null)
        {
            LightingUtility.ApplyLightmapSettings(ld.LightmapSettings);
        }

        // model lightmap dataの設定
		ApplyModelLightmapData(ld.ModelLightmapDataSet);

		// 観客フィールドのマテリアルを変更
		DebugUtils.Assert(null != m_batchCrowdMaterial);
		var shader = m_batchCrowdMaterial.shader;
		// When the shader is unsupported, the crowd keeps its current materials, meshes and
		// positions.
		if (shader.isSupported)
		{
			DebugUtils.LogInfo("Crowd Batch Shader supported !");
			ApplyCrowdBatchMaterial(ld.CrowdLightmapDataTexPath);
		}

        // リアルタイムライトを設定
        ApplyRealtimeLights(ld);

        // 背景色を変更
        if (bgCamera)
        {
            bgCamera.backgroundColor = ld.BackgroundColor;
        }

        ProfilerUtility.EndSample();
    }

    public void TryApplyLightingIntensity(StadiumLightingType lightingType, float fxLerp, Camera bgCamera)
    {
        // スタジアムライティングデータを取得
        var db = MasterData.GetDatabase();
        var data = db.GetStadiumLightingData(gameObject.name, (int)lightingType);
        if (data == null) {
            return;
        }
        ApplyLightingIntensity(data, fxLerp, bgCamera);
    }

    // intensityのみを適応させる
	public void ApplyLightingIntensity(StadiumLightingData ld, float fxLerp, Camera bgCamera)
	{
        ProfilerUtility.BeginSample("ApplyLightingIntensity()");

		// Mathf.Lerp clamps fxLerp to 0..1. With FXLightIntensity 0.4, an fxLerp of 0 gives 1.0, 1
		// gives 0.4 and 0.5 gives 0.7.
		float intensity = Mathf.Lerp(1.0f, ld.FXLightIntensity, fxLerp);

		// Materialの_Colorを設定
		Renderer[] rederers = GetRenderers();
		if (rederers != null)
		{
			for (int i = 0, imax = rederers.Length; i < imax; i++)
			{
				var renderer = rederers[i];
				if (!renderer.gameObject.activeSelf) {
                    continue;
                }

                Color color = new Color(intensity, intensity, intensity, 1.0f);
                // Setting the color on the shared material changes every renderer using that
                // material, not only this one.
                Material mat = renderer.sharedMaterial;
                if (null == mat) {
					DebugUtils.LogWarning("Material is null for " + renderer.name);
					continue;
				}
				mat.SetColor(m_colorID, color);
			}
		}

		// Light set :: bake対象ではないライトを設定
		if (m_lights != null)
		{
			for (int i = 0, imax = m_lights.Length; i < imax; i++)
			{
				var light = m_lights[i];
				if (!light.gameObject.activeSelf) {
                    continue;
                }

                // Lights missing from the dictionary keep their intensity. Listed lights get the
                // factor times their stored value, so 0.7 and 2.0 give 1.4.
                if (ld.ActiveRealtimeLights == null || !ld.ActiveRealtimeLights.ContainsKey(light.name))
                {
                    continue;
                }

				light.intensity = intensity * ld.ActiveRealtimeLights[light.name];
			}
		}

        // 環境光（スカイボックス）を設定する
        if (null != RenderSettings.skybox)
        {
            RenderSettings.skybox.SetFloat(m_exposureID, intensity * ld.RenderSettings.SkyboxExposure);
        }

        // 背景色を設定する
        if (bgCamera)
        {
            Color c = ld.BackgroundColor;
            // Multiplying a Color by a float scales alpha as well as red, green and blue.
            bgCamera.backgroundColor = intensity * c;
        }

        ProfilerUtility.EndSample();
    }

    private void ApplyCrowdBatchMaterial(string crowdLightmapDataTexPath)
	{
        string nameStatium = gameObject.name;

		Texture2D lightmapDataTexture = BundleResource.Load<Texture2D>(crowdLightmapDataTexPath);
        // The transform texture path is built from this object's name, one texture per stadium.
        Texture2D crowdTransformTex = BundleResource.Load<Texture2D>("Init/MatchBundles/Stadiums/Textures/crowd_transform_tex/" + nameStatium + ".png");

		DebugUtils.Assert(null != lightmapDataTexture);
		DebugUtils.Assert(null != crowdTransformTex);

		// テクスチャ参照を渡す
		m_batchCrowdMaterial.SetTexture("_CrowdTransformTex", crowdTransformTex);
		m_batchCrowdMaterial.SetTexture("_CrowdLightmapDataTex", lightmapDataTexture);

        DebugUtils.Assert(LightmapSettings.lightmaps.Length > 0);
        // Only the first lightmap's far texture is passed to the crowd material.
        var data = LightmapSettings.lightmaps[0];
        m_batchCrowdMaterial.SetTexture("_LightmapFar0", data.lightmapFar);

        // 観客を呼吸させる(y座標を別のやり方で･･･)
        int children = m_crowdRoot.childCount;

        DebugUtils.Assert(children <= 1024);

        for (int i = 0; i < children; i++)
		{
			var item = m_crowdRoot.GetChild(i);
			Vector3 pos = item.position;
			Vector3 scale = item.localScale;

			// Each child's world y is replaced by its index, so child 5 gets y 5; x and z are
			// kept.
			item.position = new Vector3(pos.x, i, pos.z);
			DebugUtils.Assert(Mathf.Approximately(scale.y, 1.0f));
			DebugUtils.Assert(Mathf.Approximately(scale.z, 1.0f));

			var renderer = item.GetComponent<Renderer>();
			renderer.sharedMaterial = m_batchCrowdMaterial;
            // A lightmap index of -1 leaves the renderer with no Unity-assigned lightmap; the
            // crowd's lightmap reaches it through _LightmapFar0, set above.
            renderer.lightmapScaleOffset = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);
            renderer.lightmapIndex = -1;

			// メッシュの差し替え
			var mfilters = item.GetComponentsInChildren<MeshFilter>(true);
			// Passing true includes meshes on inactive children.
			for (int j = 0, max = mfilters.Length; j < max; j++)
			{
				var mfilter = mfilters[j];
				string name = mfilter.sharedMesh.name;
				mfilter.sharedMesh = GetOrLoadCrowdMeshSubstitute(name);
			}
		}
	}

	private void ApplyRealtimeLights(StadiumLightingData lightingData)
	{
		if (lightingData.ActiveRealtimeLights != null)
		{
			var activeRealtimeLights = lightingData.ActiveRealtimeLights;
			var lights = GetLights();
			if (lights != null)
			{
				ApplyRealtimeLightData(activeRealtimeLights, lights);
			}
		}
	}

	private Mesh GetOrLoadCrowdMeshSubstitute(string name)
	{
		// Each mesh name is loaded once per enable, and every crowd child that used that name
		// shares the same substitute.
		if (!m_crowdMeshSubstitutes.ContainsKey(name))
		{
			// The substitute is the "_h0" model with the same base name under the common
			// spectators folder.
			var go = BundleResource.Load<GameObject>("Init/MatchBundles/Stadiums/Models/Common_Model/spectators/" + name + "_h0.fbx");
			DebugUtils.Assert(null != go);
			var mfilter = go.GetComponent<MeshFilter>();

			// MasterData.xlsxからの情報でのみユニークにしたかったので、nameをkeyに
			m_crowdMeshSubstitutes.Add(name, mfilter.sharedMesh);
		}
		return m_crowdMeshSubstitutes[name];
	}

    public override int GetNumLightings()
    {
        return 6;
    }
}
