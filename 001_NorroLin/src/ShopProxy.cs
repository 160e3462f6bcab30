using UnityEngine;
using System.Collections.Generic;
using System;
using Torravan;
using FOX3api;
using Pathfinding.Serialization.JsonFx;
using Menu;

public class ShopProxy : BaseProxy<ShopProxy> {

	public ShopProxy ()
	{
	}

	private NimbleBridge_NotificationListener notificationListener;
	private NimbleBridge_MTXTransaction[] recoveredTransactions;
	private NimbleBridge_MTXCatalogItem[] catalogItems;
	private NimbleBridge_MTXTransaction currentTransaction;

	public enum Mode {
		Coin,
		Item,
		PointExchange
	}
	
	public enum Task {
		GetCatalog,
		BuyItem,
		PurchaseItem,
		BuyBundle,
	}
	
	public delegate void ShopCallback(Task task, BaseDto result);
	
	public Dictionary<Mode, List<Item>> items { get; protected set; }
	public Mode mode {get; set;}
	public Item itemInCart { get; protected set; }

	private ShopCallback completeCallback;

	private List<int> omakeItems;
	
	private List<DialogOk.InitParam> initParams = new List<DialogOk.InitParam>();
	
	#region Logging
	
	private static void Log(string str)
	{
#if ENABLE_LOG
		DebugUtils.Log("ShopProxy:" + str);
#endif
	}
	
	#endregion

	public static ShopProxy Create(GameObject go)
	{
		ShopProxy proxy = go.AddComponent<ShopProxy>();
		proxy.InitProxy();
		return proxy;
	}

	protected override void InitProxy()
	{
		items = new Dictionary<Mode, List<Item>>();
		
		notificationListener = new NimbleBridge_NotificationListener(MTXNotificationCallback);
		NimbleBridge_NotificationCenter.RegisterListener(
			NimbleBridge_MTX.NOTIFICATION_REFRESH_CATALOG_FINISHED,
			notificationListener
		);
		NimbleBridge_NotificationCenter.RegisterListener(
			NimbleBridge_MTX.NOTIFICATION_RESTORE_PURCHASED_TRANSACTIONS_FINISHED,
			notificationListener
		);
		NimbleBridge_NotificationCenter.RegisterListener(
			NimbleBridge_MTX.NOTIFICATION_TRANSACTIONS_RECOVERED,
			notificationListener
		);
		
		// ネイティブから返ってくるメソッドはメインのスレッドでないので、同一スレッドを発生させるヘルパーを作る
		GameObject nimbleCallbackHelper = GameObject.Find("/NimbleCallbackHelper");
		nimbleCallbackHelper.transform.parent = GameObject.Find("/Boot/Resident").transform;
		
		recoveredTransactions = NimbleBridge_MTX.GetComponent().GetRecoveredTransactions();
		Log("recoveredTransactions:" + recoveredTransactions);
		
		httpSendRequest = HttpSendRequest.Create(this.getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
		httpSendRequest.SetPeekFailedCallback(OnPeekHttpFailed);
	}

	protected override void ResetProxy()
	{
	
	}

	protected override void DestroyProxy()
	{
	
	}

	public void SetEventCallback(BaseProxy<ShopProxy>.RequestCompleted callback)
	{
	}
	
	private class ItemInfoParam
	{
		public ConfigShopItem shopItem;
		public NimbleBridge_MTXCatalogItem catalogItem;
		public ConfigGoogleItem googleItem;

		public ItemInfoParam (ConfigShopItem shopItem)
		{
			this.shopItem = shopItem;
		}

		public ItemInfoParam (NimbleBridge_MTXCatalogItem catalogItem)
		{
			this.catalogItem = catalogItem;
		}
	}
	
	private Item SetItemInfo(int gameItemId, ItemInfoParam param)
	{
		var itemInfo = ItemProxy.instance.GetInformationById(gameItemId);
		if (itemInfo == null)
		{
			return null;
		}
		var item = new Item();
		ConfigItem configItem = itemInfo.configItem;
		item.title = configItem.description;
		item.details = configItem.subdescription;
		item.amount = configItem.amount;
		item.imageName = configItem.imageName;
		item.saleRibbon = null;
		item.gameItemId = gameItemId;

		if (param.shopItem != null)
		{
			var shopItem = param.shopItem;
			item.shopId = shopItem.shopId;
			item.id = shopItem.id;
			item.costType = shopItem.priceType;
			item.priceDecimal = shopItem.price;
			item.price = string.Format("x{0:#,0}", item.priceDecimal);
		}
		if (param.catalogItem != null)
		{
			var catalogItem = param.catalogItem;
			item.sku = catalogItem.GetSku();
			item.priceDecimal = (int)catalogItem.GetPriceDecimal();
			item.price = catalogItem.GetPriceWithCurrencyAndFormat();
		}

		return item;
	}

	public void DisplayDebugInfomation()
	{
	}

	private bool SetShopEventInfo(List<Item> list)
	{
		var clientEvents = EventProxy.instance.GetShopEvents();

		if (clientEvents == null)
		{
			return false;
		}

		for (int i = 0, size = clientEvents.Count; i < size; i++)
		{
			var clientEvent = clientEvents[i];

			for (int j = 0, jsize = clientEvent.items.Count; j < jsize; j++)
			{
				var item = clientEvent.items[j].item;
				
				Item foundItem = list.Find(delegate(Item x) {
					return x.gameItemId == item.targetItemId;
				});
				
				if (foundItem != null) {
					int boughtCount = GetEventBoughtCount(clientEvent.id, foundItem.gameItemId);
					if (boughtCount < item.limit) {
						foundItem.id = clientEvent.id;
						foundItem.saleRibbon = item.eyeCatcher;
						foundItem.limit = item.limit;
						foundItem.boughtCount = boughtCount;
						foundItem.filterGroupId = item.filterGroupId;
						foundItem.end = clientEvent.eventMeta.end;
						foundItem.showRemainingTime = clientEvent.showRemainingTime;
						foundItem.detailsExtra = item.discountText;
					}
				}
			}
		}
		
		return true;
	}

	private int GetEventBoughtCount(int eventId, int itemId = -1) {
		if (itemId == -1) {
			itemId = eventId;
		}
		var shopEventLimits = GameWork.instance.FoxUser.eventStatus.shopEventLimits;
		if (shopEventLimits.ContainsKey (eventId)) {
			var eventItemCount = shopEventLimits [eventId];
			if (eventItemCount.ContainsKey (itemId)) {
				return eventItemCount [itemId].right;
			}
		}
		return 0;
	}
	
	private List<Item> CreateNotIAPCatalogInfo() {
		var retList = new List<Item>();
		
		var md = ServerMasterData.GetDatabase();
		foreach (ConfigShopItem item in md.ConfigShops.configShopItem) {
			Item addItem = SetItemInfo(item.gameItemId, new ItemInfoParam(item));
			if (addItem != null) {
				retList.Add(addItem);
			}
		}
		return retList;
	}
	
	private List<Item> CreateBundleEventInto() {
		var retList = new List<Item>();
		var ClientShopBundleEvents = EventProxy.instance.GetShopBundleEvents();
		for (int i = 0, size = ClientShopBundleEvents.Count; i < size; i++)
		{
			var clientEvent = ClientShopBundleEvents[i];

			var item = new Item();
			item.title = clientEvent.titleText;
			item.details = clientEvent.detailsText;
			item.id = clientEvent.id;
			item.costType = clientEvent.priceType;
			item.priceDecimal = clientEvent.price;
			item.price = string.Format("x{0:#,0}", item.priceDecimal);
			item.amount = 0;
			item.limit = clientEvent.limit;
			item.boughtCount = GetEventBoughtCount(item.id);
			item.filterGroupId = clientEvent.filterGroupId;
			item.end = clientEvent.eventMeta.end;
			item.bundleItems = clientEvent.bundleItems;
			if (item.bundleItems.Count == 1) {
				var itemInformation = ItemProxy.instance.GetInformationById (item.bundleItems [0].itemId);
				if (itemInformation != null) {
					ConfigItem confItem = itemInformation.configItem;
					item.gameItemId = item.bundleItems [0].itemId;
					item.title = confItem.description;
					item.details = confItem.subdescription;
					item.amount = confItem.amount;
				}
			}

			retList.Add(item);
		}
		return retList;
	}

	public void GetNimbleMTXCatalog() {
		Log("GetNimbleMTXCatalog");
		
		catalogRequested = true;
		items[Mode.Coin] = null;
		CommMarkPanel.instance.SetDisp(true);
		NimbleBridge_MTX.GetComponent().RefreshAvailableCatalogItems();
	}
	
	private void UpdateCatalogInfo() {
		Log("UpdateCatalogInfo");
		catalogItems = NimbleBridge_MTX.GetComponent().GetAvailableCatalogItems();
		
		items[Mode.Coin] = new List<Item>();
		
		foreach (NimbleBridge_MTXCatalogItem catalogItem in catalogItems) {
			Log("SKU:" + catalogItem.GetSku() + " title:" + catalogItem.GetTitle() + " price:" + catalogItem.GetPriceWithCurrencyAndFormat());
			int itemId = FindItemIdBySKU(catalogItem.GetSku());
			Item item = SetItemInfo(itemId, new ItemInfoParam(catalogItem));
			if (item != null)
			{
				items[Mode.Coin].Add(item);
			}
		}
		items[Mode.Coin].Sort((Item x, Item y) => {
			if (!string.IsNullOrEmpty(x.saleRibbon) && string.IsNullOrEmpty(y.saleRibbon)) {
				return -1;
			} else 	if (string.IsNullOrEmpty(x.saleRibbon) && !string.IsNullOrEmpty(y.saleRibbon)) {
				return 1;
			}
			return x.priceDecimal - y.priceDecimal;
		});
		if (SetShopEventInfo(items[Mode.Coin])) {
			// ポイント
			items[Mode.Item] = new List<Item>();
			items[Mode.Item].AddRange(CreateNotIAPCatalogInfo());
			// バンドル
			items[Mode.Item].AddRange(CreateBundleEventInto());
		}
		if (completeCallback != null)
		{
			completeCallback(Task.GetCatalog, null);
		}
		RetryRecoverdTransactions();
	}
	
	private int FindItemIdBySKU(string sku) {
		var md = ServerMasterData.GetDatabase ();
		if (md.ConfigStore != null && md.ConfigStore.configGoogleItem != null) {
			for (int i = 0; i < md.ConfigStore.configGoogleItem.Count; i++) {
				var item = md.ConfigStore.configGoogleItem[i];
				if (item.id == sku) {
					return item.gameItemId;
				}
			}
		}
		return -1;
	}
	
	public Item FindItemByShopAndItemId(int shopId, int itemId)
	{
		foreach (Item item in items[Mode.Item])
		{
			if (item.shopId == shopId && item.gameItemId == itemId)
			{
				return item;
			}
		}
		return null;
	}

	private Item FindItemBySKU(string sku)
	{
		var list = items[Mode.Coin];
		for (int i = 0, size = list.Count; i < size; i++)
		{
			if (list[i].sku == sku)
			{
				return list[i];
			}
		}
		return null;
	}
	
	private void UpdatePurchases() {
	}
	
	public void PurchaseItem(Item item) {
		
		itemInCart = item;
		
		if (string.IsNullOrEmpty(item.sku)) {
			// itemでは購入できるか判定しない
			MenuCollisionMask.instance.On();
			if (item.bundleItems == null) {
				BuyItemInDto param = new BuyItemInDto();
				param.itemId = item.id;
				param.shopId = item.shopId;
				httpSendRequest.Send<BuyItemOutDto>(HttpCommand.buy_item, param);
			} else {
				BuyBundleInDto param = new BuyBundleInDto();
				param.bundleId = item.id;
				httpSendRequest.Send<BuyBundleOutDto>(HttpCommand.buy_bundle, param);
			}
		} else {
			Log("PurchaseItem:" + item.sku);
			NimbleBridge_Error err = NimbleBridge_MTX.GetComponent().PurchaseItem(item.sku, OnUnverifiedReceiptReceived, OnPurchaseComplete);
			if (!err.IsNull()) {
				Log("Error making purchase item call, " + err.GetReason() + ":" + err.GetCode());
				OnNimbleError("PurchaseItem", err);
			} else	{
				CommMarkPanel.instance.SetDisp(true);
				MenuCollisionMask.instance.On();
			}
		}
	}

	private void UpdateBundleBoughtCount() {
		if (itemInCart != null && itemInCart.limit > 0) {
			var id = itemInCart.id;
			var boughtCount = GetEventBoughtCount(itemInCart.id);
			foreach (var list in items) {
				for (int i = 0, size = list.Value.Count; i < size; i++) {
					var item = list.Value[i];
					if (item.limit > 0) {
						if (item.id == id) {
							item.boughtCount = boughtCount;
						}
					}
				}
			}
		}
	}
	
	private void UpdateShopBoughtCount() {
		if (itemInCart != null && itemInCart.limit > 0) {
			var id = itemInCart.id;
			var gameItemId = itemInCart.gameItemId;
			var boughtCount = GetEventBoughtCount(itemInCart.id, itemInCart.gameItemId);
			
			foreach (var list in items) {
				for (int i = 0, size = list.Value.Count; i < size; i++) {
					var item = list.Value[i];
					if (item.limit > 0) {
						if (item.id == id && item.gameItemId == gameItemId) {
							item.boughtCount = boughtCount;
						}
					}
				}
			}
		}
	}
	
	private void OnUnverifiedReceiptReceived(NimbleBridge_MTXTransaction transaction) {
		Log("Unverified receipt received for item: " + transaction.GetItemSku());
	}
	
	private void OnPurchaseComplete(NimbleBridge_MTXTransaction transaction) {
		CommMarkPanel.instance.SetDisp(false);
		if (transaction.GetError().IsNull()) {
			Log("Purchase success");
			ItemGrant(transaction);
		} else {
			Log("Purchase failed, SKU: " + transaction.GetItemSku() + ", " + transaction.GetError().GetReason());
			OnNimbleError("PurchaseComplete", transaction.GetError());
			Finalize(transaction);
		}
	}
	
	private void ItemGrant(NimbleBridge_MTXTransaction transaction) {
		Log("ItemGrant");
		
		ApplyReceiptInputDto param = new ApplyReceiptInputDto();
		param.receipt = transaction.GetReceipt() ;
		var additionalInfo = transaction.GetAdditionalInfo();
		var localCurrency = "";
		try {
			var jsonObject = JsonReader.Deserialize(additionalInfo) as Dictionary<string, object>;
			if (jsonObject.ContainsKey("localCurrency")) {
				localCurrency = (string)jsonObject["localCurrency"];
			}
			if (jsonObject.ContainsKey("purchaseData")) {
				param.googleSignedData = (string)jsonObject["purchaseData"];
			}
		} catch (Exception e) {
			DebugUtils.LogError(e.ToString());
		}
		// priceを合わせてGoogleMarketのpriceの正当性も確認
		param.currency = localCurrency + ";" + this.FindItemBySKU(transaction.GetItemSku()).price;
		// 支払い情報を支払ったら送る
		SingletonMono<AnalyticsProxy>.instance.TrackEvent("Catalog","Purchase");
		currentTransaction = transaction;
		httpSendRequest.Send<ApplyReceiptOutputDto>(HttpCommand.apply_receipt, param);
	}
	
	private void ItemGranted(NimbleBridge_MTXTransaction transaction) {
		Log("ItemGranted");

		NimbleBridge_MTXCatalogItem catalogItem = null;
		string transactionSku = transaction.GetItemSku();
		foreach (NimbleBridge_MTXCatalogItem tmpCatalogItem in catalogItems) {
			if (tmpCatalogItem.GetSku() == transactionSku) {
				catalogItem = tmpCatalogItem;
				break;
			}
		}
		
		NimbleBridge_MTXCatalogItem.Type itemType = default(NimbleBridge_MTXCatalogItem.Type);
		if (catalogItem != null) {
			itemType = catalogItem.GetItemType();
		}
		
		NimbleBridge_Error err = NimbleBridge_MTX.GetComponent().ItemGranted(transaction.GetTransactionId(), itemType, OnItemGranted);
		
		if (!err.IsNull()) {
			Log("Error making itemGranted call, " + err.GetReason());
			OnNimbleError("ItemGranted", err);
			Finalize(transaction);
		}
	}
	
	private void OnItemGranted(NimbleBridge_MTXTransaction transaction) {
		Log("OnItemGranted");
		
		if (transaction.GetError().IsNull()) {
			Log("Item grant success");
			Finalize(transaction);
		} else {
			Log("Item grant error");
			OnNimbleError("OnItemGranted", transaction.GetError());
			Finalize(transaction);
		}
	}
	
	private void Retry(NimbleBridge_MTXTransaction transaction) {
		Log("Retry");
		
		NimbleBridge_Error err = NimbleBridge_MTX.GetComponent().ResumeTransaction(transaction.GetTransactionId(), OnUnverifiedReceiptReceived, OnPurchaseComplete, OnItemGranted, OnFinalize);
		
		if (!err.IsNull()) {
			Log("Error making resumeTransaction call, " + err.GetReason());
			OnNimbleError("Retry", err);
		}
	}

	public bool isRecoverdTransactionsExists()
	{ 
		if (recoveredTransactions != null && recoveredTransactions.Length > 0) {
			return true;
		}

		return false;
	}

	public void RetryRecoverdTransactions() {
		//トランザクションリカバリが必要な場合
		Log ("RetryRecoverdTransactions()");
		if (isRecoverdTransactionsExists()) {
			Retry (recoveredTransactions [0]);
			return;
		}
	}

	private void Finalize(NimbleBridge_MTXTransaction transaction) {
		Log("Finalize");
		CommMarkPanel.instance.SetDisp(true);
		NimbleBridge_MTX.GetComponent().FinalizeTransaction(transaction.GetTransactionId(), OnFinalize);
	}
	
	private void OnFinalize(NimbleBridge_MTXTransaction transaction) {
		Log("OnFinalize");
		
		if (transaction.GetError().IsNull()) {
			Log("Finalize successful for transaction for SKU, " + transaction.GetItemSku());
		} else {
			Log("Finalized transaction with error for SKU, " + transaction.GetItemSku());
		}
		
		Dismiss(transaction);
	}
	
	private void Dismiss(NimbleBridge_MTXTransaction transaction) {
		CommMarkPanel.instance.SetDisp(false);
		MenuCollisionMask.instance.Off();

		Log("Dismiss");
		
		if (transaction.GetError().IsNull()) {
			Item item = FindItemBySKU(transaction.GetItemSku());
			if (item != null) {
				if (omakeItems == null || omakeItems.Count == 0) {
					ShowPurchasedDialog(
						LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.Title"),
						string.Format(LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.ShortText"), item.title, item.amount));
				} else {
					string addMessage = string.Empty;
					int count = omakeItems.Count;
					bool isFirst = true;
					for (int i = 0; i < count; i++) {
						ConfigItem omakeItem = ItemProxy.instance.GetConfigItemById(omakeItems[i]);
						if (omakeItem != null) {
							if (isFirst) {
								isFirst = false;
							} else {
								addMessage += "\n";
							}
							addMessage += omakeItem.description + " x" + omakeItem.amount;
						}
					}
					ShowPurchasedDialog(
						LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.Title"),
						string.Format(LocalizationProxy.instance.GetKey("Shop.Purchase.Complete.ShortTextOmake"), item.title, item.amount, addMessage));
				}
			}
		}

		UpdatePurchases();
		recoveredTransactions = NimbleBridge_MTX.GetComponent().GetRecoveredTransactions();
		RetryRecoverdTransactions();
	}

	public void SetCompleteCallback(ShopCallback callback)
	{
		completeCallback = callback;
	}
	
	void OnNimbleError(string title, NimbleBridge_Error error)
	{
		int code = (int)error.GetCode();
		DebugUtils.Log ("Error making purchase item call, " + error.GetReason() + ":" + error.GetCode());
		switch(code){
		case (int)NimbleBridge_MTXError.Code.TRANSACTION_USER_CANCELED:
		case (int)NimbleBridge_Error.Code.TRANSACTION_USER_CANCELED:
			ShowErrorDialog(
				title,
				LocalizationProxy.instance.GetKey("Shop.Error.MTX.Canceled")
			);
			break;
		default:
			ShowErrorDialog(
				title,
				LocalizationProxy.instance.GetKey("Shop.Error.MTX.Error")
			);
			break;
		}
	}
	
	DialogBase dialog;
	
	private void ShowErrorDialog(string title, string msg) {
		var initParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, LocalizationProxy.instance.GetKey("Shop.Error.MTX.Title"), msg, OnClickDialogOk, null, "Normal");
		if (dialog == null) {
			dialog = DialogOk.Create(gameObject, initParam);
		} else {
			initParams.Add(initParam);
		}
	}
	
	private void ShowPurchasedDialog(string title, string msg) {
		var initParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, title, msg, OnClickDialogPurchased, null, "Normal");
		if (dialog == null) {
			dialog = DialogOk.Create(gameObject, initParam);
		} else {
			initParams.Add(initParam);
		}
	}

	private void ShowGetCatalogErrorDialog(string error) {
		string title = string.Empty;;
		string msg = string.Empty;;
		if (error == NimbleBridge_Error.Code.NETWORK_NO_CONNECTION.ToString()) {
			title = LocalizationProxy.instance.GetKey("Http.Error.Title.NETWORK_DISABLED");
			msg = LocalizationProxy.instance.GetKey("Http.Error.Disabled.Message");
		} else if (error == NimbleBridge_MTXError.Code.BILLING_NOT_AVAILABLE.ToString()) {
			title = LocalizationProxy.instance.GetKey("Shop.Error.MTX.Title");
			msg = LocalizationProxy.instance.GetKey("Shop.Error.MTX.BillingNotAvailable");
		} else {
			title = LocalizationProxy.instance.GetKey("Shop.Error.MTX.Title");
			msg = LocalizationProxy.instance.GetKey("Shop.Error.MTX.GetCatalog");
		}
		var initParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, title, msg, OnClickDialogGetCatalogError, null, "Normal");
		if (dialog == null) {
			dialog = DialogOk.Create(gameObject, initParam);
			dialog.ChangeParentResident();
		} else {
			initParams.Add(initParam);
		}
	}

	private void OnClickDialogGetCatalogError(object param) {
		dialog.Close (OnCloseDialogGetCatalogError);
	}
	
	public void OnCloseDialogGetCatalogError(object param) {
		OnOkDialogClosed (param);
		SceneManager.instance.ChangeScene (SceneManager.SceneName.Title, true);
	}
	
	private void OnHttpSuccess(BaseDto param) {
		DebugUtils.Log ("ShopProxy:OnHttpSuccess");
		switch (httpSendRequest.lastCommand) {
		case HttpCommand.buy_item:
			UpdateBundleBoughtCount ();
			if (completeCallback != null) {
				completeCallback (Task.BuyItem, param);
			}
			MenuCollisionMask.instance.Off ();
			itemInCart = null;
			break;
		case HttpCommand.buy_bundle:
			UpdateBundleBoughtCount ();
			if (completeCallback != null) {
				completeCallback (Task.BuyBundle, param);
			}
			MenuCollisionMask.instance.Off ();
			itemInCart = null;
			break;
		case HttpCommand.apply_receipt:
			var ret = param as ApplyReceiptOutputDto;
			omakeItems = ret.omakeItems;
			ItemGranted (currentTransaction);
			break;
		}
	}

	private HttpResponseError OnPeekHttpFailed(HttpResponseError err) {
		if (err.type == "EVENT_NOT_ACTIVE") {
			err.handling = HttpResponseError.Handling.CUSTOM;
			ShowErrorDialog(
				LocalizationProxy.instance.GetKey("Shop.Error.MTX.Title"),
				LocalizationProxy.instance.GetKey("Shop.Error.Expired.Text")
			);
			return err;
		}
		return null;
	}
	
	private void OnHttpFailed(BaseDto param) {
		HttpResponseError error = param as HttpResponseError;
		if (error.handling == HttpResponseError.Handling.OK_DIALOG) {
			MenuCollisionMask.instance.Off ();
			itemInCart = null;
		} else {
			DebugUtils.LogWarning("ShopProxy:OnHttpFailed\nMessage:" + error.message + "\nDetails:" + error.details + "\nHandling:" + error.handling);
		}
	}
	
	public void OnOkDialogClosed(object param)
	{
		if (initParams.Count == 0) {
			dialog = null;
		} else {
			dialog = DialogOk.Create(gameObject, initParams[0]);
			initParams.RemoveAt(0);
		}
	}
	
	public void OnClickDialogOk(object param)
	{
		dialog.Close(OnOkDialogClosed);
	}
	
	public void OnClickDialogPurchased(object param)
	{
		OnClickDialogOk(param);
		UpdateShopBoughtCount ();
		completeCallback (Task.PurchaseItem, null);
		itemInCart = null;
	}

	private bool catalogRequested;
	
	private void MTXNotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener) {
		CommMarkPanel.instance.SetDisp(false);
		Log("MTXNotificationCallback");
		if (name == NimbleBridge_MTX.NOTIFICATION_REFRESH_CATALOG_FINISHED) {
			
			Log("NimbleBridge_MTX.NOTIFICATION_REFRESH_CATALOG_FINISHED");
			if (catalogRequested) {
				if ((string)userData["result"] == "0") {
					CommMarkPanel.instance.SetDisp(false);
					string error = userData["error"].ToString();
					if (error == ((int)NimbleBridge_MTXError.Code.BILLING_NOT_AVAILABLE).ToString()) {
						Log("Billing is not available on this device.");
					} else {
						Log("Refresh catalog items error: " + error);
						ShowGetCatalogErrorDialog(error);
					}
				} else {
					UpdateCatalogInfo();
					Log("Catalog refreshed");
				}
			}
		} else if (name == NimbleBridge_MTX.NOTIFICATION_RESTORE_PURCHASED_TRANSACTIONS_FINISHED) {
			
			if ((string)userData["result"] == "0") {
				Log("Restore purchases error: " + userData["error"]);
			} else {
				UpdatePurchases();
				Log("Purchases restored");
			}
		} else if (name == NimbleBridge_MTX.NOTIFICATION_TRANSACTIONS_RECOVERED) {
			
			recoveredTransactions = NimbleBridge_MTX.GetComponent().GetRecoveredTransactions();
			Log("Transactions Recovered");
		}

		catalogRequested = false;
	}

	public string GetCostString(int amount, ConfigCostType configCostType) {
		if (amount == 0) {
			return LocalizationProxy.instance.GetKey ("Kadai.Cost.None");
		}
		return LocalizationProxy.instance.GetKey ("Kadai.Cost", new string[2]{ amount.ToThousandsString (), GetCostTypeString (configCostType) });
	}

	public string GetCostTypeString(ConfigCostType configCostType) {
		string costType = string.Empty;
		switch (configCostType) {
		case ConfigCostType.COINS:
				costType = LocalizationProxy.instance.GetKey ("CostType.COINS");
				break;
		case ConfigCostType.SCOUT:
				costType = LocalizationProxy.instance.GetKey ("CostType.SCOUT");
				break;
		case ConfigCostType.FIFA:
				costType = LocalizationProxy.instance.GetKey ("CostType.FIFA");
				break;
		case ConfigCostType.TRAINING:
				costType = LocalizationProxy.instance.GetKey ("CostType.TRAINING");
				break;
		case ConfigCostType.TICKET:
				costType = LocalizationProxy.instance.GetKey ("CostType.TICKET");
				break;
		case ConfigCostType.PLAYER:
				costType = LocalizationProxy.instance.GetKey ("CostType.PLAYER");
				break;
		}
		return costType;
	}

	public string GetCostTypeAmount(ConfigCostType configCostType, int costAmount) {
		switch (configCostType) {
		case ConfigCostType.COINS:
				return LocalizationProxy.instance.GetKey ("CostType.COINS.Amount", new string[1]{ costAmount.ToString () });
		case ConfigCostType.SCOUT:
				return LocalizationProxy.instance.GetKey ("CostType.SCOUT.Amount", new string[1]{ costAmount.ToString () });
		case ConfigCostType.FIFA:
				return LocalizationProxy.instance.GetKey ("CostType.FIFA.Amount", new string[1]{ costAmount.ToString () });
		case ConfigCostType.TRAINING:
				return LocalizationProxy.instance.GetKey ("CostType.TRAINING.Amount", new string[1]{ costAmount.ToString () });
		case ConfigCostType.TICKET:
				return LocalizationProxy.instance.GetKey ("CostType.TICKET.Amount", new string[1]{ costAmount.ToString () });
		case ConfigCostType.PLAYER:
				return LocalizationProxy.instance.GetKey ("CostType.PLAYER.Amount", new string[1]{ costAmount.ToString () });
		default:
			return costAmount.ToString ();
		}
	}
	
	#region Calc Remain Time ---------------
	private TimeSpan CalcRemainTime(long timecount)
	{
		var remainTime = new TimeSpan (0);
		if (timecount <= 0)
			return remainTime;
		
		var dt = HttpSendRequest.GetCurrentDateTime ();
		var pasttime = HttpSendRequest.ConvertLongToDateTime ((long)timecount);
		// コンバートした時間がおかしい時には処理しない
		if (dt > pasttime) {
			return remainTime;
		}
		remainTime = pasttime - dt;
		
		return remainTime;
	}
	
	public string CalcRemainString(long timecount)
	{
		var remainTime = CalcRemainTime (timecount);
		if (timecount == 0) {
			return string.Empty;
		}
		if (remainTime.Seconds != 0) {
			remainTime += new TimeSpan (0, 0, (60 - remainTime.Seconds));
		}
		var remainDays = (int)remainTime.TotalDays;
		var remainText = string.Empty;
		if (remainDays > 31) {
			return string.Empty;
		}
		if (remainDays > 0) {
			var fmt = LocalizationProxy.instance.GetKey("Time.StringFormat.RemainTime.Day");
			remainText = string.Format(fmt, remainDays);
		}
		else {
			var fmt = LocalizationProxy.instance.GetKey("Time.StringFormat.RemainTime.Hour");
			remainText = string.Format(fmt,
			                           remainTime.Hours,
			                           remainTime.Minutes);
		}
		return remainText;
	}
	#endregion // Calc Remain Time ---------------

	public class Item
	{
		public string title;
		public string details;
		public string detailsExtra;
		public string sku;
		public int gameItemId;
		public int shopId;
		public int id;
		public string imageName;
		public ConfigShopCostType costType;
		public string price;
		public int priceDecimal;
		public int amount;
		public string saleRibbon;
		public int limit;
		public int boughtCount;
		public int filterGroupId;
		public long end;
		public List<IncludedItem> bundleItems;
		public bool showRemainingTime;

		public string GetCostTypeName()
		{
			return LocalizationProxy.instance.GetKey("Shop.CostName." + costType.ToString());
		}

		public string GetCostUnitName()
		{
			return LocalizationProxy.instance.GetKey("Shop.CostUnit." + costType.ToString());
		}
	}
}
