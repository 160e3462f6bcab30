/*
 * A group layer that reads its children from the layerGroup array, building nested groups and
 * drawable layers recursively.
 */
namespace Torravan.PhotoshopConverter
{
  using System.Collections.Generic;

  public class PSLayerSet : PSLayer
  {
    public List<PSLayer> layerGroup;

    public PSLayerSet(Dictionary<string, object> json) : base(json)
    {
      // Without the key, layerGroup stays null rather than empty.
      if (json.ContainsKey("layerGroup"))
      {
        layerGroup = new List<PSLayer>();
        // The value must be a dictionary array; any other type makes this cast throw.
        foreach (var child in (Dictionary<string, object>[])json["layerGroup"])
        {
          var layer = CreateLayer(child);

          if (layer != null)
          {
            layerGroup.Add(layer);
          }
        }
      }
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

      // Entries lacking a type, or of any other type, are skipped.
      return null;
    }
  }
}
