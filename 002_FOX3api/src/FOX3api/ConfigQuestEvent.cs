using FOX3api;
using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 config quest event.
	/// </summary>
	public class ConfigQuestEvent : ConfigEventMeta
	{
		/// <summary>
		/// Quest event with only the target id used when the event is cleared.
		/// </summary>
		public ConfigQuestEvent () { }

		/// <summary>
		/// When you clear event, move the target.
		/// </summary>
		public int targetId { get; set; }
	}
}
