using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 DiscountItemWrapper.
	/// </summary>
	public class DiscountItemWrapper
	{
		/// <summary>
		/// Discount item together with an extra reward.
		/// </summary>
		public DiscountItemWrapper () { }

		/// <summary>
		/// API2: DiscountItem.
		/// </summary>
		public ConfigDiscountItem item { get; set; }

        /// <summary>
        /// Extra reward given with the item. It may be absent.
        /// </summary>
        public IItemReward omake { get; set; }
	}
}
