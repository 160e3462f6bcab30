// Stand-in for the Nimble SDK's callback helper object: runs the SDK's callbacks on the main thread, one frame after they were posted.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NimbleCallbackHelper : MonoBehaviour
{
	private static NimbleCallbackHelper instance;
	private static readonly List<Action> pending = new List<Action>();

	// The helper is a scene root named "NimbleCallbackHelper", made the first time the SDK is used.
	internal static void Ensure()
	{
		if (instance == null)
		{
			instance = new GameObject("NimbleCallbackHelper").AddComponent<NimbleCallbackHelper>();
		}
	}

	internal static void Post(Action callback)
	{
		Ensure();
		lock (pending)
		{
			pending.Add(callback);
		}
	}

	void Update()
	{
		Action[] callbacks;
		lock (pending)
		{
			callbacks = pending.ToArray();
			pending.Clear();
		}
		foreach (Action callback in callbacks)
		{
			callback();
		}
	}
}
