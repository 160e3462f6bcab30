/*
 * Places a left and right arrow pair from a prefab and shows either, both or neither according to
 * Disp. The choice is stored for GetDisp, and the panel depth accessors let callers layer the
 * arrows against other panels.
 */
using UnityEngine;
using Torravan;

public class WidgetCommonArrow : MonoBehaviour
{
	public enum Disp
	{
		None,
		Left,
		Right,
		Both
	}

	public GameObject leftObj;

	public GameObject rightObj;

	/// <summary>
	/// The depth accessors read and write this panel directly.
	/// </summary>
	public UIPanel uiPanel;

	private Disp disp;

	public static WidgetCommonArrow Create(GameObject parent, Disp _disp)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidegetCommonArrow.prefab");
		GameObject obj = NGUITools.AddChild(parent, original);
		WidgetCommonArrow component = obj.GetComponent<WidgetCommonArrow>();
		component.Init(_disp);
		return component;
	}

	private void Init(Disp _disp)
	{
		SetDisp(_disp);
	}

	public void SetDisp(Disp _disp)
	{
		disp = _disp;
		// A value outside the four cases is still stored but leaves both arrows as they were.
		switch (disp)
		{
		case Disp.None:
			leftObj.SetActive(value: false);
			rightObj.SetActive(value: false);
			break;
		case Disp.Left:
			leftObj.SetActive(value: true);
			rightObj.SetActive(value: false);
			break;
		case Disp.Right:
			leftObj.SetActive(value: false);
			rightObj.SetActive(value: true);
			break;
		case Disp.Both:
			leftObj.SetActive(value: true);
			rightObj.SetActive(value: true);
			break;
		}
	}

	public Disp GetDisp()
	{
		return disp;
	}

	public int GetUIPanelDepth()
	{
		return uiPanel.depth;
	}

	public void SetUIPanelDepth(int depth)
	{
		uiPanel.depth = depth;
	}
}
