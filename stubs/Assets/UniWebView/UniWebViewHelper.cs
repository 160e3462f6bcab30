// Stand-in for the UniWebView plugin's helper: the screen size the web view lays out in.
using UnityEngine;

public static class UniWebViewHelper
{
	public static int screenWidth
	{
		get { return Screen.width; }
	}

	public static int screenHeight
	{
		get { return Screen.height; }
	}
}
