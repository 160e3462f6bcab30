// Stand-in for the Nimble SDK's push notification component (PushTNG): registration is logged; there is no push service here, so no callback comes back.
using UnityEngine;

/// <summary>
/// One lazily made shared instance, with the callback helper ensured first; Start and StartDisabled
/// only log the alias (and reason) and ignore every other argument.
/// </summary>
public class NimbleBridge_PushTNG
{
	public delegate void OnRegistrationSuccessDelegate(int statusCode, string registrationToken);
	public delegate void OnConnectionErrorDelegate(int statusCode, string errorMessage);
	public delegate void OnTrackingSuccessDelegate(int statusCode, string trackingData);
	public delegate void OnGetInAppSuccessDelegate(int statusCode, string inAppNotificationData);

	public enum DisabledReason
	{
		OPT_OUT,
	}

	private static NimbleBridge_PushTNG instance;

	public static NimbleBridge_PushTNG GetComponent()
	{
		NimbleCallbackHelper.Ensure();
		if (instance == null)
		{
			instance = new NimbleBridge_PushTNG();
		}
		return instance;
	}

	public void Start(string userAlias, int dateOfBirth, bool isProduction,
		OnRegistrationSuccessDelegate onRegistrationSuccess, OnConnectionErrorDelegate onConnectionError,
		OnTrackingSuccessDelegate onTrackingSuccess, OnGetInAppSuccessDelegate onGetInAppSuccess)
	{
		Debug.Log("PushTNG Start " + userAlias);
	}

	public void StartDisabled(string userAlias, int dateOfBirth, DisabledReason reason, bool isProduction,
		OnRegistrationSuccessDelegate onRegistrationSuccess, OnConnectionErrorDelegate onConnectionError,
		OnTrackingSuccessDelegate onTrackingSuccess, OnGetInAppSuccessDelegate onGetInAppSuccess)
	{
		Debug.Log("PushTNG StartDisabled " + userAlias + " " + reason);
	}
}
