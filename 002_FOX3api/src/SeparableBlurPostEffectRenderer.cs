using System;
using UnityEngine;

/// <summary>
/// One direction of a separable blur: the offsets (in pixels) pick horizontal or vertical, and
/// DOF runs it twice.
/// </summary>
[Serializable]
public class SeparableBlurPostEffectRenderer : BasePostEffectRenderer
{
  private static readonly int BLUR_PARAMS_PARAM = Shader.PropertyToID("_BlurParams");
  private static readonly int[] SAMPLE_COUNTS = { 1, 2, 3, 5, 10 };

  SeparableBlurSamples m_blurSamples = SeparableBlurSamples.FIVE;
  Vector2 m_blurOffsets;

  public SeparableBlurPostEffectRenderer() : base()
  {
  }

  public void SetBlurSamples(SeparableBlurSamples blurSamples)
  {
    m_blurSamples = blurSamples;
  }

  public void SetBlurOffsets(Vector2 blurOffsets)
  {
    m_blurOffsets = blurOffsets;
  }

  protected override void SetupRender(PostEffectRenderParams renderParams)
  {
    RenderTexture inputRT = renderParams.MainInputRT;
    int samples = SAMPLE_COUNTS[Mathf.Clamp((int)m_blurSamples, 0, SAMPLE_COUNTS.Length - 1)];
    Material material = GetOrLoadMaterial();

    // Offsets go to the shader in texture coordinates: (x step, y step, sample count, unused).
    material.SetVector(BLUR_PARAMS_PARAM, new Vector4(m_blurOffsets.x / inputRT.width, m_blurOffsets.y / inputRT.height, samples, 0.0f));
  }

  protected override Material GetOrLoadMaterial()
  {
    if (null == m_material)
    {
      m_material = PostEffectMaterialsCache.GetOrCreateMaterialFromShader("Blur/SeparableBlurPostEffect");
    }
    return m_material;
  }
}
