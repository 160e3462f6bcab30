// Stand-in for the Nimble SDK's notification listener: the callback a notification is delivered to.
public class NimbleBridge_NotificationListener
{
	private readonly NotificationCallback callback;

	public NimbleBridge_NotificationListener(NotificationCallback callback)
	{
		this.callback = callback;
	}

	internal void Deliver(string name, System.Collections.Generic.Dictionary<string, object> userData)
	{
		callback(name, userData, this);
	}
}
