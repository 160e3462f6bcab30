// Stand-in for the Nimble SDK's store transaction: one purchase of a SKU, with its receipt once paid.
public class NimbleBridge_MTXTransaction
{
	private readonly string transactionId;
	private readonly string itemSku;

	internal string receipt;
	internal string additionalInfo;
	internal NimbleBridge_Error error = NimbleBridge_Error.None;

	internal NimbleBridge_MTXTransaction(string transactionId, string itemSku)
	{
		this.transactionId = transactionId;
		this.itemSku = itemSku;
	}

	public string GetTransactionId()
	{
		return transactionId;
	}

	public string GetItemSku()
	{
		return itemSku;
	}

	public string GetReceipt()
	{
		return receipt;
	}

	public string GetAdditionalInfo()
	{
		return additionalInfo;
	}

	public NimbleBridge_Error GetError()
	{
		return error;
	}
}
