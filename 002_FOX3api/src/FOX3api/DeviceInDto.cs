 /*
  * Input payload that describes the client: its version, device type, device id string and a
  * first-time-download flag.
  */
 namespace FOX3api
{
	public class DeviceInDto : BaseInputDto
	{
		public string clientVersion {get;set;}
		public DeviceType deviceType {get;set;}
		public string eaDeviceId {get;set;}
		public bool isFirstTimeDownload {get;set;}
	}
 }
