using UnityEngine;

/// <summary>
/// What one post effect pass reads: the image to process and the source camera's clip planes.
/// A class, so a change an effect makes (DOF swaps MainInputRT) is seen by the effects after it.
/// </summary>
public class PostEffectRenderParams
{
  public RenderTexture MainInputRT;
  public float CameraNear;
  public float CameraFar;
}
