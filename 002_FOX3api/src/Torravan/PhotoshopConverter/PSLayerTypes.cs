namespace Torravan.PhotoshopConverter
{
  /// <summary>
  /// Layer "type" in the exported JSON: a group of layers or a single layer.
  /// </summary>
  public enum PSLayerTypes
  {
    LayerSet,
    ArtLayer
  }
}
