using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of page dots under a paged view; the dot of the current page shows the chosen sprite.
/// </summary>
public class PagerControl : MonoBehaviour
{
	private const float DOT_SPACING = 30f;
	private const int DOT_SIZE = 16;

	public class Options
	{
		public int pageNum;
		public int startPageNo;
		public Vector2 position;
	}

	private List<WidgetCommonDot> dots = new List<WidgetCommonDot>();

	/// <summary>
	/// Builds the dots under the host object, centred on options.position.
	/// </summary>
	public static PagerControl Create(GameObject host, Options options)
	{
		if (host == null || options == null)
		{
			return null;
		}
		PagerControl pager = Torravan.GameObjectHelper.TryAddComponent<PagerControl>(host);
		pager.Init(options);
		return pager;
	}

	private void Init(Options options)
	{
		foreach (WidgetCommonDot dot in dots)
		{
			if (dot != null)
			{
				Destroy(dot.gameObject);
			}
		}
		dots.Clear();

		transform.localPosition = new Vector3(options.position.x, options.position.y, transform.localPosition.z);
		float left = -(options.pageNum - 1) * DOT_SPACING * 0.5f;
		for (int i = 0; i < options.pageNum; i++)
		{
			GameObject go = NGUITools.AddChild(gameObject);
			go.name = "Dot" + i;
			go.transform.localPosition = new Vector3(left + i * DOT_SPACING, 0f, 0f);
			UISprite sprite = go.AddComponent<UISprite>();
			sprite.width = DOT_SIZE;
			sprite.height = DOT_SIZE;
			dots.Add(go.AddComponent<WidgetCommonDot>());
		}
		SetPage(options.startPageNo);
	}

	/// <summary>
	/// Pages outside the dot range are ignored.
	/// </summary>
	public void SetPage(int page)
	{
		if (page < 0 || page >= dots.Count)
		{
			return;
		}
		for (int i = 0; i < dots.Count; i++)
		{
			dots[i].SetAsChosen(i == page);
		}
	}
}
