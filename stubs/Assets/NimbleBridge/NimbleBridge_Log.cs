// Stand-in for the Nimble SDK's log component: the SDK logs nothing here, so the threshold it is given changes nothing.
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
	}
}
