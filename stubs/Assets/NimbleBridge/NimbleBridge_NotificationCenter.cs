// Stand-in for the Nimble SDK's notification center: delivers the SDK's notifications to the listeners registered for their names, on the main thread.
using System.Collections.Generic;

public static class NimbleBridge_NotificationCenter
{
	private static readonly Dictionary<string, List<NimbleBridge_NotificationListener>> listeners = new Dictionary<string, List<NimbleBridge_NotificationListener>>();

	public static void RegisterListener(string name, NimbleBridge_NotificationListener listener)
	{
		NimbleCallbackHelper.Ensure();
		List<NimbleBridge_NotificationListener> list;
		if (!listeners.TryGetValue(name, out list))
		{
			list = new List<NimbleBridge_NotificationListener>();
			listeners.Add(name, list);
		}
		if (!list.Contains(listener))
		{
			list.Add(listener);
		}
	}

	internal static void Post(string name, Dictionary<string, object> userData)
	{
		NimbleCallbackHelper.Post(() =>
		{
			List<NimbleBridge_NotificationListener> list;
			if (listeners.TryGetValue(name, out list))
			{
				foreach (NimbleBridge_NotificationListener listener in list.ToArray())
				{
					listener.Deliver(name, userData);
				}
			}
		});
	}
}
