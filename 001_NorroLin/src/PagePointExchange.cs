/*
 * Builds one point-exchange page from an event and runs the exchange flow for it. Init shows the
 * player's points for the target event and the expiry time, then fills a paged scroll with one
 * widget per exchangeable item, pairing each item with its remaining buy count. A widget click
 * goes to OnExchangeSubmit, which opens either a not-enough dialog or a confirmation dialog.
 * Confirming calls PointExchangeProxy.ExchangeItem, and its completion callback refreshes the
 * points and that widget's count, then shows a result dialog. The fields currentItem and dialog
 * carry state between these callbacks, so the page tracks one exchange at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;
using FOX3api;

public class PagePointExchange : MonoBehaviour
{
	/// <summary>
	/// Bundles the item list with the buy-count list so both travel through the scroll as one
	/// opaque param that SetupWidget reads back by index.
	/// </summary>
	class InitParam
	{
		public List<ItemBuyCount> itemsStatus;
		public List<ConfigExchange> items;
	}

	/// <summary>
	/// The panel must already carry a PagePointExchange component; otherwise GetComponent returns
	/// null and the Init call throws.
	/// </summary>
	public static void Setup (ClientPointExchange eventData, GameObject goPanel)
	{
		PagePointExchange ppe = goPanel.GetComponent<PagePointExchange > ();
		ppe.Init (eventData, goPanel);
	}

	/// <summary>
	/// targetEventId is the event whose points are spent; eventId identifies the exchange event
	/// itself and is used for buy counts and the exchange request.
	/// </summary>
	int targetEventId;
	int eventId;
	int currentPoint;
	UILabel points;
	WidgetPointExchange currentItem;
	DialogBase dialog;
	void Init (ClientPointExchange eventData , GameObject goPanel) 
	{
		Transform goPanelTrans = goPanel.transform;
		eventId = eventData.id;
		// The cast throws InvalidCastException unless the runtime object really is a
		// ConfigPointsExchangeEvent.
		targetEventId = ((ConfigPointsExchangeEvent)eventData).targetEventId;
		points = goPanel.transform.FindChild ("Title/LabelPointValue").gameObject.GetComponent<UILabel> ();
		WidgetCommonTitleBar.Create (goPanel, "Icons_PointExchange", eventData.eventMeta.titleText);
		
		points = goPanelTrans.FindChild ("Title/LabelPointValue").gameObject.GetComponent<UILabel> ();
		
		// Runs only after points and targetEventId are set, because UpdateCurrentPoint uses both.
		UpdateCurrentPoint ();
		
		DateTime dtime = EventProxy.instance.UnixTimeToDateTime (eventData.eventMeta.end);
		// The localized string is used as the DateTime format pattern for the end time.
		goPanelTrans.FindChild ("Title/LabelExpire").gameObject.GetComponent<UILabel>().text = dtime.ToString(LocalizationProxy.instance.GetKey( "PointExchange.Expire" ));
		
		int count = 0;
		List<ConfigExchange> Items = eventData.items;
		// A null or empty item list leaves count at 0, so the else branch turns LabelNoData on.
		if (Items != null && Items.Count > 0) 
		{
			count = Items.Count;
			InitParam param = new InitParam();
			param.items = Items ;
			// The buy counts are read once here; after an exchange, only the affected widget is
			// refreshed, through UpdateRemainingCount.
			param.itemsStatus = UserProxy.instance.PointsExchangeGetItemBuyCountList( eventId );
			
			WidgetCommonPageCtrlScroll.Options option = new WidgetCommonPageCtrlScroll.Options ();
			option.prefab = BundleResource.Load<GameObject> ("Prefabs/SceneUI/ScenePointExchange/PointExchangeWidget.prefab");
			// widgetCount equals items.Count, so every index passed to SetupWidget is a valid
			// index into items.
			option.widgetCount = count;
			option.setupWidget = SetupWidget;
			option.param = param;
			
			WidgetCommonPageCtrlScroll.Create (goPanel, option );
		}
		else 
		{
			GameObject goNoData = goPanel.transform.FindChild ("LabelNoData").gameObject;
			goNoData.SetActive(count == 0);
		}
	}
	
	/// <summary>
	/// The scroll calls this once per widget index. The remaining count comes from a linear search
	/// of itemsStatus for the item's id, and it stays 0 when no entry matches. For example, if
	/// items[2].itemId is 15 and the status list holds {id 15, remaining 3}, the widget gets 3.
	/// </summary>
	void SetupWidget(int index, GameObject goWidget, System.Object param) 
	{
		InitParam initParam = param as InitParam;
		ConfigExchange item = initParam.items[index];
		int remainingCount = 0;
		
		for ( int i = 0 ; i < initParam.itemsStatus.Count ; i ++ ) 
		{
			ItemBuyCount pair = initParam.itemsStatus[i];
			if ( pair.id == item.itemId ) 
			{
				remainingCount = pair.remainingCount;
				break;
			}
		}
		
		WidgetPointExchange.Setup( goWidget , item , remainingCount , OnExchangeSubmit );
	}
	
	/// <summary>
	/// Takes the left value of the pair stored for targetEventId. A missing dictionary or key gives
	/// 0. It is public and runs again after each exchange.
	/// </summary>
	public void UpdateCurrentPoint() 
	{
		currentPoint = 0;
		
		Dictionary<int, JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt>> eventStatus = GameWork.instance.FoxUser.eventStatus.eventPoints;
		if (eventStatus != null && eventStatus.ContainsKey (targetEventId)) 
		{
			JsonPair<FOX3api.JsonCompatibleMutableInt, FOX3api.JsonCompatibleMutableInt> eventStatePair = eventStatus [targetEventId];
			currentPoint = eventStatePair.left.value;
		}
		points.text = currentPoint.ToString ();
	}
	
	/// <summary>
	/// Checks cost against the cached currentPoint. With cost 500 and 300 points, the not-enough
	/// dialog opens. Otherwise the confirmation text is formatted with cost, item description,
	/// current points and points left, for example 1000 - 300 = 700.
	/// </summary>
	void OnExchangeSubmit( WidgetPointExchange widget ) 
	{
		// Stored first so that OnClickSureDialog and OnCompleteCallback know which widget the
		// player picked.
		currentItem = widget;
		if ( widget.item.cost > currentPoint ) 
		{
			// Replace turns literal backslash-n sequences in the localized text into real line
			// breaks.
			DialogOk.InitParam Param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize
			                                                     , LocalizationProxy.instance.GetKey ( "PointExchange.NotEnough.Title" )
			                                                     , LocalizationProxy.instance.GetKey ( "PointExchange.NotEnough.Text" ).Replace( "\\n" , "\n" )
			                                                     , OnClickNotEnoughDialog
			                                                     , null
			                                                     , "Normal");
			Param.messagePivot = UIWidget.Pivot.Center;
			dialog = DialogOk.Create( this.gameObject , Param );
		}
		else 
		{
			ConfigItem item = ItemProxy.instance.GetConfigItemById ( widget.item.itemId ); 
			
			DialogYesNo.InitParam Param = DialogYesNo.InitParam.Create(
				DialogBase.InitParam.defaultSize 
				, LocalizationProxy.instance.GetKey ( "PointExchange.Sure.Title" )
				, string.Format (LocalizationProxy.instance.GetKey ( "PointExchange.Sure.Text" ).Replace( "\\n" , "\n" ),widget.item.cost,item.description,currentPoint,currentPoint-widget.item.cost)
				, OnClickSureDialog
				, null
				, null
				, null
				, "Normal"
				);
			Param.messagePivot = UIWidget.Pivot.Center;
			dialog = DialogYesNo.Create(gameObject , Param);
		}
	}
	
	/// <summary>
	/// Closes whichever dialog is in the field. The result dialog also uses it as its close
	/// handler.
	/// </summary>
	public void OnClickNotEnoughDialog( System.Object param )
	{
		dialog.Close ();
	}
	
	public void OnClickSureDialog( System.Object param)
	{
		// param carries the pressed button as a boxed int. Left takes no action here; Right closes
		// the dialog and sends the exchange request.
		DialogBase.ButtonPosition btn = (DialogBase.ButtonPosition)(int)param;
		switch(btn)
		{
		case DialogBase.ButtonPosition.Left: break;
		case DialogBase.ButtonPosition.Right:
			dialog.Close ();
			PointExchangeProxy.instance.ExchangeItem( eventId , currentItem.item.itemId , OnCompleteCallback );
			break;
		}
	}
	
	/// <summary>
	/// Runs after PointExchangeProxy has stored the server's status. The points and the remaining
	/// count are re-read first, and then the result dialog shows the cost, the item description and
	/// its amount.
	/// </summary>
	public void OnCompleteCallback()
	{
		
		DebugUtils.Log ("OnCompleteCallback");
		UpdateCurrentPoint ();
		int remaining =	UserProxy.instance.PointsExchangeGetRemainingCount ( eventId, currentItem.item.itemId );
		currentItem.UpdateRemainingCount (remaining);
		
		ConfigItem icfg = ItemProxy.instance.GetConfigItemById( currentItem.item.itemId ); 
		
		IconDialog.InitParam tmpParam = IconDialog.InitParam.Create(
			DialogBase.InitParam.defaultSize 
			, LocalizationProxy.instance.GetKey ( "PointExchange.Get.Title" )
			, string.Format (LocalizationProxy.instance.GetKey ( "PointExchange.Get.Text" ).Replace( "\\n" , "\n" ) ,currentItem.item.cost, icfg.description, icfg.amount)
			, currentItem.item.itemId
			, OnClickNotEnoughDialog	//Do nothing special.  Just close the dialog.
			, null
			, "Normal"
			);
		
		tmpParam.messagePivot = UIWidget.Pivot.Center;
		dialog = IconDialog.Create(gameObject , tmpParam);
		
	}
	
}
