/*
 * Top of the layer tree. JSON deserialization fills the private layerGroupJson property, which
 * turns each child dictionary into a group or drawable layer.
 */
namespace Torravan.PhotoshopConverter
{
  using System.Collections.Generic;

  public class PSRootLayer
  {
    /// <summary>
    /// Skipped by the serializer; its entries arrive through the property named layerGroup below.
    /// </summary>
    [Pathfinding.Serialization.JsonFx.JsonIgnore]
    public List<PSLayer> layerGroup;

    public PSRootLayer()
    {
    }

    [Pathfinding.Serialization.JsonFx.JsonName("layerGroup")]
    List<Dictionary<string, object>> layerGroupJson
    {
      set
      {
        layerGroup = new List<PSLayer>();
        foreach (var child in value)
        {
          var layer = CreateLayer(child);

          if (layer != null)
          {
            layerGroup.Add(layer);
          }
        }
      }
      // Returns null, so serializing this object does not write the layers back.
      get
      { return null; }
    }

    PSLayer CreateLayer(Dictionary<string, object> json)
    {
      if (json.ContainsKey("type"))
      {
        var type = JsonUtils.GetEnum<PSLayerTypes>(json, "type", false);

        switch (type)
        {
          case PSLayerTypes.LayerSet: return new PSLayerSet(json);
          case PSLayerTypes.ArtLayer: return new PSArtLayer(json);
        }
      }

      return null;
    }
  }
}
