/*
 * Derives a lens constant from the COC settings and uploads it before each draw, together with the
 * focal distance and camera near/far values.
 */
using System;
using UnityEngine;

[Serializable]
public class COCPostEffectRenderer : BaseCOCPostEffectRenderer
{
  private static readonly int COC_CONSTANTS_PARAM = Shader.PropertyToID("_COCConstants");
  float m_focalDist = 10;
  float m_lensConstant = 1;

  public COCPostEffectRenderer() : base()
  {
  }

  public void SetCOCParams(COCPostEffectParams parameters)
  {
    // Focal length is capped at FocalDist - 0.1 so the divisor's distance term stays at least 0.1.
    // The defaults give 1 * 1 / (0.01 * (10 - 1)) ≈ 11.1.
    float focalLength = Mathf.Min(parameters.FocalLength, parameters.FocalDist - 0.1f);
    float lensConstant = focalLength * focalLength / (parameters.FNumber * (parameters.FocalDist - focalLength));

    m_focalDist = parameters.FocalDist;
    m_lensConstant = lensConstant;
  }

  protected override void SetupRender(PostEffectRenderParams renderParams)
  {
    Vector2 zNearFar = PostEffectUtility.CalculateZNearFar(renderParams);
    Material material = GetOrLoadMaterial();

    material.SetVector(COC_CONSTANTS_PARAM, new Vector4(m_focalDist, m_lensConstant, zNearFar.x, zNearFar.y));
  }

  protected override Material GetOrLoadMaterial()
  {
    // The material is created once and kept; after PostEffectMaterialsCache.CleanUp destroys it,
    // it compares equal to null and is fetched again.
    if (null == m_material)
    {
      m_material = PostEffectMaterialsCache.GetOrCreateMaterialFromShader("COC/COCPostEffect");
    }
    return m_material;
  }
}
