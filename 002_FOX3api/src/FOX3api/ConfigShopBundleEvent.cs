using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2: ConfigShopBundleEvent
	/// </summary>
	public class ConfigShopBundleEvent : ConfigCountLimitedEvent
	{
		/// <summary>
		/// Count-limited shop bundle. It is sold for price in the currency given by priceType.
		/// </summary>
		public ConfigShopBundleEvent () { }

		/// <summary>
		/// Purchased text displayed afterwards.
		/// </summary>
		public string afterPurchaseText { get; set; }
		/// <summary>
		/// The words to discount.
		/// </summary>
		public string discountText { get; set; }
		/// <summary>
		/// The words to export.
		/// </summary>
		public string eyeCatcher { get; set; }
		/// <summary>
		/// Identifier as to discount the categories attached to the item group.
		/// </summary>
		public int filterGroupId { get; set; }
		/// <summary>
		/// Words displayed in the icon.
		/// </summary>
		public string iconText { get; set; }
		/// <summary>
		/// Will not buy the package price.
		/// </summary>
		public int price { get; set; }
		/// <summary>
		/// There are currency which will not buy the package.
		/// </summary>
		public ConfigShopCostType priceType { get; set; }
	}
}
