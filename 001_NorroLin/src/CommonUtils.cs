using Torravan;
using FOX3api;
using UnityEngine;

/// <summary>
/// General commonly used method class is summarized
/// </summary>
public class CommonUtils {

	/// <summary>
	/// Is the screen pressed
	/// </summary>
	/// <returns> True if touch or click. </returns>
	public static bool IsScreenPressed()
	{
		// The back key counts as a press, and the mouse button is checked on release.
		if (DetectBackKey.IsBackKey() || Input.GetMouseButtonUp(0))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Is the screen pressed
	/// </summary>
	/// <returns> True if touch or click. </returns>
	public static bool IsScreenPressedAndPlay()
	{
		return IsScreenPressed();
	}

	/// <summary>
	/// Frame rate lock
	/// </summary>
	/// <param name="is2DScene"> True if 2D scene. </param>
	public static void LockFrameRate(bool is2DScene)
	{
		// -1 uses the platform default rate.
		int frameRate = -1;
		Torravan.GameOptions.GraphicsQualityOptions qualityOption = Torravan.GameOptions.GraphicsQuality;

		if (is2DScene)
		{
			// 2D state
			switch (qualityOption)
			{
				case Torravan.GameOptions.GraphicsQualityOptions.HIGH:
					frameRate = 60;
					break;

				case Torravan.GameOptions.GraphicsQualityOptions.MID:
					frameRate = 30;
					break;

				// LOW and any other value use 15 fps in 2D and 20 fps in 3D.
				default:
					frameRate = 15;
					break;
			}
		}
		else
		{
			// 3D state
			switch (qualityOption)
			{
				case Torravan.GameOptions.GraphicsQualityOptions.HIGH:
					// HIGH quality in 3D is unlocked, while 2D at HIGH is capped at 60.
					frameRate = -1; 
					break;
			
				case Torravan.GameOptions.GraphicsQualityOptions.MID:
					frameRate = 30;
					break;
			
				default:
					frameRate = 20;
					break;
			}
		}

		Application.targetFrameRate = frameRate;
	}

	/// <summary>
	/// Whether a pressed operation hit nothing or not.
	/// </summary>
	/// <returns>True if the operation hit nothing.</returns>
	public static bool IsPressedNothingExists()
	{
		if (mainCameraObject == null)
		{
			// Cached after the first lookup. The cache is tried again while it is null.
			mainCameraObject = SingletonMono<UIManager>.instance.uiRoot.gameObject.transform.FindChild("Camera").gameObject.GetComponent<Camera>();
		}

		// Enough to search if there is any of the touch / click events and ray. Also searches the layer and so on in the Ray, but this time it is omitted as much as possible.
		if (mainCameraObject != null)
		{
			// While a touch is active the mouse is ignored, and only touch 0 is checked, on its
			// end phase.
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					Ray ray = mainCameraObject.ScreenPointToRay(Input.GetTouch(0).position);
					// Only 3D physics colliders count as a hit.
					return !Physics.Raycast(ray);
				}
			}
			else
			{
				if (Input.GetMouseButtonDown(0))
				{
					Ray ray = mainCameraObject.ScreenPointToRay(Input.mousePosition);
					return !Physics.Raycast(ray);
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Plays a sound effect if the pressed operation hit nothing.
	/// </summary>
	public static void PlaySEIfPressedNothingExists()
	{
		if (IsPressedNothingExists())
		{
			SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Tap);
		}
	}

	/// <summary>
	/// Sets UILabel's font size by a similar method to UILabel.ApplyLanguageData.
	/// </summary>
	/// <returns>Set font size</returns>
	/// <param name="uiLabel">UILabel to which the font size is set</param>
	/// <param name="sizeText">Font size as a string</param>
	public static int SetUILabelFontSizeFromString(UILabel uiLabel, string sizeText)
	{
		int fontSize = 0;
		if (int.TryParse(sizeText, out fontSize))
		{
			uiLabel.fontSize = fontSize;
		}
		// Returns 0 and leaves the label unchanged when parsing fails.
		return fontSize;
	}

	static private Camera mainCameraObject = null;
}
