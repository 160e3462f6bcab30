/*
 * Runs one request and response cycle with the game server as a MonoBehaviour. Create adds the
 * component and an HttpClient to a GameObject. Send or Get builds the URL and the form and hands
 * them to the client, and the reply comes back through HttpResponseReceived. JSON bodies are
 * parsed as a ThreadManager task that ends in onFinish and OnSuccess, and every failure is routed
 * into OnError, which either calls the failed callback or shows a dialog whose button retries,
 * changes scene or opens the store. OnSuccess also updates static state shared by all instances
 * (server time, boot time, the master data version header and the user record), and isFinish keeps
 * a second request from starting while one is running.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;
using Torravan;

/// <summary>
/// Httpクライアント
/// </summary>
public class HttpSendRequest : MonoBehaviour
{
	/// <summary>
	/// Both outcome delegates receive the response object; on failure it is the HttpResponseError
	/// stored in lastError.
	/// </summary>
	public delegate void SuccessCallback(FOX3api.BaseDto response);
	public delegate void FailedCallback(FOX3api.BaseDto response);
	/// <summary>
	/// Receives the filled-in error before it is stored and handled; a non-null return replaces it,
	/// and a null return keeps the original.
	/// </summary>
	public delegate HttpResponseError PeekFailedCallback(HttpResponseError error);

	/// <summary>
	/// Turns bit flags into three booleans. For example, Options(HIDE_SPINNER | IGNORE_ERROR),
	/// which is flags 3, gives showSpinner false, ignoreError true and isDebugApi false. The
	/// default flags 0 shows the spinner, handles errors with dialogs and uses the api path.
	/// </summary>
	public class Options
	{
		public static int HIDE_SPINNER = (1<<0);	// Spinner表示しない
		public static int IGNORE_ERROR = (1<<1);	// ダイアログ処理なく、遷移なし。
		public static int IS_DEBUG_API = (1<<2);	// /debugapiへの接続

		public bool showSpinner = false;
		public bool ignoreError = false;
		public bool isDebugApi = false;
		public Options(int flags = 0)
		{
			if ((flags & HIDE_SPINNER) != 0) showSpinner = false;
			else showSpinner = true;
			if ((flags & IGNORE_ERROR) != 0) ignoreError = true;
			else ignoreError = false;
			if ((flags & IS_DEBUG_API) != 0) isDebugApi = true;
			else isDebugApi = false;
		}
	}

	/// <summary>
	/// An error whose message and details are localization keys resolved on read, so the shared
	/// static instances below show text in the language that is current at that moment.
	/// </summary>
	public class HttpResponseErrorInternal : HttpResponseError
	{
		/// <summary>
		/// Passes null text to the base so that the first read of message or details triggers a
		/// lookup.
		/// </summary>
		public HttpResponseErrorInternal(string type, string key_message, string key_details, Handling handling)
			: base(type, null, null, handling)
		{
			this.key_message = key_message;
			this.key_details = key_details;
		}

		private FoxLocalization.Language currentLanguage;
		private string key_message;
		private string key_details;

		private string _message;
		private string _details;

		/// <summary>
		/// Re-resolves both keys when no message is cached or the language has changed since the
		/// last lookup. A value assigned through a setter is kept only until the language changes.
		/// </summary>
		private void Validator()
		{
			if (!String.IsNullOrEmpty(this._message) && currentLanguage == LocalizationProxy.instance.CurrentLanguage) return;
			currentLanguage = LocalizationProxy.instance.CurrentLanguage;
			this._message = LocalizationProxy.instance.GetKey(key_message);
			this._details = LocalizationProxy.instance.GetKey(key_details);
		}

		public override string message
		{
			get { Validator(); return this._message; }
			set { this._message = value; }
		}

		public override string details
		{
			get { Validator(); return this._details; }
			set { this._details = value; }
		}
	}

	/// <summary>
	/// APIバージョン
	/// </summary>
	private const string API_VERSION = "2";

	/// <summary>
	/// 致命的なエラーによりサーバーメンテナンスに入った
	/// </summary>
	public const string ERRTYPE_MAINTENANCE = "MAINTENANCE";

	/// <summary>
	/// Marks server maintenance. Such bodies are parsed as HttpResponseErrorMaintenance, and an
	/// empty body with this code is not treated as missing data.
	/// </summary>
	private const int HTTP_SERVICE_UNAVAILABLE = 503;

	/// <summary>
	/// ゲーム内時刻
	/// </summary>
	public static long serverTime;

	/// <summary>
	/// 読み込まれたブートアプリのバージョン
	/// </summary>
	private static int[] myClientVersion;
	/// <summary>
	/// Guards the one-time parse of the built-in client version in Init; it is static, so the parse
	/// happens once for all instances.
	/// </summary>
	private static bool myClientVersionParsed = false;

	/// <summary>
	/// 通信エラー
	/// </summary>
	private static HttpResponseError httpResponseErrorTimeout = new HttpResponseErrorInternal("TIMEOUT", "Http.Error.Timeout.Message", "Http.Error.Timeout.Message", HttpResponseError.Handling.RETRY_DIALOG);
	/// <summary>
	/// 通信エラー
	/// </summary>
	private static HttpResponseError httpResponseErrorDisabled = new HttpResponseErrorInternal("NETWORK_DISABLED", "Http.Error.Disabled.Message", "Http.Error.Disabled.Message", HttpResponseError.Handling.RETRY_DIALOG);
	/// <summary>
	/// サーバーエラー
	/// </summary>
	private static HttpResponseError httpResponseErrorServer = new HttpResponseErrorInternal("SERVER_ERROR", "Http.Error.Server.Message", "Http.Error.Server.Message", HttpResponseError.Handling.REDIRECT_TO_HOME_SCREEN);
	/// <summary>
	/// データ不正
	/// </summary>
	private static HttpResponseError httpResponseErrorJsonParse = new HttpResponseErrorInternal("JSON_PARSE_ERROR", "Http.Error.JsonParse.Message", "Http.Error.JsonParse.Message", HttpResponseError.Handling.RETRY_DIALOG);
	/// <summary>
	/// データがない
	/// </summary>
	private static HttpResponseError httpResponseErrorNoData = new HttpResponseErrorInternal("JSON_PARSE_ERROR", "Http.Error.NoData.Message", "Http.Error.NoData.Message", HttpResponseError.Handling.RETRY_DIALOG);
	/// <summary>
	/// クライアントバージョンが古い
	/// </summary>
	private static HttpResponseError httpResponseErrorInvalidVersion = new HttpResponseErrorInternal("API_VERSION_INVALID", "Http.Error.InvalidVersion.Message", "Http.Error.InvalidVersion.Message", HttpResponseError.Handling.REDIRECT_TO_STORE);

	/// <summary>
	/// 開始時間(ms)
	/// </summary>
	protected static long boot_time = 0;

	/// <summary>
	/// 通信時間計算用のUnixTime
	/// </summary>
	private static System.DateTime _unixTime = new System.DateTime(1970, 1, 1, 00, 00, 00, DateTimeKind.Utc);
	/// <summary>
	/// Epoch base used to turn millisecond values into DateTime ticks.
	/// </summary>
	public static System.DateTime unixTime { get { return _unixTime; } }

	/// <summary>
	/// Returns estimated server time in ms since the epoch. boot_time is server time minus the
	/// elapsed real time at the moment it arrived. Example: the server sends 1,000,000 at
	/// realtimeSinceStartup 10 s, so boot_time = 990,000, and at 25 s this returns 1,015,000. It
	/// returns 0 until a server time has been received.
	/// </summary>
	public static long GetCurrentTime()
	{
		if (boot_time == 0) return 0;
		return boot_time + (long)(Time.realtimeSinceStartup * 1000);
	}


	/// <summary>
	/// 最後に発行したコマンド
	/// </summary>
	protected int iLastCommand;
	/// <summary>
	/// Exposes the int field as an HttpCommand; the Get methods store -1 there because they send no
	/// command.
	/// </summary>
	public HttpCommand lastCommand { get { return (HttpCommand)iLastCommand; } set { iLastCommand = (int)value; } }
	/// <summary>
	/// 送信が完了しているか
	/// </summary>
	public bool isFinish { get; private set; }
	/// <summary>
	/// 送信に成功しているか
	/// </summary>
	public bool isSuccess { get; private set; }
	/// <summary>
	/// コンストラクト用。Createの前に使う
	/// </summary>
	public Options options { get; set; }

	/// <summary>
	/// httpClient
	/// </summary>
	private Torravan.HttpClient httpClient;
	/// <summary>
	/// レスポンス
	/// </summary>
	private System.Object response;
	/// <summary>
	/// 成功コールバック
	/// </summary>
	private HttpSendRequest.SuccessCallback successCallback;
	/// <summary>
	/// 失敗コールバック
	/// </summary>
	private HttpSendRequest.FailedCallback failedCallback;
	/// <summary>
	/// 失敗前コールバック
	/// </summary>
	private HttpSendRequest.PeekFailedCallback peekFailedCallback;
	/// <summary>
	/// エラー時の処理
	/// </summary>
	private HttpResponseError.Handling errorHandling;
	/// <summary>
	/// 最後に発生したエラー
	/// </summary>
	private HttpResponseError lastError;
	/// <summary>
	/// リクエストせずにダミーレスポンスを返す暫定実装
	/// </summary>
	private bool isDummy;
	/// <summary>
	/// ダミーレスポンス
	/// </summary>
	private string dummyResponse;
	/// <summary>
	/// リクエストURL
	/// </summary>
	private string url;
	/// <summary>
	/// ダイアログ
	/// </summary>
	private DialogBase dialog;
	/// <summary>
	/// フォーム
	/// </summary>
	private WWWForm form;
    
	/// <summary>
	/// etag
	/// </summary>
	public string etag { get; private set; }

	/// <summary>
	/// Forwards the client's transfer progress; it reads httpClient, which exists only after Init.
	/// </summary>
	public float progress { 
		get { 
			return httpClient.progress;
		}
	}

	/// <summary>
	/// 生成
	/// </summary>
	/// <param name="go">GameObject</param>
	/// <param name="successCallback">成功コールバック</param>
	/// <param name="failedCallback">失敗コールバック</param>
	/// <param name="options">コンストラクト用</param>
	/// <returns></returns>
	public static HttpSendRequest Create(GameObject go, HttpSendRequest.SuccessCallback successCallback, HttpSendRequest.FailedCallback failedCallback, Options options)
	{
		// Init runs right after AddComponent, so callbacks, options and httpClient are set before
		// the caller can send.
		HttpSendRequest component = go.AddComponent<HttpSendRequest>();
		component.Init(successCallback, failedCallback, options);
		return component;
	}

	/// <summary>
	/// 生成
	/// </summary>
	/// <param name="go">GameObject</param>
	/// <param name="successCallback">成功コールバック</param>
	/// <param name="failedCallback">失敗コールバック</param>
	/// <returns></returns>
	public static HttpSendRequest Create(GameObject go, HttpSendRequest.SuccessCallback successCallback, HttpSendRequest.FailedCallback failedCallback)
	{
		// Uses default Options: the spinner is shown, errors go through dialogs, and the normal
		// api path is used.
		return Create(go, successCallback, failedCallback, new Options());
	}
		

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="successCallback">成功コールバック</param>
	/// <param name="failedCallback">失敗コールバック</param>
	/// <param name="options">コンストラクト用</param>
	private void Init(HttpSendRequest.SuccessCallback successCallback, HttpSendRequest.FailedCallback failedCallback, Options options)
	{
		// Parses the built-in version once. If a string is not three numeric parts,
		// myClientVersion stays null and OnSuccess skips the version check.
		if (!myClientVersionParsed) {
			myClientVersionParsed = true;
			myClientVersion = this.ParseClientVersion("1.1.2");
		}
		this.successCallback = successCallback;
		this.failedCallback = failedCallback;
		this.options = options;
		// HTTP生成
		this.httpClient = Torravan.HttpClient.Create(this.gameObject, this.HttpResponseReceived, this.HttpCancelReceived);

		// httpHeaderを設定する
		Torravan.HttpClient.httpHeader.token = UserData.instance.token;
		// These headers are static on HttpClient and shared by every request, so each Init
		// overwrites them with the current user's token, id and master data version.
		Torravan.HttpClient.httpHeader.uid = UserData.instance.clientId;
		Torravan.HttpClient.httpHeader.MD_version = UserData.instance.mdversion.ToString();
		Torravan.HttpClient.httpHeader.version = API_VERSION;
		
		// 作成
		this.isSuccess = true;
		// isFinish starts true so the first Send or Get is accepted. It turns false while a
		// request runs and returns to true in OnSuccess, OnErrorFinish or OnDialogClosed.
		this.isFinish = true;
	}

	/// <summary>
	/// 送信の本体
	/// </summary>
	private void SendInner()
	{
		// Dummy mode makes no network call. A JSON dummy is parsed as a normal body unless
		// SetDummyResponse marked it as an error by storing an HttpResponseError in response. An
		// object dummy is passed as it is to the success path or, if it is an HttpResponseError,
		// to the error path.
		if (this.isDummy) {
			if (this.dummyResponse != null) {
				// ダミーレスポンスのデシリアライズ
				if (this.response == null || this.response.GetType() != typeof(HttpResponseError)) {
					DeserializeJson(this.dummyResponse);
				} else {
					DeserializeJsonError(this.dummyResponse);
				}
			} else if (this.response.GetType() != typeof(HttpResponseError)) {
				// ダミーObjectはHttpResponseErrorではない
				OnSuccess();
			} else {
				// ダミーObjectはHttpResponseError
				OnError((HttpResponseError)this.response);
			}
		} else if (Application.internetReachability == NetworkReachability.NotReachable) {
			// An offline device fails at once with NETWORK_DISABLED; its RETRY_DIALOG handling
			// calls SendInner again when the button is pressed.
			OnError(httpResponseErrorDisabled);
		} else {
			if (this.options.showSpinner) CommMarkPanel.instance.SetDisp(true);    // Spinner表示
			// A form exists only after Send, so it is posted. The Get methods clear form, so they
			// issue a GET, passing false as the second argument for binary responses.
			if (this.form != null) {
				this.httpClient.Post(url, true, form);
			} else {
				if (this.response.GetType() == typeof(HttpResponseBinary)) this.httpClient.Get(url, false);
				else this.httpClient.Get(url);
			}
            // Disables the shared button while the request runs unless errors are ignored;
            // OnErrorFinish enables it again.
            if (!this.options.ignoreError) SetDisableButtonObject(false);
		}
	}

	/// <summary>
	/// リクエストを作成する
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="command">コマンド</param>
	/// <param name="request">リクエストデータ</param>
	/// <param name="response">受け取りに使うレスポンス</param>
	private void CreateRequest<T>(HttpCommand command, FOX3api.BaseInputDto request, T response = default(T)) where T : FOX3api.BaseDto, new()
	{
		// Builds the POST form: the command name goes into the service field, and the serialized
		// request, or {} when there is none, goes into data.
		string requestString = null;
        if (request != null)
        {
            requestString = JsonWriter.Serialize(request);
            DebugUtils.LogWithHeader("Request", requestString);
        }
		// A response object supplied by the caller is filled in place; otherwise a new T becomes
		// the parse target.
		if (response == null) {
			this.response = new T();
		} else {
			this.response = response;
		}

        // When the response type has a foxUser property, it is pre-set to the current user, so
        // OnSuccess passes a user to FoxUserUtil.Set even if the body carries none.
        PropertyInfo foxUserProperty = this.response.GetType().GetProperty("foxUser");
        if (foxUserProperty != null)
        {
            foxUserProperty.SetValue(this.response, GameWork.instance.foxUser, null);
        }
		
		form = new WWWForm();
		form.AddField("service", command.ToString());
		if (string.IsNullOrEmpty(requestString)) //送るものが無い時
		{
			form.AddField("data", "{}");
		}
		else
		{
			form.AddField("data", requestString);
		}
		
		// Starts the network timer that onFinish stops with EndNetworkTime for lastCommand.
		if (MetricsManager.instance != null) {
			MetricsManager.instance.StartNetworkTime(command);
		}
	}

	/// <summary>
	/// 送信要求
	/// </summary>
	/// <param name="command">コマンド</param>
	/// <param name="request">リクエストデータ</param>
	/// <param name="response">受け取りに使うレスポンス</param>
	/// <returns>正しく送信できたか</returns>
	public bool Send<T>(HttpCommand command, FOX3api.BaseInputDto request, T response = default(T)) where T : FOX3api.BaseDto, new()
	{
		// Returns false and changes nothing while the previous request is unfinished.
		if (!this.isFinish) return false;
		
		this.lastCommand = command;
		this.isFinish = false;
        this.url = ServerManager.currentBaseUrl + ( options.isDebugApi ? "debugapi" : "api");

		// In dummy mode no form is built and the response stored by SetDummyResponse is kept. Only
		// a JSON dummy, whose response is still null, gets a new T or the caller's object as its
		// target.
		if (!isDummy) {
			this.CreateRequest<T>(command, request, response);
		} else if (this.response == null) {
			if (response == null) {
				this.response = new T();
			} else {
				this.response = response;
			}
		}
		this.SendInner();
		return true;
	}

	/// <summary>
	/// 送信要求
	/// </summary>
	/// <param name="command">コマンド</param>
	/// <returns>正しく送信できたか</returns>
	public bool Get<T>(string command) where T : FOX3api.BaseDto, new()
	{
		if (!this.isFinish) return false;
		
		// A plain GET relative to the base URL with no command id; setting form to null makes
		// SendInner choose GET instead of POST.
		this.iLastCommand = -1;
		this.isFinish = false;
		url = ServerManager.currentBaseUrl + command;

		if (!isDummy) {
			response = new T();
			form = null;
		}
		
		this.SendInner();
		return true;
	}
	/// <summary>
	/// Same as the Get above, but with an explicit base URL; a binary response also records the
	/// command part in its name.
	/// </summary>
	public bool Get<T>(string url, string command) where T : FOX3api.BaseDto, new()
	{
		if (!this.isFinish) return false;
		
		this.iLastCommand = -1;
		this.isFinish = false;
		this.url = url + command;

		if (!isDummy) {
			response = new T();
			if (response.GetType() == typeof(HttpResponseBinary)) {
				((HttpResponseBinary)response).name = command;
			}
			form = null;
		}
		
		this.SendInner();
		return true;
	}

	/// <summary>
	/// エラー発生前処理
	/// </summary>
	public void SetPeekFailedCallback(HttpSendRequest.PeekFailedCallback peekFailedCallback)
	{
		this.peekFailedCallback = peekFailedCallback;
	}

	/// <summary>
	/// キャッシュしたデータを取得
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="command">コマンド</param>
	public static T GetCachedResponse<T>(HttpCommand command) where T : FOX3api.BaseDto, new()
	{
		return (T)null;
	}

	/// <summary>
	/// ダミーレスポンスとして返すレスポンスを指定する
	/// </summary>
	/// <param name="command"></param>
	/// <param name="response"></param>
	public bool SetDummyResponse(HttpCommand command, FOX3api.BaseDto response)
	{
		// Allowed only between requests. It stores an object that the next Send delivers as it is,
		// without a network call, and clears any JSON dummy.
		if (!this.isFinish) return false;
		this.isDummy = true;
		this.lastCommand = command;
		this.response = response;
		this.dummyResponse = null;
		return true;
	}

	/// <summary>
	/// ダミーレスポンスとして返すレスポンスを指定する(JSON形式)
	/// </summary>
	/// <param name="command"></param>
	/// <param name="jsonStr"></param>
	public bool SetDummyResponse(HttpCommand command, string jsonStr, bool isError = false)
	{
		// JSON dummy: response is left null so that Send supplies the target type. When isError is
		// set, response becomes an HttpResponseError so that SendInner parses the string through
		// the error path.
		if (!this.isFinish) return false;
		this.isDummy = true;
		this.lastCommand = command;
		this.dummyResponse = jsonStr;
		this.response = null;
		if (isError) {
			this.response = new HttpResponseError();
		}
		return true;
	}

	/// <summary>
	/// HTTPレスポンス受信コールバック（エラー未判定）
	/// </summary>
	/// <param name="www">WWW</param>
	private void HttpResponseReceived(Torravan.HttpClient.HttpResponse www) {
		// Hides the spinner and routes by outcome. Without a transport error, the bytes go
		// straight into a binary or text response or to the JSON parser; with an error, the body
		// is parsed as a server error.
		if (this.options.showSpinner) CommMarkPanel.instance.SetDisp(false);
	
		// Kept from every reply, including errors, so callers can read the latest etag.
		this.etag = www.etag;

	    if (www.error == null)
	    {
			DebugUtils.Log("www.error == null");
			if (this.response.GetType() == typeof(HttpResponseBinary)) {
				((HttpResponseBinary)this.response).bytes = www.bytes;
				this.OnSuccess();
			} else {
				string jsonStr = System.Text.Encoding.UTF8.GetString(www.bytes);
				if (this.response.GetType() == typeof(HttpResponseText)) {
					((HttpResponseText)this.response).text = jsonStr;
					this.OnSuccess();
				} else {
					this.DeserializeJson(jsonStr);
				}
			}
	    }
	    else if(www.error != null){
			DebugUtils.LogWarningWithHeader("www.error:", www.error);
			string jsonStr = System.Text.Encoding.UTF8.GetString(www.bytes);
			string text = jsonStr;
			// An empty error body counts as missing data, except for 503, where
			// DeserializeJsonError still produces a maintenance error from an unreadable body.
			if (string.IsNullOrEmpty(text) && www.code != HTTP_SERVICE_UNAVAILABLE) {
				DebugUtils.LogWarning("no text");
				// Only logged, for example "(500)" after the error text; the dialog shows the
				// shared NoData text.
				this.SetInternalError(httpResponseErrorNoData, www.error + "(" + www.code + ")");
	    	}
			else
			{
				DebugUtils.LogWarningWithHeader("text:",text);
				this.DeserializeJsonError(text, www.error, www.code);
	    	}
		}
	}

	/// <summary>
	/// Carries a parse failure from onExec to onFinish; DeserializeJson resets it before each task.
	/// </summary>
	private System.Exception exception;

	/// <summary>
	/// Runs as the ThreadManager task and parses into the existing response object by reference.
	/// Exceptions are stored instead of thrown so that onFinish can report them.
	/// </summary>
	private void onExec(object param)
	{
		string jsonString = param as string;
		try {
			JsonParser.Deserialize(ref this.response, jsonString);
		} catch (System.Exception ex)
		{
			exception = ex;
		}
	}

	/// <summary>
	/// Completion step of the parse task. A stored exception becomes JSON_PARSE_ERROR with a retry
	/// dialog; otherwise OnSuccess runs. The network timer is stopped in both cases.
	/// </summary>
	private void onFinish(object param)
	{
		if(exception != null)
		{
			DebugUtils.LogError(exception.ToString());
			this.SetInternalError(httpResponseErrorJsonParse, exception.ToString());
			exception = null;
		}
		else
		{
			ProfilerUtility.BeginSample("HttpSendRequest::DeserializeJSON");
			// 全部成功した場合
			this.OnSuccess();
			ProfilerUtility.EndSample();
		}
		
		if (MetricsManager.instance != null) {
			MetricsManager.instance.EndNetworkTime(this.lastCommand);
		}
	}

	/// <summary>
	/// JSON文字列を変換する
	/// </summary>
	private void DeserializeJson(string jsonStr)
	{
		DebugUtils.LogWithHeader("json length :" , jsonStr.Length);
        DebugUtils.LogInfoWithHeader("json\n", jsonStr);

		exception = null;

		// Parsing is queued instead of done inline, so the result arrives later through onFinish
		// and the request stays unfinished until then.
		ThreadManager.instance.AddTask(new ThreadManager.Callback(onExec), new ThreadManager.Callback(onFinish), jsonStr);
	}

	/// <summary>
	/// JSON文字列を変換する（エラー時）
	/// </summary>
	private void DeserializeJsonError(string jsonStr, string error = null, int code = 0)
	{
		// For 503, the body is read as a maintenance error, and an unreadable body still yields
		// one with type MAINTENANCE. For other codes, a body that cannot be parsed becomes
		// SERVER_ERROR, which returns to the home screen.
		DebugUtils.LogWarningWithHeader("WWW Error. json length :" , jsonStr != null ? jsonStr.Length : 0);
		DebugUtils.LogWarningWithHeader("WWW Error. json:\n", jsonStr);

		// Set after SetInternalError has already handled a parse failure, so the failure is not
		// reported a second time below.
		bool catched = false;
		HttpResponseError response = null;
		if (code == HTTP_SERVICE_UNAVAILABLE) {	// メンテナンス
			try {
				response = JsonParser.Deserialize<HttpResponseErrorMaintenance>(jsonStr);
			} catch (System.Exception) {
				response = new HttpResponseErrorMaintenance();
				response.type = ERRTYPE_MAINTENANCE;
			}
		} else {
			try {
				response = JsonParser.Deserialize<HttpResponseError>(jsonStr);
			} catch (System.Exception ex) {
				// パースに失敗
				catched = true;
				DebugUtils.Log(ex.ToString());
				this.SetInternalError(httpResponseErrorServer, error + "(" + code + ")");
			}
		}
		if (!catched) {
			// A body that parses but yields no object becomes the NoData error.
			if (response == null) {
				DebugUtils.Log("response==null");
				// レスポンスに失敗
				this.SetInternalError(httpResponseErrorNoData);
			} else {
				DebugUtils.Log("response!=null");
				// レスポンスに成功
				this.OnError(response);
			}
		}
	}

	/// <summary>
	/// HTTPレスポンスキャンセルコールバック
	/// </summary>
	private void HttpCancelReceived(string error)
	{
		// Cancellation or timeout from the client always becomes the TIMEOUT error with a retry
		// dialog; the client's error text is only logged.
		if (this.options.showSpinner) CommMarkPanel.instance.SetDisp(false);    // Spinner非表示
		
		if (!string.IsNullOrEmpty(error)) DebugUtils.LogWarning(error);
		// 通信失敗
		this.OnError(httpResponseErrorTimeout);
	}

	/// <summary>
	/// Compares part by part from index onward, recursing while parts are equal. It returns true at
	/// the first part where the built-in version is smaller and false when all parts match.
	/// Example: built-in 1.1.2 against server 1.2.0 gives 1 = 1, then 1 &lt; 2, so true. Both
	/// arrays come from ParseClientVersion and have three parts.
	/// </summary>
	private bool MyClientVersionOlder(int[] target, int index = 0)
	{
		int mine = myClientVersion[index];
		int other = target[index];
		if (mine == other) {
			if (myClientVersion.Length - 1 == index) {
				return false;
			} else {
				return MyClientVersionOlder(target, index + 1);
			}
		}

		return (mine < other);
	}

	/// <summary>
	/// Accepts exactly three dot-separated integers, so "1.1.2" gives [1,1,2]. Null, empty, a
	/// different part count such as "1.1", or a non-numeric part gives null, which OnSuccess treats
	/// as skipping the check.
	/// </summary>
	private int[] ParseClientVersion(string version)
	{
		if (string.IsNullOrEmpty(version)) return null;

		string[] tmp = version.Split('.');
		if (tmp.Length != 3) return null;

		int[] parsed = new int[3];
		for (int i = 0; i < 3; ++i) {
			int t0;
			if (int.TryParse(tmp[i], out t0)) {
				parsed[i] = t0;
			} else {
				return null;
			}
		}
		return parsed;
	}

	/// <summary>
	/// 成功コールバックを呼ぶ
	/// </summary>
	private void OnSuccess()
	{
		// Before calling the success callback, applies server-driven effects found by reflection
		// on the response type: the version check, the master data version, the user data and the
		// server time.
		bool dirty = false;

		Type type = response.GetType();
		DebugUtils.LogWithHeader("response.GetType():", type);
		// lastClientVersion
		PropertyInfo p = type.GetProperty("lastClientVersion");
		// If the server's lastClientVersion is newer than the built-in one, the response is
		// dropped and the API_VERSION_INVALID error, which leads to the store, is raised instead.
		if (p != null) {
			int[] ver = this.ParseClientVersion((string)p.GetValue(response, null));
			if (ver == null || myClientVersion == null) {
				DebugUtils.Log("skipped clientversion check.");
			} else {
				if (MyClientVersionOlder(ver)) {
					// サーバーのバージョンは自分より高い
					OnError(httpResponseErrorInvalidVersion);
					return;
				}
			}
		}

		// mdversion(s)
		p = type.GetProperty("mdversion");
		if (p != null) {
			// Only positive versions replace the request header; a changed value is written to
			// UserData and marks it for saving.
			long version = (long)p.GetValue(response, null);
			if (version > 0) {
				HttpClient.httpHeader.MD_version = version.ToString();
				if (UserData.instance.mdversion != version) {
					UserData.instance.mdversion = version;
					dirty = true;
				}
				DebugUtils.LogWithHeader("mdversion:", HttpClient.httpHeader.MD_version);
			}
		}
		// foxUser
		p = type.GetProperty("foxUser");
		// Any foxUser property, even one only pre-set in CreateRequest, is applied and forces a
		// save.
		if (p != null) {
			FOX3api.FoxUser fu = (FOX3api.FoxUser)p.GetValue(response, null);
			FoxUserUtil.Set(fu);
			dirty = true;
		}

		// Saves once after both updates, so a response that touches both writes the user data a
		// single time.
		if (dirty) UserData.instance.Save(false);

		// サーバー時間の上書き
		p = type.GetProperty("serverTime");
		if (p != null) {
			long serverTime = (long)p.GetValue(response, null);
			// A positive serverTime rebases boot_time so that GetCurrentTime follows server time
			// from now on.
			if (serverTime > 0) {
				HttpSendRequest.serverTime = serverTime;
				HttpSendRequest.boot_time = serverTime - (long)(Time.realtimeSinceStartup * 1000);
			}
		}

		// The flags are set before the callback, so a Send or Get started inside it passes the
		// isFinish check.
		this.isFinish = true;
		this.isSuccess = true;
		this.isDummy = false;
		
		if (successCallback != null) successCallback((FOX3api.BaseDto)this.response);

		// Clears the response only if the callback did not start another request, which would have
		// set isFinish false and installed its own response.
		if (isFinish) response = null;
	}

	/// <summary>
	/// 内部エラーを発生させる
	/// </summary>
	private void SetInternalError(HttpResponseError error, string message = null)
	{
		// Logs the url and detail text; the user sees the shared error's own message instead.
		DebugUtils.LogWarning(string.Format("error url:{0} message:{1}", this.url, message));
		this.OnError(error);
	}

	/// <summary>
	/// ダイアログが閉じられた
	/// </summary>
	public void OnDialogClosed(System.Object param)
	{
		// When the dialog closes, every handling except retry ends the request as failed. Retry
		// keeps it unfinished and resends the same url, form and response through SendInner. Only
		// OK_DIALOG reaches OnErrorFinish and the failed callback; the redirect cases change scene
		// instead.
		if (errorHandling != HttpResponseError.Handling.RETRY_DIALOG) {
			this.isSuccess = false;
			this.isFinish = true;
			this.isDummy = false;
		}
		switch (errorHandling)
		{
		case HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN:
			CommMarkPanel.instance.SetDispForceOff(false);
			Menu.MenuCollisionMask.instance.Off();
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Title, true);
			break;
		case HttpResponseError.Handling.REDIRECT_TO_HOME_SCREEN:
			CommMarkPanel.instance.SetDispForceOff(false);
			Menu.MenuCollisionMask.instance.Off();
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Home, true);
			break;
		case HttpResponseError.Handling.OK_DIALOG:
			this.OnErrorFinish();
			break;
		case HttpResponseError.Handling.CONTACT_CS_DIALOG:
			CommMarkPanel.instance.SetDispForceOff(false);
			Menu.MenuCollisionMask.instance.Off();
			SceneManager.instance.ChangeScene(SceneManager.SceneName.Title, true);
			break;
		case HttpResponseError.Handling.RETRY_DIALOG:
			this.SendInner();
			break;
		default:
			DebugUtils.LogError("errorHandling Error");
			return;
		}
	}

	/// <summary>
	/// Ignores clicks when no dialog is shown. For REDIRECT_TO_STORE, the dialog stays open, the
	/// store page opens and the request stays unfinished. Other handlings close the dialog and
	/// continue in OnDialogClosed.
	/// </summary>
	public void OnClickDialogOk(System.Object param)
	{
		if (this.dialog != null) {
			if (errorHandling == HttpResponseError.Handling.REDIRECT_TO_STORE) {
				CommMarkPanel.instance.SetDispForceOff(false);
				Menu.MenuCollisionMask.instance.Off();
				OpenStore();
				return;
			}
			this.dialog.Close();
			this.dialog = null;
			this.OnDialogClosed(param);
		}
	}

	/// <summary>
	/// エラー処理
	/// </summary>
	private void ErrorHandling(HttpResponseError error)
	{
		// Stored for the button handlers, which run after the dialog is answered.
		this.errorHandling = error.handling;

		//ダイアログを表示する
		DialogOk.InitParam initparam = DialogOk.InitParam.Create(
			DialogBase.InitParam.defaultSize,
			LocalizationProxy.instance.GetKey("Http.Error.Title"),
			error.message,
			new SimpleButtonBase.buttonCallBack(OnClickDialogOk)
		);

		bool exists;
		// A type-specific title key, Http.Error.Title. followed by the type (for example
		// Http.Error.Title.TIMEOUT), replaces the generic title when it exists.
		string key = LocalizationProxy.instance.GetKey("Http.Error.Title." + error.type, out exists);
		if (exists) initparam.title = key;

		DebugUtils.LogWarning(string.Format("error type:{0} detail:{1} message:{2}", error.type, error.details, error.message));
		
		// Only RETRY_DIALOG relabels the button. CUSTOM and IGNORE finish with the failed callback
		// and show no dialog.
		switch (error.handling) {
		case HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN:
		case HttpResponseError.Handling.REDIRECT_TO_HOME_SCREEN:
		case HttpResponseError.Handling.REDIRECT_TO_STORE:
		case HttpResponseError.Handling.OK_DIALOG:
		case HttpResponseError.Handling.CONTACT_CS_DIALOG:
			break;
		case HttpResponseError.Handling.RETRY_DIALOG:
			initparam.buttonCenter = "Retry";
			break;
		case HttpResponseError.Handling.CUSTOM:
		case HttpResponseError.Handling.IGNORE:
			this.OnErrorFinish();
			return;
		default:
			DebugUtils.LogError("errorHandling Error");
			return;
		}

		this.dialog = DialogOk.Create(this.gameObject, initparam);
		this.dialog.ChangeParentResident();
	}

	/// <summary>
	/// エラーコールバックを呼ぶ
	/// </summary>
	private void OnError(HttpResponseError error)
	{
		// A maintenance error is replaced by a new error with the localized maintenance text, the
		// maintenance URL as details, and a return to the title screen. Other errors get
		// placeholder type, message and details where these are empty, which changes the passed
		// object itself.
		if (error.GetType() == typeof(HttpResponseErrorMaintenance)) {
			var maintenance = error as HttpResponseErrorMaintenance;
			error = new HttpResponseError();
			error.type = ERRTYPE_MAINTENANCE;
			error.message = LocalizationProxy.instance.GetKey("Http.Error.Maintenance.Message");
			error.details = maintenance.maintenanceUrl;
			error.handling = HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN;
		} else {
			// 文言を補完する
			if (string.IsNullOrEmpty(error.type)) error.type = "UNKNOWN_ERROR";
			if (string.IsNullOrEmpty(error.message)) error.message = LocalizationProxy.instance.GetKey("Http.Error.Unknown.Message");
			if (string.IsNullOrEmpty(error.details)) error.details = LocalizationProxy.instance.GetKey("Http.Error.Unknown.Message");
		}

		if (this.peekFailedCallback != null) {
			HttpResponseError result = this.peekFailedCallback(error);
			if (result != null) error = result;
		}

		this.lastError = error;

		// With ignoreError, the dialog is skipped and the failed callback runs at once.
		if (this.options.ignoreError) {
			this.OnErrorFinish();
		} else {
			this.ErrorHandling(error);
		}
	}

	/// <summary>
	/// エラーコールバックを呼ぶ
	/// </summary>
	private void OnErrorFinish()
	{
		// Common end of a failed request. The flags are reset before the callback so it can
		// resend, and the shared button is enabled again.
		this.isSuccess = false;
		this.isFinish = true;
		this.isDummy = false;
		SetDisableButtonObject(true);
		if (this.failedCallback != null) this.failedCallback(this.lastError);

		if (isFinish) response = null;
	}

	public void OnDestroy()
	{
		// Init added the HttpClient to the same GameObject, so it is destroyed together with this
		// component.
		if (httpClient) {
			Destroy(httpClient);
		}
	}

	#region range実装
	/// <summary>
	/// 指定したrangeから始まるように通信を実行する
	/// </summary>
	public void SetRange(int[] range)
	{
		// Passed straight to the client and used by the next request sent.
		httpClient.range = range;
	}
	#endregion


	/// <summary>
	/// ミリ秒単位の数値を日付に変換
	/// </summary>
	/// <param name="msec">ミリ秒単位の数値</param>
	/// <returns>DateTime型の時刻</returns>
	public static DateTime ConvertLongToDateTime(long msec)
	{
		// Treats msec as milliseconds since the Unix epoch; the resulting DateTime has Kind
		// Unspecified. Example: 86,400,000 gives exactly one day after the epoch.
		long ticks = msec * TimeSpan.TicksPerMillisecond + HttpSendRequest.unixTime.Ticks;
		DateTime dt = new DateTime(ticks);
		return dt;
	}

	/// <summary>
	/// 現在ゲーム時間の日付を取得する
	/// </summary>
	/// <returns>ゲーム時間の日付</returns>
	public static DateTime GetCurrentDateTime()
	{
		// Before any server time has arrived, GetCurrentTime returns 0, so this yields the epoch
		// itself.
		long ticks = GetCurrentTime() * TimeSpan.TicksPerMillisecond + HttpSendRequest.unixTime.Ticks;
		DateTime dt = new DateTime(ticks);
		return dt;
	}

	// 強制バージョンアップ時にに開くストア先
	public static string GetStoreURL () {
		return "http://smarturl.it/bg5gq0";
	}
	public static void OpenStore() {
		Application.OpenURL(GetStoreURL());
	}

	/// <summary>
	/// Enables or disables the SimpleButtonBase on the shared DisableButtonObject when one is set;
	/// otherwise it does nothing.
	/// </summary>
	public void SetDisableButtonObject(bool sw)
	{
		if (HttpSendRequest.DisableButtonObject != null) {
			var button = HttpSendRequest.DisableButtonObject.GetComponent<SimpleButtonBase>();
			if (button != null) {
				button.SetEnable(sw, false);
			}
		}
	}
	/// <summary>
	/// Static, so one button is shared by all requests; this class never assigns it.
	/// </summary>
	public static GameObject DisableButtonObject = null;
}
