using UnityEngine;
using FOX3api;

/// <summary>
/// Multiple big player widget long tap.
/// </summary>
public class MultipleBigPlayerWidgetLongTap: NGUILongTap {
	public Player player;
	public bool IsLongTap;

	/// <summary>
	/// The flag stays set until the widget reads and clears it in Update.
	/// </summary>
	override protected void OnLongTap() {
		base.OnLongTap();
		IsLongTap = true;
	}
}
