/*
 * Reads one drawable or text layer from a parsed JSON dictionary and builds it as an NGUI sprite
 * or label under a given parent, using the layer's size, depth, text and colour.
 */
namespace Torravan.PhotoshopConverter
{
  using System.Collections.Generic;
  using System.Text.RegularExpressions;
  using UnityEngine;

  public class PSArtLayer : PSLayer
  {
    /// <summary>
    /// Matches a CRLF pair, a lone CR, or the two-character sequence backslash-n; each is replaced
    /// by a real newline below.
    /// </summary>
    static Regex LineBreakRegex = new Regex(@"(\r\n?)|(\\n)");
    public PSLayerKinds kind;
    public int depth { get; private set; }
    public string text { get; private set; }
    public PSTextAlignTypes textAlign { get; private set; }
    public int textSize { get; private set; }
    public Color textColor { get; private set; }

    public PSArtLayer(Dictionary<string, object> json) : base(json)
    {
      kind = JsonUtils.GetEnum<PSLayerKinds>(json, "kind", false);
      depth = JsonUtils.GetNumber<int>(json, "depth");
      text = JsonUtils.GetString(json, "text");

      if (text != null)
      {
        text = LineBreakRegex.Replace(text, "\n");
        // Alignment is read only for layers with text; other layers keep the enum's default value.
        textAlign = JsonUtils.GetEnum<PSTextAlignTypes>(json, "text_align", false);
      }

      textSize = JsonUtils.GetNumber<int>(json, "text_size");
      textColor = JsonUtils.GetColor32(json, "text_color", 0xFF);
    }


    public GameObject ToImageGameObject(GameObject parent, UIAtlas[] atlases, string textureFolder)
    {
      // For example, prefix btn and name ok give the sprite name btn_ok, which is looked up in the
      // atlas whose name equals the prefix.
      string imageName = prefix + "_" + name;
      UIWidget widget = null;

      UIAtlas atlas = PickAtlas(atlases, prefix);

      widget = ToUISprite(parent, atlas, imageName);
      widget.SetDimensions(width, height);
      // Replaces the int.MaxValue depth passed to AddSprite with the layer's own depth.
      widget.depth = depth;

      return widget.gameObject;
    }

    private UIAtlas PickAtlas(UIAtlas[] atlases, string targetName)
    {
      // The first atlas with a matching name wins; null is returned when none matches.
      foreach (var atlas in atlases)
      {
        if (atlas.name == targetName)
        {
          return atlas;
        }
      }
      return null;
    }

    private UISprite ToUISprite(GameObject rootObject, UIAtlas atlas, string imageName)
    {
      UISprite sprite = NGUITools.AddSprite(rootObject, atlas, imageName, int.MaxValue);

      // A missing sprite only logs a warning; the widget is still returned and sized by the
      // caller.
      if (!sprite.isValid)
      {
        Debug.LogWarning("Sprite not found: name=" + imageName);
      }

      return sprite;
    }

    private NGUIText.Alignment ToNGUIAlignment(PSTextAlignTypes type)
    {
      switch (type)
      {
        case PSTextAlignTypes.LEFT: return NGUIText.Alignment.Left;
        case PSTextAlignTypes.CENTER: return NGUIText.Alignment.Center;
        case PSTextAlignTypes.RIGHT: return NGUIText.Alignment.Right;
        // Any other value falls back to Automatic.
        default: return NGUIText.Alignment.Automatic;
      }
    }

    public GameObject ToLabel(GameObject parent, UILabel.Overflow overflow = UILabel.Overflow.ClampContent)
    {
      UILabel label = NGUITools.AddChild<UILabel>(parent);

      label.text = this.text;
      label.overflowMethod = overflow;
      label.alignment = ToNGUIAlignment(this.textAlign);
      label.SetDimensions(width, height);

      label.depth = this.depth;
      label.fontSize = this.textSize;
      label.color = this.textColor;
      // Turns off NGUI's inline markup parsing, so the text is shown as written.
      label.supportEncoding = false;

      return label.gameObject;
    }
  }
}
