using UnityEngine;

/// <summary>
/// Drawing and housekeeping helpers shared by the post effect renderers.
/// </summary>
public static class PostEffectUtility
{
  /// <summary>
  /// Draws a full screen quad with the material, reading src, onto the screen.
  /// </summary>
  public static void DrawGLQuadToScreen(Material material, RenderTexture src)
  {
    Graphics.Blit(src, (RenderTexture)null, material);
  }

  /// <summary>
  /// Draws a full screen quad with the material, reading src, into dst.
  /// </summary>
  public static void DrawGLQuadToRT(Material material, RenderTexture src, RenderTexture dst)
  {
    Graphics.Blit(src, dst, material);
  }

  /// <summary>
  /// Copies src into a smaller temporary texture (ratio of each side, at least 1 pixel); the cache
  /// releases it.
  /// </summary>
  public static RenderTexture DownSample(RenderTexture src, float ratio)
  {
    int width = Mathf.Max(1, (int)(src.width * ratio));
    int height = Mathf.Max(1, (int)(src.height * ratio));
    RenderTexture dst = PostEffectTexturesCache.AllocateTemporaryRT(width, height, 0, src.format);

    Graphics.Blit(src, dst);

    return dst;
  }

  /// <summary>
  /// The camera's near and far planes as (x, y), which the focus shaders use to make depth linear.
  /// </summary>
  public static Vector2 CalculateZNearFar(PostEffectRenderParams renderParams)
  {
    return new Vector2(renderParams.CameraNear, renderParams.CameraFar);
  }

  public static void SafeDestroyImmediate(Object obj)
  {
    Torravan.GameObjectHelper.SafeDestroyImmediate(obj);
  }

  /// <summary>
  /// Returns the component of type T on the object, adding one when it has none.
  /// </summary>
  public static T TryAddComponent<T>(GameObject gameObject) where T : Component
  {
    return Torravan.GameObjectHelper.TryAddComponent<T>(gameObject);
  }
}
