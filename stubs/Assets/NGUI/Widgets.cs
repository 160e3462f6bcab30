// Stand-in for the NGUI library's widgets (UIRect, UIWidget, UISprite, UITexture, UILabel, UIAtlas, UIFont): they hold what is set, draw nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	// Nothing is laid out from an anchor here.
	public void SetAnchor(GameObject go)
	{
	}
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	// Where the pivot sits in the rectangle: (0,0) bottom-left, (1,1) top-right.
	internal Vector2 pivotOffset
	{
		get { return NGUIMath.GetPivotOffset(mPivot); }
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	// Corners in local space: bottom-left, top-left, top-right, bottom-right.
	internal Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth;
			float y0 = -po.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
		}
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = Mathf.Max(w, 2);
		mHeight = Mathf.Max(h, 2);
	}

	// Places the widget so that its rectangle (x, y bottom-left corner, parent space) has the given size.
	public void SetRect(float x, float y, float w, float h)
	{
		Vector2 po = pivotOffset;
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Floor(Mathf.Lerp(x, x + w, po.x) + 0.5f);
		pos.y = Mathf.Floor(Mathf.Lerp(y, y + h, po.y) + 0.5f);
		transform.localPosition = pos;
		SetDimensions(Mathf.FloorToInt(w + 0.5f), Mathf.FloorToInt(h + 0.5f));
	}

	// Nothing is drawn, so there is nothing to rebuild.
	public void SetDirty()
	{
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected Flip mFlip = Flip.Nothing;
	[SerializeField] protected float mFillAmount = 1f;

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}

	// How much of a Filled sprite shows, 0 to 1.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] private UIAtlas mAtlas;
	[SerializeField] private string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	// True when there is an atlas and a sprite name to look up in it.
	public bool isValid
	{
		get { return mAtlas != null && !string.IsNullOrEmpty(mSpriteName); }
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] private Texture mTexture;
	[SerializeField] private Material mMat;
	[SerializeField] private Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}
}

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField] private string mText = "";
	[SerializeField] private int mFontSize = 16;
	[SerializeField] private Font mTrueTypeFont;
	[SerializeField] private UIFont mFont;
	[SerializeField] private NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] private Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] private bool mEncoding = true;
	[SerializeField] private Color mGradientTop = Color.white;
	[SerializeField] private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Clamp(value, 0, 256); ProcessText(); }
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; ProcessText(); }
	}

	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; ProcessText(); }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { mGradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { mGradientBottom = value; }
	}

	// The text as it would be printed: wrapped to the width, cut to the lines that fit.
	internal string processedText
	{
		get
		{
			string final;
			NGUIText.WrapText(mText, mFontSize, WrapWidth(), MaxLines(), mEncoding, out final);
			return final;
		}
	}

	public Vector2 printedSize
	{
		get { return NGUIText.CalculatePrintedSize(processedText, mFontSize, mEncoding); }
	}

	// Wraps the text to the label's width (and line limit); false when it does not all fit.
	public bool Wrap(string text, out string final)
	{
		return NGUIText.WrapText(text, mFontSize, WrapWidth(), 0, mEncoding, out final);
	}

	// Sizes the label to its unwrapped text.
	public void AssumeNaturalSize()
	{
		Vector2 size = NGUIText.CalculatePrintedSize(mText, mFontSize, mEncoding);
		base.SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
	}

	private float WrapWidth()
	{
		return mOverflow == Overflow.ResizeFreely ? float.MaxValue : (float)mWidth;
	}

	private int MaxLines()
	{
		// ShrinkContent would scale the font down to show every line.
		if (mOverflow == Overflow.ClampContent)
		{
			return Mathf.Max(1, Mathf.FloorToInt(mHeight / (float)Mathf.Max(1, mFontSize)));
		}
		return 0;
	}

	// Resizing overflow modes make the dimensions follow the text.
	private void ProcessText()
	{
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = printedSize;
			int w = mOverflow == Overflow.ResizeFreely ? Mathf.CeilToInt(size.x) : mWidth;
			base.SetDimensions(w, Mathf.CeilToInt(size.y));
		}
	}
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	// No glyphs are loaded: a wide (CJK, kana, full-width) character is fontSize wide, any other half that.
	internal static float GetGlyphWidth(char ch, int fontSize)
	{
		return ch >= '\u1100' ? fontSize : fontSize * 0.5f;
	}

	// Length of an encoding symbol ([ff0000], [-], [b], [/url] ...) starting at index, or 0.
	internal static int ParseSymbol(string text, int index)
	{
		if (text[index] != '[')
		{
			return 0;
		}
		int close = text.IndexOf(']', index + 1);
		if (close < 0)
		{
			return 0;
		}
		string inner = text.Substring(index + 1, close - index - 1);
		switch (inner)
		{
			case "-":
			case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "c": case "/c": case "sub": case "/sub": case "sup": case "/sup": case "/url":
				return close - index + 1;
		}
		if (inner.StartsWith("url="))
		{
			return close - index + 1;
		}
		if (inner.Length == 6 || inner.Length == 8)
		{
			for (int i = 0; i < inner.Length; i++)
			{
				if (!System.Uri.IsHexDigit(inner[i]))
				{
					return 0;
				}
			}
			return close - index + 1;
		}
		return 0;
	}

	internal static Vector2 CalculatePrintedSize(string text, int fontSize, bool encoding)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		float maxWidth = 0f;
		float lineWidth = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				lines++;
				lineWidth = 0f;
				continue;
			}
			int symbol = encoding ? ParseSymbol(text, i) : 0;
			if (symbol > 0)
			{
				i += symbol - 1;
				continue;
			}
			lineWidth += GetGlyphWidth(ch, fontSize);
			maxWidth = Mathf.Max(maxWidth, lineWidth);
		}
		return new Vector2(maxWidth, lines * fontSize);
	}

	// Breaks the text into lines no wider than maxWidth (at a space where a line has one, else at any
	// character). With maxLines > 0 only that many lines are kept; returns false when text was cut.
	internal static bool WrapText(string text, int fontSize, float maxWidth, int maxLines, bool encoding, out string final)
	{
		if (string.IsNullOrEmpty(text))
		{
			final = "";
			return true;
		}
		System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
		System.Text.StringBuilder line = new System.Text.StringBuilder();
		float width = 0f;
		int lastSpace = -1;
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				lines.Add(line.ToString());
				line.Length = 0;
				width = 0f;
				lastSpace = -1;
				continue;
			}
			int symbol = encoding ? ParseSymbol(text, i) : 0;
			if (symbol > 0)
			{
				line.Append(text, i, symbol);
				i += symbol - 1;
				continue;
			}
			float w = GetGlyphWidth(ch, fontSize);
			if (width + w > maxWidth && line.Length > 0)
			{
				if (ch == ' ')
				{
					lines.Add(line.ToString());
					line.Length = 0;
					width = 0f;
					lastSpace = -1;
					continue;
				}
				if (lastSpace > 0 && ch < '\u1100')
				{
					string tail = line.ToString(lastSpace + 1, line.Length - lastSpace - 1);
					lines.Add(line.ToString(0, lastSpace));
					line.Length = 0;
					line.Append(tail);
					width = CalculatePrintedSize(tail, fontSize, encoding).x;
				}
				else
				{
					lines.Add(line.ToString());
					line.Length = 0;
					width = 0f;
				}
				lastSpace = -1;
			}
			if (ch == ' ')
			{
				lastSpace = line.Length;
			}
			line.Append(ch);
			width += w;
		}
		lines.Add(line.ToString());
		bool fits = maxLines <= 0 || lines.Count <= maxLines;
		final = string.Join("\n", fits ? lines.ToArray() : lines.GetRange(0, maxLines).ToArray());
		return fits;
	}
}
