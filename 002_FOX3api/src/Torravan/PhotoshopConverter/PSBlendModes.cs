namespace Torravan.PhotoshopConverter
{
  /// <summary>
  /// Layer "blend" in the exported JSON. The order matches PSBlendMode.shaders: normal, additive
  /// (Photoshop's linear dodge), multiply.
  /// </summary>
  public enum PSBlendModes
  {
    NORMAL,
    LINEARDODGE,
    MULTIPLY
  }
}
