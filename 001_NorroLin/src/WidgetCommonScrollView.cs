/*
 * Instantiates a scroll view prefab under a WidgetCommonScrollViewHelper and configures its
 * InfiniteListPopulator and scroll bar. Create reads the cell sizes, scroll height and x offset
 * from the helper and passes them to Init. Init sizes the clip panel, gives the list its item
 * prefab and load and tap delegates, then sizes and aligns the bar. Only after all that does it
 * call InitTableView and SetupScrollbar, so the list starts with every setting in place.
 */
using UnityEngine;
using Torravan;

public class WidgetCommonScrollView : MonoBehaviour
{
	public struct Options
	{
		public int									NumItems;
		public string								WidgetPrefabPath;
		public InfiniteListPopulator.OnLoadItemDelegate		OnLoadItem;
		public InfiniteListPopulator.OnTapItemDelegate		OnTapItem;
		public int									inStartIndex;
	}

	/// <summary>
	/// This fixed panel width is also used to push the scroll bar to the panel's right edge.
	/// </summary>
	const float										SCROLL_WIDTH		= 720.0f;

	public static WidgetCommonScrollView Create(WidgetCommonScrollViewHelper parent, Options options)
	{
		GameObject _instance	= BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonScrollView.prefab");

		GameObject go			= NGUITools.AddChild(parent.gameObject, _instance);

		go.name					= "WidgetCommonScrollView";

		var scrollview			= go.GetComponent<WidgetCommonScrollView>();

		scrollview.Init(options, parent.widgetWidth, parent.widgetHeight, parent.scrollViewHeight, parent.xOffset);

		return scrollview;
	}

	public void Init(Options options, float widgetWidth, float widgetHeight, float scrollViewHeight, float xOffset)
	{
		// Scroll
		var infiniteScroll						= transform.FindChild("InfiniteScroller").gameObject;
		UIPanel scrollPanel						= infiniteScroll.GetComponent<UIPanel>();
		scrollPanel.SetRect(xOffset, 0f, SCROLL_WIDTH, scrollViewHeight);

		InfiniteListPopulator infiniteList		= infiniteScroll.GetComponent<InfiniteListPopulator>();
		infiniteList.enableLog					= false;
		infiniteList.cellWidth					= widgetWidth;
		infiniteList.cellHeight					= widgetHeight;


		GameObject itemPrefab		= BundleResource.Load<GameObject>(options.WidgetPrefabPath);
		infiniteList.itemPrefab		= itemPrefab.transform;
		infiniteList.OnLoadItem		= options.OnLoadItem;
		infiniteList.OnTapItem		= options.OnTapItem;

		// ScrollBar
		var scrollBarTrans				= transform.FindChild("ScrollBar");
		var uiscrollBar					= scrollBarTrans.GetComponent<UIScrollBar>();
		UIWidget foreground				= scrollBarTrans.FindChild("Foreground").GetComponent<UIWidget>();
		UIWidget background				= scrollBarTrans.FindChild("Background").GetComponent<UIWidget>();
		// The track and the thumb both take the scroll view's height, with the fraction truncated,
		// so 480.7 becomes 480.
		background.height				= (int)scrollViewHeight;
		foreground.height				= background.height;

		float gap						= 4.0f;
		// This is half the panel width minus half the thumb width minus the gap. A 10-wide thumb
		// gives 360 - 5 - 4 = 351, and foreground.width is an int, so an odd width halves with
		// integer division.
		var posX	= SCROLL_WIDTH/2 - foreground.width/2 - gap;
		scrollBarTrans.localPosition	= new Vector2(posX, 0.0f);

		infiniteList.InitTableView(options.NumItems, null, options.inStartIndex, uiscrollBar);
		infiniteList.SetupScrollbar();
	}
}
