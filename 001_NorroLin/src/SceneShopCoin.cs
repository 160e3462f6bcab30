/*
 * Runs the item and coin shop scene. InitScene first builds the two tab pages and their
 * navigation, then requests the catalog; when it arrives, OnRequestComplete fills both pages
 * through PageShop and hides the spinner. Navigation is a looping swipe footer when point-exchange
 * events exist, and otherwise a left/right switch button with a plain footer. Either way, changing
 * tabs writes ShopProxy.mode. A purchase without an sku goes through a yes/no dialog, which stores
 * the item and the balances before purchase in fields; the completion dialog reads those fields
 * back alongside fresh values. UpdateScene ticks expiry timers each frame until the back button
 * sets isFinish.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;
using Menu;
using Header;

/// <summary>
/// Scene shop coin.
/// </summary>
public class SceneShopCoin : SceneTop<SceneShopCoin>
{
	/// <summary>
	/// Prefix for tab label keys, combined with a TabPage name such as "Shop.Tab.Coin".
	/// </summary>
	private const string tabBase = "Shop.Tab.";
	private const string topBase = "Shop.Top.";
	private enum Step
	{
		Init,
		Wait,
		End,
	}
	/// <summary>
	/// Values double as page indices: Item is 0 and Coin is 1, indexing pageTable and the swipe
	/// pages, and any point-exchange pages come after them.
	/// </summary>
	private enum TabPage
	{
		Item,
		Coin,
	}

	private Step step = Step.Init;
	private DialogBase dialog = null;
	/// <summary>
	/// The item awaiting confirmation or completion. It is set in OnRequestPurchase for items
	/// without an sku and cleared after the completion dialog or the not-enough redirect.
	/// </summary>
	private ShopProxy.Item itemInCart = null;
	/// <summary>
	/// Balance captured before purchase, shown as the "before" figure in the completion dialogs.
	/// </summary>
	private long currentCost = 0;
	private int currentAmount = 0;
	/// <summary>
	/// One cloned page per TabPage value, indexed by that value.
	/// </summary>
	private GameObject[] pageTable = null;
	/// <summary>
	/// Null until the catalog arrives in SetupWidgets.
	/// </summary>
	private WidgetShop[] expiredItems = null;
	private WidgetShop[] limitedItems = null;
	/// <summary>
	/// Tracks the communication mark so FinishScene can hide it if the scene is left before the
	/// catalog arrives.
	/// </summary>
	private bool isShowSpinner = false;
	private PointExchangeProxy.PageOption pageOpt = null;
	/// <summary>
	/// Created only when there are no point-exchange events.
	/// </summary>
	private WidgetCommonSwitchButton switchFooter = null;

	/// <summary>
	/// Init this instance.
	/// </summary>
	protected override void InitScene ()
	{
		// Visuals must come first, because the catalog completion calls SetupWidgets, which
		// indexes pageTable.
		InitVisuals();
		InitProxies();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	protected override bool UpdateScene ()
	{
		if( expiredItems != null )
		{
			for( int i = 0, iMax = expiredItems.Length; i < iMax; ++i )
			{
				expiredItems[i].UpdateExpire();
			}
		}
		return isFinish;
	}
	
	/// <summary>
	/// Finishes the scene and changes to the next one.
	/// </summary>
	protected override void FinishScene ()
	{
		if( isShowSpinner )
		{
			SingletonMono<CommMarkPanel>.instance.SetDisp(false);
		}
		SingletonMono<MenuBG>.instance.Hide(true);
		SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName, true);
	}

	private void InitProxies()
	{
		// The callback is registered before the catalog request so its completion reaches
		// OnRequestComplete.
		SingletonMono<ShopProxy>.instance.SetCompleteCallback( OnRequestComplete );
		SingletonMono<ShopProxy>.instance.GetNimbleMTXCatalog();
		PointExchangeProxy.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI());
	}

	public void SetPageOption( GameObject parent, PointExchangeProxy.PageOption opt )
	{
		// Each iteration appends one page, footer plate path and tab label to opt, so index i
		// lines up across pageTable, opt.pageTable, platePathTable and plateTextTable.
		var tabList = (TabPage[])Enum.GetValues(typeof(TabPage));
		pageTable = new GameObject[ tabList.Length ];
		for( int i = 0, iMax = tabList.Length; i < iMax; ++i )
		{
			GameObject pageObj = BundleResource.Load<GameObject>( "Prefabs/SceneUI/SceneShopCoin/ShopCoinPage.prefab" );
			if( i == 0 )
			{
				opt.platePathTable.Add( "Prefabs/SceneUI/SceneShopCoin/ShopItemSwipeFooterPlate.prefab" );
			}
			else
			{
				opt.platePathTable.Add( "Prefabs/SceneUI/SceneShopCoin/ShopCoinSwipeFooterPlate.prefab" );
			}
			// The prefab is made inactive so the clone starts hidden; visibility is chosen later
			// in InitVisuals.
			pageObj.SetActive(false);
			GameObject cloneObj = NGUITools.AddChild( parent, pageObj );
			if( i == 0 )
			{
				WidgetCommonTitleBar.Create( cloneObj, "Icons_Item", SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Top.Item") );
			}
			else
			{
				WidgetCommonTitleBar.Create( cloneObj, "Icons_Coin", SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Top.Coin") );
			}
			// Index 1, for example, gives the suffix "_01".
			cloneObj.name = pageObj.name + string.Format( "_{0:D2}", i );
			pageTable[i] = cloneObj;
			opt.pageTable.Add( cloneObj );
			opt.plateTextTable.Add( SingletonMono<LocalizationProxy>.instance.GetKey( tabBase + tabList[i].ToString() ) );
		}
	}

	/// <summary>
	/// Inits the visuals.
	/// </summary>
	private void InitVisuals()
	{
		GameObject nextParent = SingletonMono<SceneManager>.instance.GetNowSceneUI();

		SingletonMono<MenuBG>.instance.ShowBackground( "Init/SingleFiles/BG/BG_Common03.png", false );
		MenuHeader.ShowInGameObject( SingletonMono<SceneManager>.instance.GetNowSceneUI(), false );
		isShowSpinner = true;
		SingletonMono<CommMarkPanel>.instance.SetDisp(true);
		
		this.pageOpt = new PointExchangeProxy.PageOption();
		GameObject pageParent = nextParent.transform.FindChild("SwipePage").gameObject;
		SetPageOption( pageParent, pageOpt );
		// The same option object is handed on, and its final pageTable count, not the TabPage
		// count, decides how many swipe plates are shown.
		SingletonMono<PointExchangeProxy>.instance.SetPageOption( pageParent, pageOpt );
		if( SingletonMono<PointExchangeProxy>.instance.GetEventCount() > 0 )
		{
			SwipeFooter.Options opt = new SwipeFooter.Options();
			int listCount = pageOpt.pageTable.Count;
			opt.dispPlateNum = listCount;
			opt.pageTable = pageOpt.pageTable.ToArray();
			opt.platePathTable = pageOpt.platePathTable.ToArray();
			opt.callbackChange = OnSwipeChanged;
			opt.callbackSetupPlate = OnSwipeSetup;
			opt.backButtonPressed = OnBackButtonCallBack;
			opt.loop = true;
			// PointExchange starts at index 2, the first page after the two shop tabs; any other
			// mode leaves startNo unset.
			switch( SingletonMono<ShopProxy>.instance.mode )
			{
				case ShopProxy.Mode.Coin:
				opt.startNo = (int)TabPage.Coin;
				break;
				
				case ShopProxy.Mode.Item:
				opt.startNo = (int)TabPage.Item;
				break;
				
				case ShopProxy.Mode.PointExchange:
				opt.startNo = (int)Enum.GetValues( typeof(TabPage) ).Length;
				break;
			}
			SwipeFooter.Create( nextParent, opt );
		}
		else
		{
			WidgetCommonSwitchButton.Options opt = new WidgetCommonSwitchButton.Options();
			GameObject buttonParentObj = nextParent.transform.FindChild("SwitchButtonParent").gameObject;
			
			// Only Coin mode opens on the Coin page; every other mode, including PointExchange,
			// opens on Item.
			bool isItemShowCoin = (SingletonMono<ShopProxy>.instance.mode == ShopProxy.Mode.Coin);
			
			opt.LeftButtonSpriteName = "Icons_Item";
			opt.LeftButtonText = SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Top.Item");
			opt.RightButtonSpriteName = "Icons_Coin";
			opt.RightButtonText = SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Top.Coin");
			// Left selects Item and right selects Coin, updating both the shop mode and which page
			// is visible.
			opt.ToggleCallback = (isRight) =>
			{
				if( isRight == false )
				{
					SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Item;
				}
				else
				{
					SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Coin;
				}
				pageTable[(int)TabPage.Item].SetActive(!isRight);
				pageTable[(int)TabPage.Coin].SetActive(isRight);
			};
			opt.IsRightButtonSelected = isItemShowCoin;
			switchFooter = WidgetCommonSwitchButton.Create( buttonParentObj, opt );
			
			pageTable[(int)TabPage.Item].SetActive( !isItemShowCoin );
			pageTable[(int)TabPage.Coin].SetActive( isItemShowCoin );
			
			WidgetCommonFooter.Options footerOpt = new WidgetCommonFooter.Options();
			footerOpt.backButtonPressed = OnBackButtonCallBack;
			footerOpt.backType = WidgetCommonFooter.BackType.Middle;
			WidgetCommonFooter.Create( nextParent, footerOpt );
		}

		pageOpt = null;
	}

	/// <summary>
	/// Maps the swiped page to ShopProxy.mode; any index from 2 upward counts as point exchange.
	/// </summary>
	private void OnSwipeChanged( int now, int pre, GameObject nowObj, GameObject prevObj )
	{
		switch( now )
		{
			case (int)TabPage.Coin:
			SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Coin;
			break;

			case (int)TabPage.Item:
			SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Item;
			break;

			default:
			SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.PointExchange;
			break;
		}
	}
	
	private void OnSwipeSetup( int no, GameObject obj )
	{
		GameObject titlelabelObject = obj.transform.FindChild("TitleLabel").gameObject;
		UILabel titleLabel = titlelabelObject.GetComponent<UILabel>();
		// Plate number no reads the label at the same index that SetPageOption added.
		titleLabel.text = pageOpt.plateTextTable[no];
	}

	/// <summary>
	/// Shows the complete dialog.
	/// </summary>
	private void ShowBuyItemCompleteDialog()
	{
		// The balance and item count read here are after purchase, and they are shown next to
		// currentCost and currentAmount captured before it.
		long nextCost = SingletonMono<ItemProxy>.instance.GetCurrentCost( itemInCart.costType );
		int nextAmount = SingletonMono<ItemProxy>.instance.GetItemAmount( itemInCart.gameItemId );
		DialogOk.InitParam param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize, 
		                                                      SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Complete.Title" ), 
		                                                      string.Format(
			SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Complete.Message" ).Replace("\\n","\n"), 
			itemInCart.title, 
			itemInCart.GetCostTypeName(), 
			currentCost, 
			nextCost, 
			currentAmount,
			nextAmount )
		                                                      , OnClickDialogOk, null, "Normal", null );
		param.messagePivot = UIWidget.Pivot.Left;
		dialog = DialogOk.Create( gameObject, param );
		itemInCart = null;
	}

	private void ShowBuyBundleCompleteDialog()
	{
		// Bundle version: it lists the bundle contents instead of an item count.
		long nextCost = SingletonMono<ItemProxy>.instance.GetCurrentCost( itemInCart.costType );
		DialogOk.InitParam param = DialogOk.InitParam.Create( DialogBase.InitParam.defaultSize, 
		                                                      SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Complete.Title" ), 
		                                                      string.Format(
			SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.PurchaseBundle.Complete.Message" ), 
			itemInCart.title, 
			itemInCart.GetCostTypeName(), 
			currentCost, 
			nextCost, 
			CreateBundleItemsNameList( itemInCart.bundleItems ) )
		                                                      , OnClickDialogOk, null, "Normal", null );
		param.messagePivot = UIWidget.Pivot.Left;
		dialog = DialogOk.Create( gameObject, param );
		itemInCart = null;
	}

	/// <summary>
	/// Gathers the widgets of both pages; one widget can land in both the expired list and the
	/// limited list.
	/// </summary>
	private void SetupWidgets()
	{
		List<WidgetShop> totalItems = new List<WidgetShop>();
		List<WidgetShop> expiredList = new List<WidgetShop>();
		List<WidgetShop> limitedList = new List<WidgetShop>();

		totalItems.AddRange( PageShop.Setup( ShopProxy.Mode.Item, pageTable[(int)TabPage.Item], OnRequestPurchase ) );
		totalItems.AddRange( PageShop.Setup( ShopProxy.Mode.Coin, pageTable[(int)TabPage.Coin], OnRequestPurchase ) );

		for( int i = 0, iMax = totalItems.Count; i < iMax; ++i )
		{
			WidgetShop wig = totalItems[i];
			if( wig.isExpiredItem() )
			{
				expiredList.Add( wig );
			}
			if( wig.isLimitedItem() )
			{
				limitedList.Add( wig );
			}
		}

		expiredItems = expiredList.ToArray();
		limitedItems = limitedList.ToArray();
	}

	private void UpdateLimitedItems()
	{
		for( int i = 0, iMax = limitedItems.Length; i < iMax; ++i )
		{
			WidgetShop wig = limitedItems[i];
			wig.UpdateBoughtCount();
		}
	}

	/// <summary>
	/// Raises the request complete event.
	/// </summary>
	/// <param name="task">Task.</param>
	private void OnRequestComplete( ShopProxy.Task task, FOX3api.BaseDto param )
	{
		DebugUtils.Log ("OnRequestComplete!");
		// GetCatalog builds the widgets and hides the spinner. BuyBundle refreshes the limited
		// purchase counts, then shows the contents list for bundles of more than one entry, or the
		// single-item dialog otherwise. PurchaseItem, used for sku items, only refreshes counts
		// and shows no dialog.
		switch( task )
		{
			case ShopProxy.Task.GetCatalog:
			SetupWidgets();
			SingletonMono<CommMarkPanel>.instance.SetDisp(false);
			isShowSpinner = false;
			break;

			case ShopProxy.Task.BuyItem:
			ShowBuyItemCompleteDialog();
			break;

			case ShopProxy.Task.BuyBundle:
			UpdateLimitedItems();
			if( itemInCart.bundleItems.Count > 1 )
			{
				ShowBuyBundleCompleteDialog();
			}
			else
			{
				ShowBuyItemCompleteDialog();
			}
			break;

			case ShopProxy.Task.PurchaseItem:
			UpdateLimitedItems();
			break;

			default:
			break;
		}
	}

	public void OnClickDialogOk( object param )
	{
		// Closes whichever dialog was stored last in dialog.
		dialog.Close();
	}

	private void OnBackButtonCallBack( object param )
	{
		// Sets the target scene for FinishScene and marks the scene as done, which UpdateScene
		// then returns.
		nextSceneName = SingletonMono<SceneManager>.instance.GetPrevSceneName();
		isFinish = true;
	}

	private void TabCallback( string tabName, int tabIndex )
	{
	}

	/// <summary>
	/// Builds one line per entry, multiplying the bundle amount by the configured amount: 2 packs
	/// of an item configured as 5 gives "x10".
	/// </summary>
	private string CreateBundleItemsNameList( List<FOX3api.IncludedItem> bundleItems )
	{
		string names = String.Empty;
		for( int i = 0, iMax = bundleItems.Count; i < iMax; ++i )
		{
			FOX3api.IncludedItem inItem = bundleItems[i];
			FOX3api.ConfigItem conItem = SingletonMono<ItemProxy>.instance.GetConfigItemById( inItem.itemId );
			names += conItem.description + " x" + inItem.amount * conItem.amount + "\n";
		}
		return names;
	}
	
	/// <summary>
	/// Items with an sku are sent straight to PurchaseItem without confirmation. Other items are
	/// checked against the balance for their cost type: a balance of 80 for a price of 100 opens
	/// the not-enough dialog. An item with gameItemId above 0 gets the single-item confirmation,
	/// and anything else gets the bundle confirmation.
	/// </summary>
	private void OnRequestPurchase( ShopProxy.Item item )
	{
		if( string.IsNullOrEmpty( item.sku ) == false )
		{
			SingletonMono<ShopProxy>.instance.PurchaseItem(item);
		}
		else
		{
			DialogYesNo.InitParam param = null;
			currentCost = SingletonMono<ItemProxy>.instance.GetCurrentCost( item.costType );
			string costName = item.GetCostTypeName();
			itemInCart = item;

			// A balance exactly equal to the price is enough to proceed.
			if( currentCost < item.priceDecimal )
			{
				param = DialogYesNo.InitParam.Create( DialogBase.InitParam.defaultSize, 
				                                      string.Format( SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.NotEnough.Title" ), costName ), 
				                                      string.Format(
					SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.NotEnough.Message" ).Replace("\\n","\n"), 
					item.title, 
					costName, 
					item.priceDecimal, 
					currentCost )
				                                      , OnClickNotEnoughDialog, null, null, null, "Normal", null );
			}
			else if( item.gameItemId > 0 )
			{
				// currentAmount is only refreshed on this branch.
				currentAmount = SingletonMono<ItemProxy>.instance.GetItemAmount( item.gameItemId );
				param = DialogYesNo.InitParam.Create( DialogBase.InitParam.defaultSize, 
				                                      SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Sure.Title" ), 
				                                      string.Format(
					SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Sure.Message" ).Replace("\\n","\n"), 
					item.title, 
					costName, 
					item.priceDecimal, 
					currentCost )
				                                      , OnClickPurchaseDialog, null, null, null, "Normal", null );
			}
			else
			{
				param = DialogYesNo.InitParam.Create( DialogBase.InitParam.defaultSize, 
				                                      SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.Purchase.Sure.Title" ), 
				                                      string.Format(
					SingletonMono<LocalizationProxy>.instance.GetKey( "Shop.PurchaseBundle.Sure.Message" ).Replace("\\n","\n"), 
					item.title, 
					costName, 
					item.priceDecimal, 
					currentCost, 
					CreateBundleItemsNameList( item.bundleItems ) )
				                                      , OnClickPurchaseDialog, null, null, null, "Normal", null );
			}
			param.messagePivot = UIWidget.Pivot.Left;
			dialog = DialogYesNo.Create( gameObject, param );
		}
	}

	private void onForceSwipeFinished( object param )
	{
		// Releases the collision mask that was turned on before the forced swipe.
		SingletonMono<MenuCollisionMask>.instance.Off();
	}

	private void OnClickNotEnoughDialog( object param )
	{
		// Right closes the dialog and takes the user to the Coin tab. With events, it swipes to
		// page 1 while input is masked until the swipe ends; without them, it selects the right
		// button of the switch. Left does nothing here.
		DialogBase.ButtonPosition btn = (DialogBase.ButtonPosition)param;

		switch( btn )
		{
			case DialogBase.ButtonPosition.Right:
			dialog.Close();
			if( SingletonMono<PointExchangeProxy>.instance.GetEventCount() > 0 )
			{
				SingletonMono<MenuCollisionMask>.instance.On();
				SwipeFooter.current.RegistForceSwipe( 1, onForceSwipeFinished, null );
			}
			else
			{
				switchFooter.SetButton(true);
			}
			itemInCart = null;
			break;

			case DialogBase.ButtonPosition.Left:
			break;

			default:
			break;
		}
	}

	private void OnClickPurchaseDialog( object param )
	{
		// Right closes the dialog and purchases the stored item, and the result returns through
		// OnRequestComplete. Left does nothing here.
		DialogBase.ButtonPosition btn = (DialogBase.ButtonPosition)param;

		switch( btn )
		{
			case DialogBase.ButtonPosition.Right:
			dialog.Close();
			SingletonMono<ShopProxy>.instance.PurchaseItem(itemInCart);
			break;
			
			case DialogBase.ButtonPosition.Left:
			break;
			
			default:
			break;
		}
	}
}
