using System.Collections.Generic;
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 EventPoint.
	/// </summary>
	public class EventPoint
	{
		/// <summary>
		/// Points result for one event. newPoints is the gain, and points is the running value
		/// after the campaign and fever coefficients.
		/// </summary>
		public EventPoint () { }

		/// <summary>
		/// The base point of an event.
		/// Is the number of points in the event be reset.
		/// </summary>
		public int basePoints { get; set; }
		/// <summary>
		/// Campaign multiplier that was applied.
		/// </summary>
		public float campaignCoeff { get; set; }
		/// <summary>
		/// Event the points belong to.
		/// </summary>
		public int eventId { get; set; }
		/// <summary>
		/// Fever time multiplier that was applied.
		/// </summary>
		public float feverTimeCoeff { get; set; }
		/// <summary>
		/// Item rewards granted.
		/// </summary>
		public List<int> items { get; set; }
		/// <summary>
		/// Points gained this time.
		/// </summary>
		public int newPoints { get; set; }
		/// <summary>
		/// Player rewards granted.
		/// </summary>
		public List<PlayerReturnType> players { get; set; }
		/// <summary>
		/// Current points.
		/// </summary>
		public int points { get; set; }
		/// <summary>
		/// It is the rank of the event.
		/// </summary>
		public int rank { get; set; }
		/// <summary>
		/// Reward points threshold.
		/// </summary>
		public int rewardThresholdPoints { get; set; }
		/// <summary>
		/// Sum points in event.
		/// </summary>
		public int totalPoints { get; set; }
	}
}
