/*
 * Before this camera renders, copies the assigned render texture to the screen, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraPreRenderComponent : MonoBehaviour {

    [SerializeField]
    RenderTexture m_rt;

    void OnPreRender()
    {
        if (null == m_rt)
        {
            return;
        }

        Graphics.Blit(m_rt, null);
    }
}
