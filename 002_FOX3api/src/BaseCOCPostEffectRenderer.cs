/*
 * Picks the first supported format among R8, RHalf, then ARGB32 once at construction. Each COC
 * output is then allocated at the input's size in that format, with no depth buffer.
 */
using UnityEngine;

public abstract class BaseCOCPostEffectRenderer : BasePostEffectRenderer
{
  RenderTextureFormat m_format;

  public BaseCOCPostEffectRenderer() : base()
  {
    if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.R8))
    {
      m_format = RenderTextureFormat.R8;
    }
    else if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RHalf))
    {
      m_format = RenderTextureFormat.RHalf;
    }
    else
    {
      m_format = RenderTextureFormat.ARGB32;
    }
  }

  protected override RenderTexture AllocateOutputRT(RenderTexture inputRT)
  {
    return PostEffectTexturesCache.AllocateTemporaryRT(inputRT.width, inputRT.height, 0, m_format);
  }
}
