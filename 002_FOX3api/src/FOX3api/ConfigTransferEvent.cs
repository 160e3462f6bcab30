using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// Event model for Transfer events.
	/// </summary>
	public class ConfigTransferEvent : ConfigEventMeta
	{
		/// <summary>
		/// Transfer event that multiplies the transfer value by coefficient.
		/// </summary>
		public ConfigTransferEvent () { }

		/// <summary>
		/// Multiply the value that was obtained Transfer (evaluation value).
		/// </summary>
		public float coefficient { get; set; }
	}
}
