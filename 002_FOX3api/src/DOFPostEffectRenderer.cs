/*
 * Combines a blurred, downsampled copy of the frame with a COC texture in one final pass.
 * PrePostEffectRender must run first in each frame. It takes the COC and downsampled textures from
 * the additional input slots, or makes them itself and publishes them in the matching output
 * slots. It then blurs horizontally and vertically. SetupRender later binds those textures, so a
 * render without that frame's preparation binds textures the cache may already have released.
 */
using System;
using UnityEngine;

[Serializable]
public class DOFPostEffectRenderer : BasePostEffectRenderer
{
  const int DOWNSAMPLED_INPUT = 0;
  const int COC_INPUT = 1;
  const int DOWNSAMPLED_OUTPUT = 0;
  const int COC_OUTPUT = 1;
  const float DEFAULT_DOWNSAMPLE_RATIO = 0.25f;

  static readonly int BLURRED_TEX_PARAM = Shader.PropertyToID("_BlurredTex");
  static readonly int COC_TEX_PARAM = Shader.PropertyToID("_COCTex");

  float m_downSampleRatio = DEFAULT_DOWNSAMPLE_RATIO;
  float m_dofBlurNormalizedSize;
  SeparableBlurSamples m_blurSamples;

  SeparableBlurPostEffectRenderer m_separableBlurRenderer;
  BaseCOCPostEffectRenderer m_cocPostEffectRenderer;

  RenderTexture m_cocTex;
  RenderTexture m_blurredTex;

  public DOFPostEffectRenderer(BaseCOCPostEffectRenderer cocPostEffectRenderer, SeparableBlurPostEffectRenderer separableBlurPostEffect) :
      base()
  {
    m_cocPostEffectRenderer = cocPostEffectRenderer;
    m_separableBlurRenderer = separableBlurPostEffect;
  }

  public void SetDOFParams(DOFPostEffectParams parameters)
  {
    m_dofBlurNormalizedSize = parameters.DOFBlurNormalizedSize;
    m_downSampleRatio = parameters.DownSampleRatio;
    m_blurSamples = parameters.BlurSamples;
  }

  public override void PrePostEffectRender(PostEffectRenderParams renderParams)
  {
    m_cocTex = GetAdditionalInputRT(COC_INPUT);

    if (null == m_cocTex)
    {
      m_cocTex = m_cocPostEffectRenderer.RenderToTexture(renderParams);

      SetAdditionalOutputRT(COC_OUTPUT, m_cocTex);
    }

    RenderTexture srcRT = renderParams.MainInputRT;
    RenderTexture downSampledRT = GetAdditionalInputRT(DOWNSAMPLED_INPUT);

    if (null == downSampledRT)
    {
      downSampledRT = PostEffectUtility.DownSample(srcRT, m_downSampleRatio);

      SetAdditionalOutputRT(DOWNSAMPLED_OUTPUT, downSampledRT);
    }

    // Blur size in pixels is measured against the full-resolution width. For example, the default
    // 1/720 on a 1920-wide input gives about 2.67.
    float pixelBlurSize = m_dofBlurNormalizedSize * renderParams.MainInputRT.width;
    m_blurredTex = downSampledRT;

    // At 0.1 pixel or less, the unblurred downsampled texture is used directly.
    if (pixelBlurSize > 0.1f)
    {
      renderParams.MainInputRT = downSampledRT;
      m_separableBlurRenderer.SetBlurSamples(m_blurSamples);
      m_separableBlurRenderer.SetBlurOffsets(new Vector2(pixelBlurSize, 0.0f));

      RenderTexture intermediateLayer = m_separableBlurRenderer.RenderToTexture(renderParams);

      renderParams.MainInputRT = intermediateLayer;

      m_separableBlurRenderer.SetBlurOffsets(new Vector2(0.0f, pixelBlurSize));

      m_blurredTex = m_separableBlurRenderer.RenderToTexture(renderParams);

      // The horizontal pass result is released as soon as the vertical pass has read it. The final
      // blurred texture is left to the cache cleanup.
      PostEffectTexturesCache.ReleaseTemporaryRT(intermediateLayer);
    }
  }

  protected override void SetupRender(PostEffectRenderParams renderParams)
  {
    Material material = GetOrLoadMaterial();
    material.SetTexture(BLURRED_TEX_PARAM, m_blurredTex);
    material.SetTexture(COC_TEX_PARAM, m_cocTex);
  }

  protected override Material GetOrLoadMaterial()
  {
    if (null == m_material)
    {
      m_material = PostEffectMaterialsCache.GetOrCreateMaterialFromShader("DOF/DOFPostEffect");
    }
    return m_material;
  }
}
