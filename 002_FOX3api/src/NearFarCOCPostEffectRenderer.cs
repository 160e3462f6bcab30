/*
 * Sends a near and a far focal distance, plus camera near/far values, to the near/far COC shader
 * before each draw.
 */
using System;
using UnityEngine;

[Serializable]
public class NearFarCOCPostEffectRenderer : BaseCOCPostEffectRenderer
{
  const float NEAR_FAR_EPSILON = 0.1f;
  private static readonly int COC_CONSTANTS_PARAM = Shader.PropertyToID("_COCConstants");

  NearFarCOCPostEffectParams m_params = NearFarCOCPostEffectParams.Instance();

  public NearFarCOCPostEffectRenderer() : base()
  {
  }

  public void SetCOCParams(NearFarCOCPostEffectParams parameters)
  {
    m_params = parameters;
    // Far is kept at or above near: with near 50 and far 20, far becomes 50.1. Equal values pass
    // unchanged.
    m_params.FarFocalDist = m_params.FarFocalDist < m_params.NearFocalDist ? (m_params.NearFocalDist + NEAR_FAR_EPSILON) : m_params.FarFocalDist;
  }

  protected override void SetupRender(PostEffectRenderParams renderParams)
  {
    Vector2 zNearFar = PostEffectUtility.CalculateZNearFar(renderParams);
    Material material = GetOrLoadMaterial();

    // Vector order is near focal distance, far focal distance, then the two CalculateZNearFar
    // values.
    material.SetVector(COC_CONSTANTS_PARAM, new Vector4(m_params.NearFocalDist, m_params.FarFocalDist, zNearFar.x, zNearFar.y));
  }

  protected override Material GetOrLoadMaterial()
  {
    if (null == m_material)
    {
      m_material = PostEffectMaterialsCache.GetOrCreateMaterialFromShader("COC/NearFarCOCPostEffect");
    }
    return m_material;
  }
}
