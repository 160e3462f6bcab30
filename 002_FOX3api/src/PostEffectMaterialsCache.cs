/*
 * Shares one material per shader path, loading the shader from Resources under PostEffectShaders/;
 * for example, COC/COCPostEffect resolves to PostEffectShaders/COC/COCPostEffect. CleanUp destroys
 * every cached material, so renderers holding one see null and fetch a new copy.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PostEffectMaterialsCache
{
  const string POSTEFFECT_SHADERS_ROOT = "PostEffectShaders/";
  static Dictionary<string, Material> m_materials = new Dictionary<string, Material>();

  public static Material GetOrCreateMaterialFromShader(string shaderRelativePath)
  {
    if (m_materials.ContainsKey(shaderRelativePath))
    {
      return m_materials[shaderRelativePath];
    }

    Shader shader = Resources.Load<Shader>(POSTEFFECT_SHADERS_ROOT + shaderRelativePath);
    Material material = new Material(shader);
    m_materials[shaderRelativePath] = material;
    return material;
  }

  public static void CleanUp()
  {
    foreach (var material in m_materials)
    {
      MonoBehaviour.DestroyImmediate(material.Value);
    }

    m_materials.Clear();
  }
}
