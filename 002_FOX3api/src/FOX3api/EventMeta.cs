
namespace FOX3api
{
	/// <summary>
	/// Represents the data of an E2 event.
	/// </summary>
	public class EventMeta : BasicEventMeta
	{
		/// <summary>
		/// Event timing as long timestamps. gateOpen and gateClose bound entry, while start and end
		/// bound the event.
		/// </summary>
		public EventMeta () { }
		
		/// <summary>
		/// End time of the event.
		/// </summary>
		public long end	{ get; set; }
		/// <summary>
		/// List the event appears in.
		/// </summary>
		public ConfigEventListType eventListType { get; set; }
		/// <summary>
		/// Time entry closes.
		/// </summary>
		public long gateClose { get; set; }
		/// <summary>
		/// Time entry opens.
		/// </summary>
		public long gateOpen { get; set; }
		/// <summary>
		/// Ordering among events.
		/// </summary>
		public int priority	{ get; set; }

		/// <summary>
		/// The time when the event starts.
		/// </summary>
		public long start { get; set; }
	}
}
