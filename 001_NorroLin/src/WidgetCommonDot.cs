/*
 * Switches the UISprite on this GameObject between the chosen sprite and the unchosen sprite.
 */
using UnityEngine;

public class WidgetCommonDot : MonoBehaviour
{
	private const string DOT_ON = "Common_Page01";

	private const string DOT_OFF = "Common_Page02";

	public void SetAsChosen(bool value)
	{
		UISprite component = base.gameObject.GetComponent<UISprite>();
		// The two literals match the DOT_ON and DOT_OFF values.
		component.spriteName = (value ? "Common_Page01" : "Common_Page02");
	}
}
