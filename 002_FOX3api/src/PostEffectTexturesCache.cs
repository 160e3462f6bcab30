/*
 * Tracks each temporary render texture taken from Unity's pool, keyed by its hash code. CleanUp
 * returns them all in one call, while ReleaseTemporaryRT returns one early.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PostEffectTexturesCache
{
  static Dictionary<int, RenderTexture> m_allocatedRTs = new Dictionary<int, RenderTexture>();

  public static RenderTexture AllocateTemporaryRT(int width, int height, int depthBuffer, RenderTextureFormat format)
  {
    RenderTexture rt = RenderTexture.GetTemporary(width, height, depthBuffer, format);
    // Dictionary.Add throws if a texture with the same hash code is still tracked.
    m_allocatedRTs.Add(rt.GetHashCode(), rt);
    return rt;
  }

  public static void CleanUp()
  {
    foreach (var rt in m_allocatedRTs)
    {
      RenderTexture.ReleaseTemporary(rt.Value);
    }

    m_allocatedRTs.Clear();
  }

  public static void ReleaseTemporaryRT(RenderTexture rt)
  {
    int hashCode = rt.GetHashCode();

    if (!m_allocatedRTs.ContainsKey(hashCode))
    {
      Debug.LogWarning("There is no cache for " + hashCode);
      return;
    }

    m_allocatedRTs.Remove(hashCode);
    RenderTexture.ReleaseTemporary(rt);
  }
}
