/*
 * Builds one swipeable page of gacha plates for a single category. Setup creates a scroll page
 * control with one plate prefab per slot, and the control calls SetupWidget for each index.
 * SetupWidget fills the plate from the shared Options object and records the first plate's button
 * area for the tutorial.
 */
using UnityEngine;

using System.Collections.Generic;

public class GachaFreePageCtrl : MonoBehaviour
{
	// tutorial highlight
	public UIWidget tutorialHighlightArea;

	public class Options
	{
		public int startNo;
		public int pageNo;

		/// <summary>
		/// should be the same in all infoList
		/// </summary>
		public FOX3api.ConfigGachaCategoryType categoryType;

		public List<SceneShopGachaFree.GachaInfoFree> infoList;

		public Options()
		{
		}
	}

	public void Setup(Options _options)
	{
		var option = new WidgetCommonPageCtrlScroll.Options();
		option.prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneShopGachaFree/WidgetGachaFreePlate.prefab");

		// 3 widgets at least
		option.widgetCount = Mathf.Max(_options.infoList.Count, 3);
		option.setupWidget = SetupWidget;
		option.param = _options;

		var pageCtrl = WidgetCommonPageCtrlScroll.Create(this.gameObject, option);
		pageCtrl.SetCurrentPage(_options.startNo);
	}

	private void SetupWidget(int index, GameObject goWidget, System.Object param)
	{
		Options _options = param as Options;
		WidgetGachaFreePlate widget = goWidget.GetComponent<WidgetGachaFreePlate>();
		var options = new WidgetGachaFreePlate.Options();
		options.index = index;
		options.categoryType = _options.categoryType;
		options.gachaInfo = (index < _options.infoList.Count) ? _options.infoList[index] : null;
		widget.Setup(options);

		// tutorial
		if (index == 0)
		{
			// SceneShopGachaFree reads this field after Setup returns and uses page 0's value to
			// highlight the tutorial.
			tutorialHighlightArea = widget.buttonPlateObj.GetComponent<UIWidget>();
		}
	}
}
