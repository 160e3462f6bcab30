using System;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Event model for training events.
	/// </summary>
	public class ConfigTrainingEvent : ConfigEventMeta
	{
		/// <summary>
		/// Training event that applies a coefficient to the training type given in eventType.
		/// </summary>
		public ConfigTrainingEvent () { }

		/// <summary>
		/// Multiplied informations coefficient.
		/// </summary>
		public float coefficient { get; set; }
		/// <summary>
		/// Type of event training.
		/// </summary>
		public ConfigTrainingEventType eventType { get; set; }
	}
}
