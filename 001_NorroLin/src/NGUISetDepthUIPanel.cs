using UnityEngine;

/// <summary>
/// Puts the UIPanel on this object, and the panels under it, above the nearest panel it is placed
/// under, keeping their relative order; notSet leaves the depths alone.
/// </summary>
public class NGUISetDepthUIPanel : MonoBehaviour
{
	public int depthOffset = 1;
	public bool notSet = false;

	private int baseDepth = int.MinValue;
	private int[] defaultDepths;
	private UIPanel[] panels;

	private void Start()
	{
		SetDepth();
	}

	public void SetDepth()
	{
		if (notSet)
		{
			return;
		}
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null)
		{
			return;
		}
		if (panels == null)
		{
			panels = GetComponentsInChildren<UIPanel>(true);
			defaultDepths = new int[panels.Length];
			for (int i = 0; i < panels.Length; i++)
			{
				defaultDepths[i] = panels[i].depth;
			}
			baseDepth = panel.depth;
		}

		UIPanel parentPanel = (transform.parent != null) ? NGUITools.FindInParents<UIPanel>(transform.parent.gameObject) : null;
		int parentDepth = (parentPanel != null) ? parentPanel.depth : 0;

		int shift = parentDepth + depthOffset - baseDepth;
		for (int i = 0; i < panels.Length; i++)
		{
			if (panels[i] != null)
			{
				panels[i].depth = defaultDepths[i] + shift;
			}
		}
	}
}
