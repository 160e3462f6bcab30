/*
 * Shaders indexed by a blend mode's integer value in PSLayer.GetShader, so order matters.
 */
namespace Torravan.PhotoshopConverter
{
  using UnityEngine;

  public static class PSBlendMode
  {
    public static Shader[] shaders = new Shader[]
    {
      Shader.Find("Unlit/Transparent Colored"),
      Shader.Find("Particles/Additive"),
      Shader.Find("Particles/Multiply")
    };
  }
}
