using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Definition of expiring stamina recovery items owned by the user.
	/// </summary>
	public class ExpireRecoveryItem : AbstractChangeableObject
	{
		/// <summary>
		/// Stack of recovery items that share one expiry timestamp.
		/// </summary>
		public ExpireRecoveryItem () { }
		/// <summary>
		/// Number of remaining items.
		/// </summary>
		public int amount { get; set; }
		/// <summary>
		/// Expiry date utilization.
		/// </summary>
		public long expire { get; set; }
	}
}
