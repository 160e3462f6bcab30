// Stand-in for the Metaps Analytics SDK script: profile and event calls are logged, nothing is sent.
using UnityEngine;

public class MetapsAnalyticsScript : MonoBehaviour
{
	public static void SetUserProfile(string key, string value)
	{
		Debug.Log("Metaps SetUserProfile " + key + "=" + value);
	}

	public static void TrackEvent(string category, string name)
	{
		Debug.Log("Metaps TrackEvent " + category + " " + name);
	}
}
