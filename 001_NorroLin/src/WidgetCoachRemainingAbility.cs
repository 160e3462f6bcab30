/*
 * Places a label widget from a prefab and shows an integer count, starting at 0.
 */
using UnityEngine;
using Torravan;

public class WidgetCoachRemainingAbility : MonoBehaviour
{
	[SerializeField]
	private UILabel m_RemainingCount;

	private void Reset()
	{
		Transform transform = base.transform;
		// Fills the label from the RemainingCount child when the component is added or reset in
		// the editor.
		m_RemainingCount = transform.FindChild("RemainingCount").GetComponent<UILabel>();
	}

	public static WidgetCoachRemainingAbility Create(GameObject parent)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCoachRemainingAbility.prefab");
		GameObject obj = NGUITools.AddChild(parent, original);
		WidgetCoachRemainingAbility component = obj.GetComponent<WidgetCoachRemainingAbility>();
		component.Init();
		return component;
	}

	private void Init()
	{
		SetCount(0);
	}

	public void SetCount(int count)
	{
		// The number is shown as is, so a negative count appears with its minus sign.
		m_RemainingCount.text = count.ToString();
	}
}
