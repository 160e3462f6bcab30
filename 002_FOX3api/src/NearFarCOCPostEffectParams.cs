/*
 * Near and far focal distances for the near/far COC effect, each limited to 0–300 in the
 * inspector, with defaults of 10 and 100.
 */
using System;
using UnityEngine;

[Serializable]
public struct NearFarCOCPostEffectParams
{
  public const float MIN_FOCAL_DIST = 0.0f;
  public const float MAX_FOCAL_DIST = 300;

  [Range(MIN_FOCAL_DIST, MAX_FOCAL_DIST)]
  public float NearFocalDist;
  [Range(MIN_FOCAL_DIST, MAX_FOCAL_DIST)]
  public float FarFocalDist;

  public static NearFarCOCPostEffectParams Instance()
  {
    return new NearFarCOCPostEffectParams()
    {
      NearFocalDist = 10,
      FarFocalDist = 100
    };
  }
}
