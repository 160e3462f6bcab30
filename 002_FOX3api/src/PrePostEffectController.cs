using UnityEngine;

/// <summary>
/// Sits on the source camera. Once that camera has drawn into its target texture, it lets the
/// post effects prepare their inputs (focus map, blurred copy) before PostEffectController draws.
/// </summary>
public class PrePostEffectController : MonoBehaviour
{
  PostEffectController m_postEffectController;
  Camera m_camera;

  public void SetPostEffectController(PostEffectController postEffectController)
  {
    m_postEffectController = postEffectController;
  }

  void OnPostRender()
  {
    if (null == m_postEffectController)
    {
      return;
    }

    if (null == m_camera)
    {
      m_camera = base.GetComponent<Camera>();
    }

    PostEffectRenderParams renderParams = new PostEffectRenderParams()
    {
      MainInputRT = m_camera.targetTexture,
      CameraNear = m_camera.nearClipPlane,
      CameraFar = m_camera.farClipPlane
    };

    m_postEffectController.PrePostEffectRender(renderParams);
  }
}
