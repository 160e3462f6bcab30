/*
 * Adds a kadai type, drawn from the primary player parameters, to BasicKadai.
 */
using FOX3api;

namespace FOX3api
{
	/// <summary>
	/// API2 DroppedKadai.
	/// </summary>
	public class DroppedKadai : BasicKadai
	{
		public DroppedKadai () { }
		
		public ConfigPlayerPrimaryParameter kadaiType { get; set; }
	}
}
