/*
 * Times scene transitions and server requests with Time.realtimeSinceStartup and logs the elapsed
 * seconds. Each Start records a moment; the matching End logs the difference and forgets it, so an
 * End without a Start logs nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

/// <summary>
/// Measures how long scene transitions and server requests take, and logs each duration.
/// </summary>
public class MetricsManager : SingletonMono<MetricsManager>
{
	/// <summary>
	/// Negative means no transition is being timed.
	/// </summary>
	private float transitionStartTime = -1f;

	private Dictionary<HttpCommand, float> networkStartTimes = new Dictionary<HttpCommand, float>();

	public static MetricsManager Create(GameObject go)
	{
		return go.AddComponent<MetricsManager>();
	}

	public void StartTransitionTime()
	{
		transitionStartTime = Time.realtimeSinceStartup;
	}

	public void EndTransitionTime()
	{
		if (transitionStartTime < 0f)
		{
			return;
		}
		DebugUtils.LogInfoWithHeader("Metrics transition(sec):", Time.realtimeSinceStartup - transitionStartTime);
		transitionStartTime = -1f;
	}

	public void StartNetworkTime(HttpCommand command)
	{
		// A second start of the same command before its end replaces the first, so only the latest
		// is measured.
		networkStartTimes[command] = Time.realtimeSinceStartup;
	}

	public void EndNetworkTime(HttpCommand command)
	{
		float startTime;
		if (!networkStartTimes.TryGetValue(command, out startTime))
		{
			return;
		}
		// Removing the start time makes a repeated end log nothing.
		networkStartTimes.Remove(command);
		DebugUtils.LogInfoWithHeader("Metrics network " + command + "(sec):", Time.realtimeSinceStartup - startTime);
	}
}
