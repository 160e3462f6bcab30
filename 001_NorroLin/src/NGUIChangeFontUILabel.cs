/*
 * Replaces a UILabel's true-type font with the font FontSelect picks for the chosen slot, once in
 * Awake and again in Start. Labels without a true-type font are left alone.
 */
using UnityEngine;

/// <summary>
/// value onlyに使われるUILableのフォント設定する強制コンポーネント
/// </summary>
[DisallowMultipleComponent]
public class NGUIChangeFontUILabel : MonoBehaviour {
	public Menu.FontSelect.FontType fontType;

	void Awake () {
		SetFontFromSelectFont();
	}

	void Start () {
		SetFontFromSelectFont();
	}

	void SetFontFromSelectFont() {
		UILabel label = GetComponent<UILabel>();
		if (label != null && label.trueTypeFont != null) {
			Font font = Menu.FontSelect.GetNowFont(fontType);
			if (font != null) {
				label.trueTypeFont = font;
				// Writing a different string and then the original makes the label register a text
				// change, so it rebuilds with the new font.
				string text = label.text;
				label.text = "-";
				label.text = text;
			} else {
				Torravan.DebugUtils.LogWarning("No font: " + fontType);
			}
		}
	}
}
