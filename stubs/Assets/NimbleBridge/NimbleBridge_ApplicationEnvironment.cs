// Stand-in for the Nimble SDK's application environment: the application's name.
using UnityEngine;

public class NimbleBridge_ApplicationEnvironment
{
	private static NimbleBridge_ApplicationEnvironment instance;

	public static NimbleBridge_ApplicationEnvironment GetComponent()
	{
		NimbleCallbackHelper.Ensure();
		if (instance == null)
		{
			instance = new NimbleBridge_ApplicationEnvironment();
		}
		return instance;
	}

	public string GetApplicationName()
	{
		return Application.productName;
	}
}
