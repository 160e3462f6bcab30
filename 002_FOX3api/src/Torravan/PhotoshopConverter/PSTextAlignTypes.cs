namespace Torravan.PhotoshopConverter
{
  /// <summary>
  /// Text layer "text_align" in the exported JSON.
  /// </summary>
  public enum PSTextAlignTypes
  {
    LEFT,
    CENTER,
    RIGHT
  }
}
