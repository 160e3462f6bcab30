/*
 * Reads the fields shared by every layer kind from a parsed JSON dictionary and maps the layer's
 * blend mode to a shader.
 */
namespace Torravan.PhotoshopConverter
{
  using System.Collections.Generic;
  using UnityEngine;

  public class PSLayer
  {
    public PSLayerTypes type { get; protected set; }
    public string prefix { get; protected set; }
    public string name { get; protected set; }
    public PSBlendModes blend { get; protected set; }
    public Vector3 position { get; protected set; }
    /// <summary>
    /// Vector3 is a struct, so each setter copies position, changes one component and assigns the
    /// copy back; assigning position.x directly would not compile.
    /// </summary>
    public float x { get => position.x; protected set { var p = position; p.x = value; position = p; } }
    public float y { get => position.y; protected set { var p = position; p.y = value; position = p; } }
    public Vector2 size { get; protected set; }
    /// <summary>
    /// The getter casts the stored float to int.
    /// </summary>
    public int width { get => (int)size.x; protected set { var p = size; p.x = value; size = p; } }
    public int height { get => (int)size.y; protected set { var p = size; p.y = value; size = p; } }

    public PSLayer(Dictionary<string, object> json)
    {
      type = JsonUtils.GetEnum<PSLayerTypes>(json, "type", false);
      prefix = JsonUtils.GetString(json, "prefix");
      name = JsonUtils.GetString(json, "name");
      blend = JsonUtils.GetEnum<PSBlendModes>(json, "blend", false);
      x = JsonUtils.GetNumber<float>(json, "x");
      y = JsonUtils.GetNumber<float>(json, "y");
      width = JsonUtils.GetNumber<int>(json, "width");
      height = JsonUtils.GetNumber<int>(json, "height");
    }

    public Shader GetShader()
    {
      // The blend value's integer indexes PSBlendMode.shaders, so a value past its three entries
      // throws IndexOutOfRangeException.
      return PSBlendMode.shaders[(int)blend];
    }
  }
}
