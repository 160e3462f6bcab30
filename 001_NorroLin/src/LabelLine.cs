using UnityEngine;
using Torravan;

/// <summary>
/// One option line of a dropdown: shows its name and, when tapped, reports its name and id.
/// </summary>
public class LabelLine : MonoBehaviour
{
	public delegate void LabelLineCallback(string name, int id);

	public string labelName;

	/// <summary>
	/// Size of the line's widget.
	/// </summary>
	public Vector2 size
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			return (widget != null) ? new Vector2(widget.width, widget.height) : Vector2.zero;
		}
	}
	private int labelId;
	private LabelLineCallback callback;

	public static LabelLine Create(GameObject parent, string name, int id, string prefabPath)
	{
		GameObject prefab = BundleResource.Load<GameObject>(prefabPath);
		GameObject go = NGUITools.AddChild(parent, prefab);
		LabelLine line = GameObjectHelper.TryAddComponent<LabelLine>(go);
		line.Init(name, id);
		return line;
	}

	private void Init(string name, int id)
	{
		labelName = name;
		labelId = id;
		UILabel label = GetComponentInChildren<UILabel>(true);
		if (label != null)
		{
			label.text = name;
		}
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(gameObject, OnClickLine, null);
	}

	public void SetLabelLineCallback(LabelLineCallback callback)
	{
		this.callback = callback;
	}

	private void OnClickLine(object param)
	{
		if (callback != null)
		{
			callback(labelName, labelId);
		}
	}
}
