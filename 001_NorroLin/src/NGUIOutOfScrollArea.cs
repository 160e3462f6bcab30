using UnityEngine;
using Torravan;

/// <summary>
/// Watches a list item inside a clipped scroll panel. When the item moves out of the clip region,
/// or back in, its button is switched off or on and the callback is told.
/// </summary>
public class NGUIOutOfScrollArea : MonoBehaviour
{
	public enum Stat
	{
		In,
		Out,
	}

	public delegate void Callback(Stat stat, GameObject go, object param);

	private Vector3 size;
	private UIPanel panel;
	private Callback callback;
	private object param;
	private Stat stat = Stat.In;

	public static NGUIOutOfScrollArea Create(GameObject go, Vector3 size, UIPanel panel, Callback callback, object param = null)
	{
		NGUIOutOfScrollArea area = GameObjectHelper.TryAddComponent<NGUIOutOfScrollArea>(go);
		area.size = size;
		area.panel = panel;
		area.callback = callback;
		area.param = param;
		area.stat = Stat.In;
		return area;
	}

	private void LateUpdate()
	{
		if (panel == null)
		{
			return;
		}
		Stat now = IsInside() ? Stat.In : Stat.Out;
		if (now == stat)
		{
			return;
		}
		stat = now;

		SimpleButtonBase[] buttons = GetComponentsInChildren<SimpleButtonBase>(true);
		foreach (SimpleButtonBase button in buttons)
		{
			button.enabled = (now == Stat.In);
		}
		if (callback != null)
		{
			callback(now, gameObject, param);
		}
	}

	/// <summary>
	/// The item counts as inside while all of its size fits in the panel's clip region.
	/// </summary>
	private bool IsInside()
	{
		Vector4 clip = panel.baseClipRegion;
		Vector2 offset = panel.clipOffset;
		Vector3 pos = panel.transform.InverseTransformPoint(transform.position);
		float halfW = size.x * 0.5f;
		float halfH = size.y * 0.5f;
		float left = clip.x + offset.x - clip.z * 0.5f;
		float right = clip.x + offset.x + clip.z * 0.5f;
		float bottom = clip.y + offset.y - clip.w * 0.5f;
		float top = clip.y + offset.y + clip.w * 0.5f;
		if (clip.z > 0f && (pos.x - halfW < left || pos.x + halfW > right))
		{
			return false;
		}
		if (clip.w > 0f && (pos.y - halfH < bottom || pos.y + halfH > top))
		{
			return false;
		}
		return true;
	}
}
