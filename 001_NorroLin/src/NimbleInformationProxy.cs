/*
 * Polls an environment component each frame until it reports data, then copies three device
 * identifiers into static fields. Once all three are non-empty, it puts one of them into the HTTP
 * header, registers for push notifications and removes itself.
 */
using UnityEngine;
using Torravan;

public class NimbleInformationProxy : MonoBehaviour
{
	public static string synergyId;
	public static string eaDeviceId;
	public static string hardwareId;
	NimbleBridge_SynergyEnvironment env;
	
	public static NimbleInformationProxy Create(GameObject go)
	{
		// 既に完了していたら消しちゃう;
		if(IsValid())
		{
			// If an earlier run already filled all three IDs, the final step runs again and no
			// component is added, so callers must handle a null return.
			OnFinal();
			return null;
		}
		
		NimbleInformationProxy script = go.AddComponent<NimbleInformationProxy>();
		script.Init();

		return script;
	}
	
	public static bool IsValid()
	{
		return (string.IsNullOrEmpty(synergyId) == false && string.IsNullOrEmpty(eaDeviceId) == false && string.IsNullOrEmpty(hardwareId) == false);
	}
	
	static void OnFinal()
	{
		HttpClient.httpHeader.synergyId = NimbleInformationProxy.synergyId;
		SocialProxy.instance.RegisterPushTNG();
	}
	
	void Init()
	{
		env = NimbleBridge_SynergyEnvironment.GetComponent();
	}

	void Update()
	{
		if(env.IsDataAvailable())
		{
			NimbleInformationProxy.synergyId = env.GetSynergyId();
			NimbleInformationProxy.eaDeviceId = env.GetEADeviceId();
			NimbleInformationProxy.hardwareId = env.GetEAHardwareId();

			if( IsValid() )
			{
				OnFinal();
				
				Destroy(this);
			}
		}
		else
		{
		}
	}
}
