// Stand-in for the Nimble SDK's Synergy environment: the player's Synergy id and the device ids, made once per install and kept in PlayerPrefs.
using System;
using UnityEngine;

public class NimbleBridge_SynergyEnvironment
{
	private static NimbleBridge_SynergyEnvironment instance;

	public static NimbleBridge_SynergyEnvironment GetComponent()
	{
		NimbleCallbackHelper.Ensure();
		if (instance == null)
		{
			instance = new NimbleBridge_SynergyEnvironment();
		}
		return instance;
	}

	public bool IsDataAvailable()
	{
		return true;
	}

	public string GetSynergyId()
	{
		return GetOrMake("NimbleBridge.SynergyId");
	}

	public string GetEADeviceId()
	{
		return GetOrMake("NimbleBridge.EADeviceId");
	}

	public string GetEAHardwareId()
	{
		return GetOrMake("NimbleBridge.EAHardwareId");
	}

	private static string GetOrMake(string key)
	{
		string id = PlayerPrefs.GetString(key, string.Empty);
		if (string.IsNullOrEmpty(id))
		{
			id = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString(key, id);
			PlayerPrefs.Save();
		}
		return id;
	}
}
