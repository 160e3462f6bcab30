// Stand-in for the Nimble SDK's store (MTX) component: lists the game's store products and answers every purchase unpaid (user canceled) unless a test has marked it paid.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class NimbleBridge_MTX
{
	public const string NOTIFICATION_REFRESH_CATALOG_FINISHED = "nimble.notification.mtx.refreshcatalogfinished";
	public const string NOTIFICATION_RESTORE_PURCHASED_TRANSACTIONS_FINISHED = "nimble.notification.mtx.restorepurchasedtransactionsfinished";
	public const string NOTIFICATION_TRANSACTIONS_RECOVERED = "nimble.notification.mtx.transactionsrecovered";

	// The master data's product prices (ConfigGoogleItem.cost) are in dollars.
	internal const string CurrencyCode = "USD";
	internal const string CurrencySymbol = "$";

	private static NimbleBridge_MTX instance;
	private static readonly HashSet<string> paidSkus = new HashSet<string>();

	private NimbleBridge_MTXCatalogItem[] catalogItems = new NimbleBridge_MTXCatalogItem[0];
	private readonly Dictionary<string, NimbleBridge_MTXTransaction> transactions = new Dictionary<string, NimbleBridge_MTXTransaction>();
	private int transactionCount;

	public static NimbleBridge_MTX GetComponent()
	{
		NimbleCallbackHelper.Ensure();
		if (instance == null)
		{
			instance = new NimbleBridge_MTX();
		}
		return instance;
	}

	// For tests: the next purchase of sku is paid. Nothing in the game calls this, so every
	// purchase the game makes answers unpaid.
	public static void MarkNextPurchasePaid(string sku)
	{
		lock (paidSkus)
		{
			paidSkus.Add(sku);
		}
	}

	// Transactions live in memory only, so none is ever left over from an earlier run.
	public NimbleBridge_MTXTransaction[] GetRecoveredTransactions()
	{
		return new NimbleBridge_MTXTransaction[0];
	}

	// The products are the Google store items of the game's master data, priced at their cost.
	public void RefreshAvailableCatalogItems()
	{
		List<NimbleBridge_MTXCatalogItem> items = new List<NimbleBridge_MTXCatalogItem>();
		ServerMasterDatabase database = ServerMasterData.GetDatabase();
		if (database != null && database.ConfigStore != null && database.ConfigStore.configGoogleItem != null)
		{
			foreach (FOX3api.ConfigGoogleItem item in database.ConfigStore.configGoogleItem)
			{
				items.Add(new NimbleBridge_MTXCatalogItem(item.id, item.id, item.cost));
			}
		}
		catalogItems = items.ToArray();
		Dictionary<string, object> userData = new Dictionary<string, object>();
		userData["result"] = "1";
		NimbleBridge_NotificationCenter.Post(NOTIFICATION_REFRESH_CATALOG_FINISHED, userData);
	}

	public NimbleBridge_MTXCatalogItem[] GetAvailableCatalogItems()
	{
		return catalogItems;
	}

	public NimbleBridge_Error PurchaseItem(string sku, MTXTransactionCallback unverifiedReceiptCallback, MTXTransactionCallback purchaseCompleteCallback)
	{
		transactionCount++;
		NimbleBridge_MTXTransaction transaction = new NimbleBridge_MTXTransaction("mtx-" + transactionCount, sku);
		transactions[transaction.GetTransactionId()] = transaction;
		bool paid;
		lock (paidSkus)
		{
			paid = paidSkus.Remove(sku);
		}
		if (paid)
		{
			transaction.receipt = Guid.NewGuid().ToString("N");
			JObject purchaseData = new JObject();
			purchaseData["orderId"] = transaction.GetTransactionId();
			purchaseData["productId"] = sku;
			purchaseData["purchaseToken"] = transaction.receipt;
			JObject info = new JObject();
			info["localCurrency"] = CurrencyCode;
			info["purchaseData"] = purchaseData.ToString(Newtonsoft.Json.Formatting.None);
			transaction.additionalInfo = info.ToString(Newtonsoft.Json.Formatting.None);
			NimbleCallbackHelper.Post(() =>
			{
				unverifiedReceiptCallback(transaction);
				purchaseCompleteCallback(transaction);
			});
		}
		else
		{
			transaction.error = new NimbleBridge_MTXError(NimbleBridge_MTXError.Code.TRANSACTION_USER_CANCELED, "The purchase was not paid.");
			NimbleCallbackHelper.Post(() => purchaseCompleteCallback(transaction));
		}
		return NimbleBridge_Error.None;
	}

	public NimbleBridge_Error ItemGranted(string transactionId, NimbleBridge_MTXCatalogItem.Type itemType, MTXTransactionCallback itemGrantedCallback)
	{
		NimbleBridge_MTXTransaction transaction;
		if (!transactions.TryGetValue(transactionId, out transaction))
		{
			return UnknownTransaction(transactionId);
		}
		NimbleCallbackHelper.Post(() => itemGrantedCallback(transaction));
		return NimbleBridge_Error.None;
	}

	// Picks up a transaction where it stopped: a paid one goes on from its purchase-complete step.
	public NimbleBridge_Error ResumeTransaction(string transactionId, MTXTransactionCallback unverifiedReceiptCallback, MTXTransactionCallback purchaseCompleteCallback, MTXTransactionCallback itemGrantedCallback, MTXTransactionCallback finalizeCallback)
	{
		NimbleBridge_MTXTransaction transaction;
		if (!transactions.TryGetValue(transactionId, out transaction))
		{
			return UnknownTransaction(transactionId);
		}
		NimbleCallbackHelper.Post(() => purchaseCompleteCallback(transaction));
		return NimbleBridge_Error.None;
	}

	public NimbleBridge_Error FinalizeTransaction(string transactionId, MTXTransactionCallback finalizeCallback)
	{
		NimbleBridge_MTXTransaction transaction;
		if (!transactions.TryGetValue(transactionId, out transaction))
		{
			return UnknownTransaction(transactionId);
		}
		transactions.Remove(transactionId);
		NimbleCallbackHelper.Post(() => finalizeCallback(transaction));
		return NimbleBridge_Error.None;
	}

	private static NimbleBridge_Error UnknownTransaction(string transactionId)
	{
		return new NimbleBridge_Error(0, "Unknown transaction " + transactionId);
	}
}
