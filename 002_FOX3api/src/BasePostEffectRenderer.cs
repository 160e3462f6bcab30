/*
 * Base for full-screen effects. A subclass binds its shader inputs in SetupRender and supplies its
 * material, then the shared RenderToScreen and RenderToTexture draw a quad with MainInputRT as the
 * source. RenderToTexture returns a temporary texture tracked by PostEffectTexturesCache, so it
 * lives until that cache is cleaned up or the texture is released early. Two index-addressed lists
 * let effects accept inputs made elsewhere and publish their intermediate results.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BasePostEffectRenderer
{
  protected List<RenderTexture> m_additionalInputRTs;
  protected List<RenderTexture> m_additionalOutputRTs;
  protected Material m_material;

  protected BasePostEffectRenderer()
  {
  }

  public virtual void PrePostEffectRender(PostEffectRenderParams renderParams)
  {
  }

  protected abstract void SetupRender(PostEffectRenderParams renderParams);

  protected abstract Material GetOrLoadMaterial();

  public void RenderToScreen(PostEffectRenderParams renderParams)
  {
    SetupRender(renderParams);

    PostEffectUtility.DrawGLQuadToScreen(GetOrLoadMaterial(), renderParams.MainInputRT);
  }

  public RenderTexture RenderToTexture(PostEffectRenderParams renderParams)
  {
    SetupRender(renderParams);

    RenderTexture outputRT = AllocateOutputRT(renderParams.MainInputRT);

    PostEffectUtility.DrawGLQuadToRT(GetOrLoadMaterial(), renderParams.MainInputRT, outputRT);

    return outputRT;
  }

  protected virtual RenderTexture AllocateOutputRT(RenderTexture inputRT)
  {
    return PostEffectTexturesCache.AllocateTemporaryRT(inputRT.width, inputRT.height, 0, inputRT.format);
  }

  protected RenderTexture GetAdditionalInputRT(int index)
  {
    return GetRT(m_additionalInputRTs, index);
  }

  protected RenderTexture GetAdditionalOutputRT(int index)
  {
    return GetRT(m_additionalOutputRTs, index);
  }


  public void SetAdditionalInputRT(int index, RenderTexture rt)
  {
    TryAllocateRT(ref m_additionalInputRTs, (index + 1));
    m_additionalInputRTs[index] = rt;
  }

  protected void SetAdditionalOutputRT(int index, RenderTexture rt)
  {
    TryAllocateRT(ref m_additionalOutputRTs, (index + 1));
    m_additionalOutputRTs[index] = rt;
  }

  /// <summary>
  /// Returns null for a list that was never created or an index past its end, so an unset slot
  /// reads as missing.
  /// </summary>
  private static RenderTexture GetRT(List<RenderTexture> renderTextureList, int index)
  {
    if (null == renderTextureList || index >= renderTextureList.Count)
    {
      return null;
    }

    return renderTextureList[index];
  }

  /// <summary>
  /// Creates the list on first use. The capacity argument adds no entries, so the indexed write in
  /// the setters depends on SetMinSizeWithDefault reaching minSize.
  /// </summary>
  private static void TryAllocateRT(ref List<RenderTexture> renderTextureList, int minSize)
  {
    if (null == renderTextureList)
    {
      renderTextureList = new List<RenderTexture>(minSize);
    }

    renderTextureList.SetMinSizeWithDefault(minSize);
  }
}
