/*
 * Builds a scrolling page of shop widgets for one shop mode from the item lists held by ShopProxy,
 * and returns the widgets that were bound to real items. Setup finds the PageShop component on the
 * panel and calls Init. Init packs the item list, the purchase callback and an empty result list
 * into an InitParam, and the scroll control passes that back to SetupWidget for each widget it
 * builds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;

/// <summary>
/// Shop page.
/// </summary>
public class PageShop : MonoBehaviour
{
	private class InitParam
	{
		public List<WidgetShop> widgetShopList = null;
		public List<ShopProxy.Item> items = null;
		public WidgetShop.OnPurchaseDelegate callback = null;
	}

	/// <summary>
	/// Sets up the shop page.
	/// </summary>
	public static WidgetShop[] Setup(ShopProxy.Mode mode, GameObject goPanel, WidgetShop.OnPurchaseDelegate callback )
	{
		PageShop pageShop = goPanel.GetComponent<PageShop>();
		return pageShop.Init( mode, goPanel, callback );
	}

	private WidgetShop[] Init( ShopProxy.Mode mode, GameObject goPanel, WidgetShop.OnPurchaseDelegate callback )
	{
		InitParam param = new InitParam();
		param.widgetShopList = new List<WidgetShop>();

		int dataNum = 0;
		// If ShopProxy has no list for this mode, no scroll control is created, LabelNoData is
		// left as it is, and an empty array is returned.
		if( SingletonMono<ShopProxy>.instance.items.ContainsKey(mode) )
		{
			dataNum = SingletonMono<ShopProxy>.instance.items[mode].Count;
			param.items = SingletonMono<ShopProxy>.instance.items[mode];
			param.callback = callback;

			WidgetCommonPageCtrlScroll.Options opt = new WidgetCommonPageCtrlScroll.Options();
			opt.prefab = BundleResource.Load<GameObject>( "Prefabs/SceneUI/SceneShopCoin/ShopWidget.prefab" );
			// At least three widgets are always built, so with one item, indices 1 and 2 go to
			// SetupWidget with a null item and are not added to the returned list.
			opt.widgetCount = Math.Max( dataNum, 3 );
			opt.setupWidget = SetupWidget;
			opt.param = param;
			WidgetCommonPageCtrlScroll.Create( goPanel, opt );

			Transform tr = goPanel.transform.FindChild("LabelNoData");
			GameObject obj = tr.gameObject;
			obj.SetActive( (dataNum == 0)? true: false );
		}
		// Only widgets that SetupWidget has added by the time Create returns are in this array.
		return param.widgetShopList.ToArray();
	}

	private void SetupWidget( int index, GameObject goWidget, object param )
	{
		InitParam typedParam = param as InitParam;
		if( index < typedParam.items.Count )
		{
			WidgetShop widgetShop = goWidget.GetComponent<WidgetShop>();
			typedParam.widgetShopList.Add( widgetShop );

			WidgetShop.Setup( goWidget, typedParam.items[index], typedParam.callback );
		}
		else
		{
			WidgetShop.Setup( goWidget, null, typedParam.callback );
		}
	}
}
