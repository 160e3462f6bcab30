namespace Torravan.PhotoshopConverter
{
  /// <summary>
  /// Layer "kind" in the exported JSON: an image layer or a text layer.
  /// </summary>
  public enum PSLayerKinds
  {
    NORMAL,
    TEXT
  }
}
