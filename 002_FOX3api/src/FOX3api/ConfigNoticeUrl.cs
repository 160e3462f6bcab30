using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// Config notice url.
	/// Used when announcement of an event / campaign and the http information is in displays Wipon.
	/// </summary>
	public class ConfigNoticeUrl : ConfigBaseObject2
	{
		/// <summary>
		/// One web view notice entry. It is shown only when active is true; screenName is used on
		/// the server side only.
		/// </summary>
		public ConfigNoticeUrl () { }
		/// <summary>
		/// Event/campaign announcement: Display enabled.
		/// </summary>
		public bool active { get; set; }
		/// <summary>
		/// SV side only: Banner name for display in events/campaigns.
		/// </summary>
		public string screenName { get; set; }
		/// <summary>
		/// Event/campaign announcement: Inforamtion about when displaying the http.
		/// Display name information of ADF file of webviewName.
		/// </summary>
		public string webviewName { get; set; }
	}
}
