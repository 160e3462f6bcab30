/*
 * Holds DOF blur settings with inspector ranges. Instance defaults to a blur of 1/720 of the image
 * width, a downsample ratio of 0.25 and SeparableBlurSamples.ONE.
 */
using System;
using UnityEngine;

[Serializable]
public struct DOFPostEffectParams
{
  public const float MAX_DOF_BLUR_NORMALIZED_SIZE = 0.03f;
  public const float MAX_DOWN_SAMPLE_RATIO = 0.5f;

  [Range(0, MAX_DOF_BLUR_NORMALIZED_SIZE)]
  public float DOFBlurNormalizedSize;
  [Range(0.1f, MAX_DOWN_SAMPLE_RATIO)]
  public float DownSampleRatio;
  public SeparableBlurSamples BlurSamples;

  public static DOFPostEffectParams Instance()
  {
    DOFPostEffectParams params2;
    params2 = new DOFPostEffectParams();
    params2.DOFBlurNormalizedSize = 1.0f / 720.0f;
    params2.DownSampleRatio = 0.25f;
    params2.BlurSamples = SeparableBlurSamples.ONE;
    return params2;
  }
}
