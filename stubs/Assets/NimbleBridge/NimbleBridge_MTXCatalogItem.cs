// Stand-in for the Nimble SDK's store catalog item: a product's SKU, title and price.
using System.Globalization;

public class NimbleBridge_MTXCatalogItem
{
	public enum Type
	{
		CONSUMABLE,
	}

	private readonly string sku;
	private readonly string title;
	private readonly float price;

	internal NimbleBridge_MTXCatalogItem(string sku, string title, float price)
	{
		this.sku = sku;
		this.title = title;
		this.price = price;
	}

	public string GetSku()
	{
		return sku;
	}

	public string GetTitle()
	{
		return title;
	}

	public float GetPriceDecimal()
	{
		return price;
	}

	public string GetPriceWithCurrencyAndFormat()
	{
		return NimbleBridge_MTX.CurrencySymbol + price.ToString("#,0.##", CultureInfo.InvariantCulture);
	}

	// Coin packs are used up when granted.
	public Type GetItemType()
	{
		return Type.CONSUMABLE;
	}
}
