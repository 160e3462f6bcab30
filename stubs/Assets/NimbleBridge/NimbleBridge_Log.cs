// Stand-in for the Nimble SDK's log component: holds the threshold it is given.
namespace NimbleBridge
{
	public static class Log
	{
		public enum Level
		{
			FATAL,
		}
	}
}

public class NimbleBridge_Log
{
	private static NimbleBridge_Log instance;

	private NimbleBridge.Log.Level threshold;

	public static NimbleBridge_Log GetComponent()
	{
		NimbleCallbackHelper.Ensure();
		if (instance == null)
		{
			instance = new NimbleBridge_Log();
		}
		return instance;
	}

	public void SetThreshold(NimbleBridge.Log.Level level)
	{
		threshold = level;
	}
}
