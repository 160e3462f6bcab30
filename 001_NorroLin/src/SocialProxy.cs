/*
 * Handles the game's social features: push-notification registration through a native bridge, a
 * rate-the-app prompt tied to the user's level, sharing an invitation message by opening web
 * pages, and two server requests. Create adds the component and runs InitProxy, which builds the
 * shared httpSendRequest with OnHttpSuccess and OnHttpFailed as its handlers, so the request
 * methods work only after Create. Successful responses to the two requests go to the one callback
 * set by SetEventCallback. The rating prompt keeps the last seen user level and a list of trigger
 * levels parsed from server config, both filled lazily on the first home-screen visit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;
using AOT;
using System.Text;

public class SocialProxy : BaseProxy<SocialProxy>
{
	/// <summary>
	/// Query values for the feed dialog opened by ShareToFacebook; the app id is sent as given,
	/// with no escaping.
	/// </summary>
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL	 = "http://www.facebook.com/dialog/feed";
	private const bool sandbox 			 = false;

	/// <summary>
	/// Receives successful accept_user_invite and serial_code_claim responses; while it is null,
	/// those responses are dropped.
	/// </summary>
	private BaseProxy<SocialProxy>.RequestCompleted requestCallback			= null;
	/// <summary>
	/// Set by InitializeUniRate so that onEnterHomeScreen builds the rating prefab and trigger list
	/// only once.
	/// </summary>
	private bool isInitializedUniRate 										= false;
	/// <summary>
	/// Last user level seen by the rating check; a prompt is considered only when the live level
	/// differs from it.
	/// </summary>
	private int currentUserLevel 											= 0;
	/// <summary>
	/// User levels at which the rating event is logged; null until InitializeUniRate runs.
	/// </summary>
	private List<int> ratingRequestLevel 									= null;


	/// <summary>
	/// Values for the feed dialog; ShareToFacebook URL-escapes each one into its own query
	/// parameter.
	/// </summary>
	public struct FaceBookParam
	{
		public string link;
		public string name;
		public string caption;
		public string description;
		public string picture;
		public string redirect;
	}


	public enum ShareService
	{
		Facebook,
		Twitter,
		LINE
	}

	/// <summary>
	/// The body is empty, so the Log calls in this class produce no output; the request handlers
	/// log through Torravan.DebugUtils instead.
	/// </summary>
	static void Log(string str)
	{
	}


	public static SocialProxy Create(GameObject go)
	{
		Log("SocialProxy::Create");

		SocialProxy proxyHttp = go.AddComponent<SocialProxy>();
		proxyHttp.InitProxy();
		return proxyHttp;
	}

	protected override void InitProxy()
	{
		Log("SocialProxy::InitProxy");

		// httpSendRequest is inherited; every response to AcceptUserInvite and SetSerialCode
		// arrives at one of these two handlers.
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
	}

	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}


	/// <summary>
	/// Both branches hand the bridge the same four static callbacks; when the user has turned
	/// notifications off, StartDisabled is used with the OPT_OUT reason instead of Start.
	/// </summary>
	public void RegisterPushTNG()
	{
		if ( GameOptions.AllowPushNotifications )
		{
			NimbleBridge_PushTNG.GetComponent().Start
				(NimbleInformationProxy.synergyId, 0, false,
				 OnRegistrationSuccess, OnConnectionError, OnTrackingSuccessDelegate, OnGetInAppSuccessDelegate);
		}
		else
		{
			NimbleBridge_PushTNG.GetComponent().StartDisabled
				(NimbleInformationProxy.synergyId, 0, NimbleBridge_PushTNG.DisabledReason.OPT_OUT, false,
				 OnRegistrationSuccess, OnConnectionError, OnTrackingSuccessDelegate, OnGetInAppSuccessDelegate);
		}
	}

	public void SetEventCallback(BaseProxy<SocialProxy>.RequestCompleted callback)
	{
		requestCallback = callback;
	}

	public void InitializeUniRate()
	{
		// The flag is set before the rest of the setup runs, so onEnterHomeScreen will not call
		// this again even if a later step throws.
		isInitializedUniRate = true;

		GameObject go = GameObject.Instantiate( BundleResource.Load<GameObject>("Prefabs/UniRateManager.prefab") ) as GameObject;
		go.transform.parent = SingletonMono<Resident>.instance.transform;

		// The prompt title, message and button labels come from localization keys; the message
		// also takes the application name as an argument.
		UniRate.Instance.messageTitle = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Rating.Title");
		UniRate.Instance.message = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Rating.Message", NimbleBridge_ApplicationEnvironment.GetComponent().GetApplicationName());
		UniRate.Instance.cancelButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Rating.Never");
		UniRate.Instance.remindButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Rating.Remind");
		UniRate.Instance.rateButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Home.Rating.Rate");

		// Records the current level as the baseline, so reaching the home screen without a level
		// change logs no rating event.
		currentUserLevel = SingletonMono<GameWork>.instance.FoxUser.level;
		ratingRequestLevel = new List<int>();
		ServerMasterDatabase database = ServerMasterData.GetDatabase();
        // Empty entries are dropped and anything that fails int.TryParse is skipped, so
        // "5,10,,x,20" gives [5, 10, 20].
        string[] level = database.ConfigGame.configClientParams.triggerRateMyAppLvlCSV.Split( new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries );
        foreach( string num in level )
        {
            int output = 0;
            if( int.TryParse( num , out output ) )
            {
                ratingRequestLevel.Add( output );
            }
        }
	}

	/// <summary>
	/// Does nothing unless HomeProxy.bInformationWebView is set. The event is logged only when the
	/// level has changed since the last visit and the new level is in the list: with [5, 10] and a
	/// last level of 4, arriving at 5 logs it, but jumping from 4 to 6 skips 5 and logs nothing.
	/// </summary>
	public void onEnterHomeScreen()
	{
        if( !SingletonMono<HomeProxy>.instance.bInformationWebView )
        {
            return;
        }
		if( !isInitializedUniRate )
		{
			InitializeUniRate();
		}

		if( currentUserLevel != SingletonMono<GameWork>.instance.FoxUser.level )
		{
			currentUserLevel = SingletonMono<GameWork>.instance.FoxUser.level;
			if( ratingRequestLevel.Contains( currentUserLevel ) )
			{
				UniRate.Instance.LogEvent( true );
			}
		}
	}

	private void ShareToFacebook(FaceBookParam param)
	{
		// Each value is URL-escaped so that characters such as & or = in the text cannot split the
		// query string.
		Application.OpenURL(FACEBOOK_URL + "?" +
			"app_id="		+ FACEBOOK_APP_ID + "&" +
			"link="			+ WWW.EscapeURL(param.link) + "&" +
			"name="			+ WWW.EscapeURL(param.name) + "&" +
			"caption="		+ WWW.EscapeURL(param.caption) + "&" +
			"description="	+ WWW.EscapeURL(param.description) + "&" +
			"picture="		+ WWW.EscapeURL(param.picture) + "&" +
			"redirect_uri="	+ WWW.EscapeURL(param.redirect));
	}

	public void ShareTo(ShareService service)
	{
		// One localized template, passed through MessageVariable.Convert, serves as the message
		// text for all three services.
		string message = MessageVariable.Convert(SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.InvitationCode.Template"));

		switch (service)
		{
		case ShareService.Facebook:
			{
				FaceBookParam param = new FaceBookParam();
				param.link			= HttpSendRequest.GetStoreURL();
				param.name			= message;
				param.caption		= NimbleBridge_ApplicationEnvironment.GetComponent().GetApplicationName();
				// Description and picture are sent as empty parameters rather than being left out.
				param.description	= string.Empty;
				param.picture		= string.Empty;
				param.redirect		= "http://www.facebook.com/";
				ShareToFacebook(param);
				break;
			}
		case ShareService.Twitter:
			Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(message));
			break;
		case ShareService.LINE:
			// This is the only service that escapes the message with UTF-8 given explicitly.
			Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(message, System.Text.Encoding.UTF8));
			break;
		}
	}

	public void AcceptUserInvite(string inviteeId)
	{
		var args = new AcceptUserInviteInDto();
		args.otherUserId = inviteeId;

		// The reply is handled in OnHttpSuccess or OnHttpFailed, not returned here.
		httpSendRequest.Send<AcceptUserInviteOutDto>(HttpCommand.accept_user_invite, args);
	}

	public void SetSerialCode(int eventId , string code )
	{
		var args = new SerialCodeClaimInDto();
		args.code = code;
		args.eventId = eventId;

		httpSendRequest.Send<SerialCodeClaimOutDto>(HttpCommand.serial_code_claim, args);
	}

	private void OnHttpSuccess(BaseDto param)
	{
		// lastCommand identifies the most recent send, and the switch uses it to tell which
		// request this response belongs to.
		Torravan.DebugUtils.Log("SocialProxy:OnHttpSuccess:" + httpSendRequest.lastCommand);

		// Any command other than these two is ignored.
		switch (httpSendRequest.lastCommand)
		{
		case HttpCommand.accept_user_invite:
			InvokeRequestCallback(httpSendRequest.lastCommand, param);
			break;
		case HttpCommand.serial_code_claim:
			InvokeRequestCallback(httpSendRequest.lastCommand, param);
			break;
		}
	}

	/// <summary>
	/// Failures are only logged as a warning; requestCallback is not called for them.
	/// </summary>
	private void OnHttpFailed(BaseDto param)
	{
		Torravan.DebugUtils.LogWarning("SocialProxy:OnHttpFailed");
	}

	private void InvokeRequestCallback(HttpCommand command, BaseDto dto)
	{
		if (requestCallback != null)
		{
			requestCallback(command, dto);
		}
	}

	/// <summary>
	/// MonoPInvokeCallback lets native code call these methods under AOT compilation, which needs
	/// static methods; each one only passes its arguments to the empty Log.
	/// </summary>
	[MonoPInvokeCallback( typeof(NimbleBridge_PushTNG.OnRegistrationSuccessDelegate))]
	static public void OnRegistrationSuccess(int statusCode, string registrationToken)
	{
		Log("SocialProxy::Unity Registration Callback: " + statusCode + " " + registrationToken);
	}

	[MonoPInvokeCallback( typeof(NimbleBridge_PushTNG.OnConnectionErrorDelegate))]
	static public void OnConnectionError(int statusCode, string errorMessage)
	{
		Log("SocialProxy::Unity Connection Error Callback: " + statusCode + " " + errorMessage);
	}

	[MonoPInvokeCallback( typeof(NimbleBridge_PushTNG.OnTrackingSuccessDelegate))]
	static public void OnTrackingSuccessDelegate(int statusCode, string trackingData)
	{
		Log("SocialProxy::Unity Tracking Success Callback: " + statusCode + " " + trackingData);
	}

	[MonoPInvokeCallback( typeof(NimbleBridge_PushTNG.OnGetInAppSuccessDelegate))]
	static public void OnGetInAppSuccessDelegate(int statusCode, string inAppNotificationData)
	{
		Log("SocialProxy::Unity Get In App Notifications Success Callback: " + statusCode + " " + inAppNotificationData);
	}

}
