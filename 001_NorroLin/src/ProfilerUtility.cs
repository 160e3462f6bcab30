using UnityEngine;

/// <summary>
/// Wraps the engine profiler's sample markers.
/// </summary>
public static class ProfilerUtility
{
	public static void BeginSample(string name)
	{
		Profiler.BeginSample(name);
	}

	public static void EndSample()
	{
		Profiler.EndSample();
	}
}
