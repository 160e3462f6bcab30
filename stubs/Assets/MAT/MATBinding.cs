// Stand-in for the MAT (Mobile App Tracking) SDK's binding: measurement calls are logged, nothing is sent.
using UnityEngine;

namespace MATSDK
{
	public static class MATBinding
	{
		public static void Init(string advertiserId, string conversionKey)
		{
			Debug.Log("MAT Init " + advertiserId);
		}

		public static void SetUserId(string userId)
		{
			Debug.Log("MAT SetUserId " + userId);
		}

		public static void MeasureSession()
		{
			Debug.Log("MAT MeasureSession");
		}

		public static void MeasureEvent(string eventName)
		{
			Debug.Log("MAT MeasureEvent " + eventName);
		}
	}
}
