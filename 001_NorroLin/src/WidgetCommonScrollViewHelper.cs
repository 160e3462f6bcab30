/*
 * Holds inspector-set layout sizes that WidgetCommonScrollView.Create reads from its parent, and
 * xOffset defaults to -20.
 */
using UnityEngine;

public class WidgetCommonScrollViewHelper : MonoBehaviour
{
	[SerializeField]
	public float	widgetWidth;
	[SerializeField]
	public float	widgetHeight;
	[SerializeField]
	public float	scrollViewHeight;
	[SerializeField]
	public float	xOffset				= -20.0f;
}
