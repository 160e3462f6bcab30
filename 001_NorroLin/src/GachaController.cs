/*
 * Holds a serialized reference to the gacha 3D lighting controller and exposes it through a
 * getter. It also copies the gacha ambient-lighting entry from the master database into Unity's
 * global RenderSettings, which affects every scene object.
 */
using UnityEngine;

public class GachaController : MonoBehaviour
{
    [SerializeField]
    private Gacha3DLightingController m_lightingController;

    public Gacha3DLightingController GetLightingController()
    {
        return m_lightingController;
    }

    public void ApplyAmbientLightingEventData()
    {
        MasterDatabase mDB = MasterData.GetDatabase();
        AmbientLightingData lighting = mDB.Gacha3DDataSet.GachaAmbientLightingEventData;
        RenderSettings.ambientEquatorColor = (Color)lighting.AmbientEquatorColor;
        RenderSettings.ambientGroundColor = (Color)lighting.AmbientGroundColor;
        RenderSettings.ambientIntensity = lighting.AmbientIntensity;
        RenderSettings.ambientLight = (Color)lighting.AmbientLight;
        // The stored mode is cast straight to Unity's AmbientMode, so its numeric value must match
        // one of that enum's members.
        RenderSettings.ambientMode = (UnityEngine.Rendering.AmbientMode)lighting.AmbientMode;
        RenderSettings.ambientSkyColor = (Color)lighting.AmbientSkyColor;
    }
}
