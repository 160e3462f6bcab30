/*
 * Holds COC lens settings with inspector slider ranges. Instance defaults to focal distance 10,
 * focal length 1 and f-number 0.01, which COCPostEffectRenderer.SetCOCParams turns into shader
 * constants.
 */
using System;
using UnityEngine;

[Serializable]
public struct COCPostEffectParams
{
  public const float MAX_FOCAL_DIST = 100;
  public const float MAX_FOCAL_LENGTH = 8;
  public const float MAX_FNUMBER = 0.1f;

  [Range(0, COCPostEffectParams.MAX_FOCAL_DIST)]
  public float FocalDist;
  [Range(0.1f, COCPostEffectParams.MAX_FOCAL_LENGTH)]
  public float FocalLength;
  [Range(0.001f, COCPostEffectParams.MAX_FNUMBER)]
  public float FNumber;

  public static COCPostEffectParams Instance()
  {
    return new COCPostEffectParams() { FocalDist = 10, FocalLength = 1, FNumber = 0.01f };
  }
}
