/*
 * Runs a list of effects on a source camera's image. Once an effect exists and the component is
 * active, the source camera and optional background camera render into this component's texture
 * with depth output on. A PrePostEffectController is attached, and this camera is placed one depth
 * step later. In OnPostRender, each effect but the last renders to a texture, the last draws to
 * the screen, and the temporary textures are then released.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class PostEffectController : MonoBehaviour
{
  Camera m_postEffectCamera;
  Camera m_srcCamera;
  Camera m_bgCamera;
  PrePostEffectController m_prePostEffectController;
  RenderTexture m_rt;
  DepthTextureMode m_prevCameraDepthTextureMode;
  List<BasePostEffectRenderer> m_postEffectRenderers = new List<BasePostEffectRenderer>();

  public PostEffectController() : base()
  {
  }

  public void SetSourceCamera(Camera newSrcCamera, Camera newBgCamera)
  {
    // Setting the same pair again does nothing, so the cameras are not released and reattached on
    // every call.
    if (newSrcCamera == m_srcCamera && newBgCamera == m_bgCamera)
    {
      return;
    }

    TryReleaseSourceCamera();

    TrySetupCameras(newSrcCamera, newBgCamera);
  }

  public void ClearPostEffects()
  {
    m_postEffectRenderers.Clear();
    TryReleaseSourceCamera();
  }

  public void AddPostEffect(BasePostEffectRenderer postEffectRenderer)
  {
    m_postEffectRenderers.Add(postEffectRenderer);

    if (IsInitialized())
    {
      return;
    }

    TrySetupCameras(m_srcCamera, m_bgCamera);
  }

  public int GetNumPostEffects()
  {
    return m_postEffectRenderers.Count;
  }

  public BasePostEffectRenderer GetPostEffect(int index)
  {
    return m_postEffectRenderers[index];
  }

  /// <summary>
  /// True only while the source camera renders into this controller's texture; the release path
  /// checks this before undoing anything.
  /// </summary>
  bool IsInitialized()
  {
    return (null != m_srcCamera &&
      null != m_srcCamera.targetTexture &&
      m_srcCamera.targetTexture == m_rt);
  }

  void TrySetupCameras(Camera newSrcCamera, Camera newBgCamera)
  {
    m_bgCamera = newBgCamera;
    m_srcCamera = newSrcCamera;

    // Setup waits until there is an effect to run and this component is active and enabled. The
    // camera fields are still stored so a later call can finish the setup.
    if (m_postEffectRenderers.Count > 0 && base.gameObject.activeSelf && base.enabled)
    {
      if (null == m_srcCamera)
      {
        TryReleaseSourceCamera();
        return;
      }

      m_prePostEffectController = PostEffectUtility.TryAddComponent<PrePostEffectController>(m_srcCamera.gameObject);

      m_prePostEffectController.SetPostEffectController(this);

      // One depth step above the source, so this camera renders after it and OnPostRender sees the
      // finished image.
      m_postEffectCamera.depth = (m_srcCamera.depth + 1);

      RecreateRT();
    }
  }

  void TryReleaseSourceCamera()
  {
    if (!IsInitialized())
    {
      return;
    }

    m_srcCamera.targetTexture = null;
    m_srcCamera.depthTextureMode = m_prevCameraDepthTextureMode;
    m_prevCameraDepthTextureMode = DepthTextureMode.None;
    m_prePostEffectController.SetPostEffectController(null);
    m_prePostEffectController = null;

    SafeSetCameraTargetTexture(m_bgCamera, null);
  }

  public Camera GetSourceCamera()
  {
    return m_srcCamera;
  }

  public Camera GetBackgroundCamera()
  {
    return m_bgCamera;
  }

  void RecreateRT()
  {
    // For example, a 1280x720 texture with the camera now at 1920x1080 is destroyed and remade,
    // while a matching one is reused. Either way, the cameras are pointed at it again.
    if (null == m_rt || ((m_rt.width != m_srcCamera.pixelWidth || m_rt.height != m_srcCamera.pixelHeight) ||
      m_rt.depth != 24))
    {
      PostEffectUtility.SafeDestroyImmediate(m_rt);

      m_rt = new RenderTexture(m_srcCamera.pixelWidth, m_srcCamera.pixelHeight, 24);
      m_rt.name = "PostEffectRT";
      m_rt.useMipMap = false;
      m_rt.Create();

      m_prevCameraDepthTextureMode = SetCameraTexturesAndGetPrevDepthTextureMode(m_srcCamera, m_bgCamera, m_rt);
    }
    else
    {
      m_prevCameraDepthTextureMode = SetCameraTexturesAndGetPrevDepthTextureMode(m_srcCamera, m_bgCamera, m_rt);
    }
  }

  static DepthTextureMode SetCameraTexturesAndGetPrevDepthTextureMode(Camera srcCamera, Camera bgCamera, RenderTexture rt)
  {
    srcCamera.targetTexture = rt;
    DepthTextureMode prevCameraDepthTextureMode = srcCamera.depthTextureMode;
    // Depth texture output is forced on, and the old mode is returned so the release path can
    // restore it.
    srcCamera.depthTextureMode = DepthTextureMode.Depth;

    SafeSetCameraTargetTexture(bgCamera, rt);

    return prevCameraDepthTextureMode;
  }

  void OnEnable()
  {
    m_postEffectCamera = base.GetComponent<Camera>();
    // This camera draws no scene objects and clears nothing, so it shows only what the effects
    // draw in OnPostRender.
    m_postEffectCamera.clearFlags = CameraClearFlags.Nothing;
    m_postEffectCamera.cullingMask = 0;
    m_postEffectCamera.useOcclusionCulling = false;

    TrySetupCameras(m_srcCamera, m_bgCamera);
  }

  void OnDisable()
  {
    TryReleaseSourceCamera();
  }

  void OnDestroy()
  {
    PostEffectTexturesCache.CleanUp();
    PostEffectMaterialsCache.CleanUp();
    PostEffectUtility.SafeDestroyImmediate(m_rt);
  }

  void Update()
  {
    if (!IsInitialized())
    {
      return;
    }
  }

  public void PrePostEffectRender(PostEffectRenderParams parameters)
  {
    int numRenderers = m_postEffectRenderers.Count;

    for (int i = 0; i < numRenderers; ++i)
    {
      m_postEffectRenderers[i].PrePostEffectRender(parameters);
    }
  }

  void OnPostRender()
  {
    int numPostEffects = m_postEffectRenderers.Count;

    if ((numPostEffects <= 0) || (null == m_srcCamera))
    {
      return;
    }

    PostEffectRenderParams renderParams = new PostEffectRenderParams()
    {
      MainInputRT = m_rt,
      CameraNear = m_srcCamera.nearClipPlane,
      CameraFar = m_srcCamera.farClipPlane
    };

    for (int i = 0; i < (numPostEffects - 1); ++i)
    {
      m_postEffectRenderers[i].RenderToTexture(renderParams);
    }

    m_postEffectRenderers[numPostEffects - 1].RenderToScreen(renderParams);

    // Returns every texture taken through PostEffectTexturesCache this frame, including ones that
    // effects keep in fields.
    PostEffectTexturesCache.CleanUp();
  }

  static void SafeSetCameraTargetTexture(Camera cam, RenderTexture tex)
  {
    if (null == cam)
    {
      return;
    }

    cam.targetTexture = tex;
  }
}
