using UnityEngine;
using Torravan;

/// <summary>
/// Conversions between a camera's world space and NGUI screen coordinates (virtual pixels of the
/// UI root, origin at the screen centre), and small widget helpers.
/// </summary>
public static class NGUIUtil
{
	/// <summary>
	/// Nothing to set up: the pixel ratio is read at each conversion.
	/// </summary>
	public static void Create()
	{
	}

	/// <summary>
	/// Virtual UI pixels per real screen pixel.
	/// </summary>
	private static float GetPixelRatio()
	{
		UIManager manager = SingletonMono<UIManager>.instance;
		if (manager != null && manager.uiRoot != null && Screen.height > 0)
		{
			return (float)manager.uiRoot.manualHeight / Screen.height;
		}
		return 1f;
	}

	/// <summary>
	/// World position seen by the camera to NGUI screen coordinates. With isLimit, a widget of the
	/// given size is kept inside the screen.
	/// </summary>
	public static Vector3 WorldToScreenPoint(Camera camera, Vector3 position, Vector2? offset = null, bool isLimit = false, Vector2? size = null)
	{
		float pixelRatio = GetPixelRatio();
		Vector3 screen = camera.WorldToScreenPoint(position);
		Vector3 result = new Vector3((screen.x - Screen.width * 0.5f) * pixelRatio, (screen.y - Screen.height * 0.5f) * pixelRatio, 0f);
		if (offset.HasValue)
		{
			result.x += offset.Value.x;
			result.y += offset.Value.y;
		}
		if (isLimit)
		{
			Vector2 half = size.HasValue ? size.Value * 0.5f : Vector2.zero;
			float maxX = Screen.width * 0.5f * pixelRatio - half.x;
			float maxY = Screen.height * 0.5f * pixelRatio - half.y;
			result.x = Mathf.Clamp(result.x, -maxX, maxX);
			result.y = Mathf.Clamp(result.y, -maxY, maxY);
		}
		return result;
	}

	/// <summary>
	/// NGUI screen coordinates back to a world position of the camera, on its near plane unless
	/// position.z says otherwise.
	/// </summary>
	public static Vector3 ScreenToWorldPoint(Camera camera, Vector3 position, Vector3? offset = null)
	{
		float pixelRatio = GetPixelRatio();
		Vector3 pos = position;
		if (offset.HasValue)
		{
			pos += offset.Value;
		}
		float z = (pos.z != 0f) ? pos.z : camera.nearClipPlane;
		Vector3 screen = new Vector3(pos.x / pixelRatio + Screen.width * 0.5f, pos.y / pixelRatio + Screen.height * 0.5f, z);
		return camera.ScreenToWorldPoint(screen);
	}

	/// <summary>
	/// Anchors all sides of the panel or widget to the target.
	/// </summary>
	public static void SetAnchor(UIRect rect, Transform target)
	{
		if (rect == null || target == null)
		{
			return;
		}
		rect.SetAnchor(target.gameObject);
	}

	/// <summary>
	/// Size of the widget in world units.
	/// </summary>
	public static Vector2 GetWidgetSize(UIWidget widget)
	{
		Vector3 scale = widget.transform.lossyScale;
		return new Vector2(widget.width * scale.x, widget.height * scale.y);
	}
}
