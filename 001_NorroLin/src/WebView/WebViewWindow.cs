/*
 * Shows a native UniWebView inside a screen rectangle marked by two scene objects and drives it
 * with a per-frame mode machine. Create builds the single instance, and Setup stores the URL,
 * callbacks and corner objects and enters Wait. Update then computes edge margins with
 * calcPosition, opens the view and waits in Loading until OnLoadComplete switches to Show. Close
 * requests, a page message with path close, or the view asking to close move it to Close, where
 * Update runs the close callback and destroys the object.
 */
using Torravan;
using System;
using UnityEngine;

namespace WebView
{
/// <summary>
/// Web view window.
/// </summary>
public class WebViewWindow : MonoBehaviour
{
	/// <summary>
	/// The instance.
	/// </summary>
	public static WebViewWindow instance;
	
	/// <summary>
	/// モード
	/// </summary>
	enum Mode{
		Nop,
		/// <summary>
		/// わずかの時間だけ外部からの入力を受け付けますを
		/// </summary>
		Wait,
		/// <summary>
		/// 読み込み中
		/// </summary>
		Loading,
		/// <summary>
		/// 開いたのが完了した
		/// </summary>
		Show,
		/// <summary>
		/// 終了中
		/// </summary>
		Close,
		/// <summary>
		/// 閉じた
		/// </summary>
		End,
	};
	

	/// <summary>
	/// Native view, added in openWebView and set to null when the page or the view closes, so Show,
	/// Hide, GoBack and GoForward skip it from then on.
	/// </summary>
	private UniWebView _webView;

	/// <summary>
	/// The time counter.
	/// </summary>
	int waitCounter;
	
	/// <summary>
	/// モード
	/// </summary>
	Mode mode;

	private CloseCallback closeCallback;
	private ReceivedMessageCallback receivedMessageCallback;
	/// <summary>
	/// The base URL.
	/// </summary>
	private string baseUrl;
	/// <summary>
	/// The access URL.
	/// </summary>
	private string accessUrl;
	/// <summary>
	/// The spinner disp.
	/// </summary>
	bool spinnerDisp;
	
	/// <summary>
	/// The obj left top.
	/// </summary>
	private GameObject objLeftTop;
	/// <summary>
	/// The obj right bottom.
	/// </summary>
	private GameObject objRightBottom;
	/// <summary>
	/// The calculate camera.
	/// </summary>
	private Camera calcCamera;
	/// <summary>
	/// The top left x.
	/// </summary>
	private int topLeftX;
	/// <summary>
	/// The top left y.
	/// </summary>
	private int topLeftY;
	/// <summary>
	/// The bottom right y.
	/// </summary>
	private int bottomRightY;
	/// <summary>
	/// The bottom right x.
	/// </summary>
	private int bottomRightX;

	/// <summary>
	/// The base dialog.
	/// </summary>
	private DialogBase baseDialog;
	/// <summary>
	/// The is visible.
	/// </summary>
	private bool isVisible = false;
	
	/// <summary>
	/// The backButton
	/// </summary>
	private bool backButtonEnable = true;
	
	/// <summary>
	/// The fullWidth.
	/// 横長飼うだに使います
	/// </summary>
	private bool fullWidth;

	
	/// <summary>
	/// Allows one window at a time: if an instance is already present it logs and returns null. The
	/// static instance is set only after Setup returns true, and OnDestroy clears it so a later
	/// Create can succeed.
	/// </summary>
	public static GameObject Create (string url, CloseCallback _closeCallback, ReceivedMessageCallback _receivedMessageCallback, Camera _calcCamera, GameObject _LeftTop, GameObject _RightBottom, DialogBase baseDialog, bool fullWidth = false) 
	{

		if (instance == null) {
			GameObject gameObject = new GameObject ();
			if (gameObject != null) {
				DebugUtils.Log ("WebViewWindow:Create");
				gameObject.name = "WebViewWindow";
				WebViewWindow wvw = gameObject.AddComponent<WebViewWindow> ();
				wvw.backButtonEnable = true;
				if (wvw.Setup (url, _closeCallback, _receivedMessageCallback, _calcCamera, _LeftTop, _RightBottom, baseDialog, fullWidth)) {
					instance = wvw;
				} else {
					UnityEngine.Object.Destroy (gameObject);
					DebugUtils.Log ("WebView.Error:WebViewWindow.Create to Setup");
					return null;
				}
				return gameObject;
			}
		} else {
			DebugUtils.Log ("WebView.Error:WebViewWindow.Create Already Exist");
		}
		return null;
	}
	
	/// <summary>
	/// Sets the backButton.
	/// </summary>
	/// <description> 
	/// Androidの戻るボタンで閉じるか制御します 
	/// </description>
	/// <param name="sw">If set to <c>true</c> sw.</param>
	public void SetBackButtonEnable(bool sw)
	{
		this.backButtonEnable = sw;
	}
	
	public void Close()
	{
		// Forced, so it also ends a window still in Wait or Loading.
		pushClose (true);
	}

	/// <summary>
	/// Calculates the position.
	/// </summary>
	/// <returns><c>true</c>, if position was calculated, <c>false</c> otherwise.</returns>
	/// <param name="isFirst">If set to <c>true</c> is first.</param>
	private bool calcPosition(bool isFirst=false )
	{
		// Previous margins are kept so the end of the method can tell whether any edge moved.
		int beforeTopLeftY		= topLeftY;
		int beforeTopLeftX		= topLeftX;
		int beforeBottomRightY	= bottomRightY;
		int beforeBottomRightX	= bottomRightX;
		
		// 0自然解像度表示WebView解像度
		int webViewWidth	= UniWebViewHelper.screenWidth;
		int webViewHeight	= UniWebViewHelper.screenHeight;
		// 現状解像度
		int deviceWidth		= UnityEngine.Screen.width;
		int deviceHeight	= UnityEngine.Screen.height;
		
		//1解像度に対してどのぐらいの比率か
		float rateW = (float)webViewWidth / (float)deviceWidth;
		// The ratios turn device pixels into web view units; a 1080x1920 screen with a 360x640 web
		// view gives one third for both.
		float rateH = (float)webViewHeight / (float)deviceHeight;
		
		DebugUtils.Log ("calcPos:w="+UnityEngine.Screen.width+" h="+UnityEngine.Screen.height + " uniW=" + webViewWidth + " uniH=" + webViewHeight + " rateW=" + rateW + " rateH=" + rateH + "------------------" );
	
		//2スクリーン座標に変換
		Vector3 pos = calcCamera.WorldToScreenPoint ( this.objLeftTop.transform.position );
		DebugUtils.Log ("leftTop:poslocal x=" +this.objLeftTop.transform.position.x + " y=" + this.objLeftTop.transform.position.y);
		DebugUtils.Log ("       :pos1 x=" + pos.x + " y=" + pos.y);
		
		//2−2/ スクリーンからはみ出す場合「０」に押し込める
		if (pos.x <= 0) 
		{
			pos.x = 0;
		}
		pos.y = Mathf.Ceil (pos.y);
		if (pos.y >= deviceHeight) {
			pos.y = deviceHeight;
		}
		DebugUtils.Log ("       :pos2 x=" + pos.x + " y=" + pos.y);

		// 3変換タイミングのよる数値比率を組み込む
		int tmpX = (int)pos.x;
		int tmpY = (int)pos.y;
		
		// 4Topは上下左右が丁度逆だからで逆さまに変換（でもいマイチナゼェン？）
		this.topLeftX = tmpX;
		// WorldToScreenPoint measures y upward from the bottom edge, so this flips it into a top
		// margin: y=1700 on a 1920-high screen gives 220.
		this.topLeftY = deviceHeight - tmpY;
		
		DebugUtils.Log ("       :out x=" + this.topLeftX + " y=" + this.topLeftY);

		pos = calcCamera.WorldToScreenPoint ( this.objRightBottom.transform.position );
		DebugUtils.Log ("rightBottom:poslocal x=" +this.objRightBottom.transform.position.x + " y=" + this.objRightBottom.transform.position.y);
		DebugUtils.Log ("           :pos1 x=" + pos.x + " y=" + pos.y);
		pos.x = Mathf.Ceil (pos.x);

		if (pos.x >= deviceWidth) {
			pos.x = deviceWidth;
		}

		if (pos.y <= 0) {
			pos.y = 0;
		} 
		DebugUtils.Log ("           :pos2 x=" + pos.x + " y=" + pos.y);
		tmpX = (int)pos.x;
		tmpY = (int)pos.y;
		// ここのCastしかたはまだ向こうとこっちが大きくして縮める変換だから
		this.bottomRightX = deviceWidth - tmpX;
		this.bottomRightY = tmpY;

		DebugUtils.Log ("           :out x=" + this.bottomRightX + " y=" + this.bottomRightY);
		
		// 5座標を変換比率で計算値を変える
		this.topLeftX		= Mathf.CeilToInt (this.topLeftX * rateW);
		// Scaling rounds up: at one third, left 100, top 220, right 100 and bottom 310 become 34,
		// 74, 34 and 104.
		this.bottomRightX	= Mathf.CeilToInt (this.bottomRightX * rateW);
		
		this.topLeftY		= Mathf.CeilToInt (this.topLeftY * rateH);
		this.bottomRightY	= Mathf.CeilToInt (this.bottomRightY * rateH);
		
		//OK InsetはLeftTop,RightBottom 
		DebugUtils.Log (" out2 topLeft:x=" + this.topLeftX + " y=" + this.topLeftY);
		DebugUtils.Log (" out2 bottomRight:x=" + this.bottomRightX + " y=" + this.bottomRightY);
		DebugUtils.Log ("--------------------------------------------------------");
		// The first call reports no change; later calls return true when any margin differs from
		// its value before the call.
		if (isFirst) {
			return false;
		}
		
		if (
			beforeTopLeftY != this.topLeftY 		||
			beforeTopLeftX != this.topLeftX 		||
			beforeBottomRightY != this.bottomRightY ||
			beforeBottomRightX != this.bottomRightX 
			) {		
			return true;

		}
		
		return false;
	}

	/// <summary>
	/// Stores the URL, callbacks, camera, corner objects and layout flags, clears the spinner flag
	/// and enters Wait with a three-frame countdown; it runs after Awake, so Wait replaces Awake's
	/// Nop.
	/// </summary>
	public bool Setup (string url, CloseCallback _closeCallback, ReceivedMessageCallback _receivedMessageCallback, Camera _calcCamera, GameObject _LeftTop, GameObject _RightBottom, DialogBase baseDialog, bool fullWidth = false ) 
	{
		DebugUtils.Log ("WebViewWindow:Setup");
		this.spinnerDisp			= false;
		this.baseUrl				= url;
		this.closeCallback			= _closeCallback;
		this.receivedMessageCallback = _receivedMessageCallback;
		this.waitCounter			= 3;
		this.mode					= Mode.Wait;
		
		this.calcCamera		= _calcCamera;
		this.objLeftTop		= _LeftTop;
		this.objRightBottom	= _RightBottom;

		this.baseDialog	= baseDialog;
		this.fullWidth  = fullWidth;
		return true;
	}

	private void Awake ()
	{
		DebugUtils.Log ("WebViewWindow:AWAKE");
		this.mode = Mode.Nop;
	}

	/// <summary>
	/// アクセスするURL
	/// </summary>
	private void makeAccessURL()
	{
		string tmplow = this.baseUrl.ToLower ();
		if (!tmplow.StartsWith("http://") && !tmplow.StartsWith("https://"))
		{
			string header = string.Empty;
			if (tmplow[0] != '/')
			{
				header = "/";
			}
			this.accessUrl = "file:///android_asset" + header + this.baseUrl;
		} 
		else
		{
			this.accessUrl = this.baseUrl;
		}
	}
	
	private void openWebView()
	{
		makeAccessURL ();
			
		DebugUtils.Log ("UniWeb LoadUrl:" + this.accessUrl);
		
		if (isSupportWebView()) 
		{
			// An existing UniWebView on this object is reused; only a newly added one gets the
			// four handlers, so none is attached twice.
			this._webView = this.GetComponent<UniWebView> ();
			
			if (_webView == null)
			{
				DebugUtils.Log ("openWebView:Setup:webView");
				this._webView = this.gameObject.AddComponent<UniWebView>();
				this._webView.OnReceivedMessage 		+= this.OnReceivedMessage;
				this._webView.OnLoadComplete 			+= this.OnLoadComplete;
				this._webView.OnWebViewShouldClose 		+= this.OnWebViewShouldClose;
				this._webView.OnEvalJavaScriptFinished 	+= this.OnEvalJavaScriptFinished;
			}
			else
			{
				DebugUtils.Log ("openWebView:Setup:already.webView");

			}
			this._webView.backButtonEnable = this.backButtonEnable;
			// Full-width layout keeps the top and bottom margins and sets left and right to zero.
			if(this.fullWidth)
			{
				// 縦１行目飾りです
				this._webView.insets = new UniWebViewEdgeInsets (this.topLeftY 	, 0,
				                                                 this.bottomRightY , 0 
				                                                 );
			}
			else
			{
				this._webView.insets 	= new UniWebViewEdgeInsets (this.topLeftY, this.topLeftX , 
				                                                    this.bottomRightY, this.bottomRightX );
			}
			this._webView.url 		= this.accessUrl;
			this._webView.Load ();
			
			this.spinnerDisp = true;
			SingletonMono<CommMarkPanel>.instance.SetDisp (true);
		}
		else
		{
			// No native view exists on other systems; jumping to Show lets the window still be
			// closed and its callback run through Update.
			DebugUtils.Log ("openWebView:Setup:No support");
			this.mode = Mode.Show;
		}


	}
	
	/// <summary>
	///// 外部から閉じる要求
	/// </summary>
	public void pushClose()
	{
		DebugUtils.Log ("UniWeb CloseWebView");
		// Unforced requests act only in Show mode and are dropped during Wait or Loading; the
		// overload below closes from any mode when forced.
		if (this.mode == Mode.Show) {
			this.mode = Mode.Close;
		}
	}
	public void pushClose(bool isForce)
	{
		DebugUtils.Log ("UniWeb CloseWebView");
		if (this.mode == Mode.Show || isForce) {
			this.mode = Mode.Close;
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		switch (this.mode) 
		{
		case Mode.Nop:
			break;
		case Mode.Wait:
			this.waitCounter--;
			if (this.waitCounter <= 0) 
			{
				this.waitCounter = 0;	
				
				this.mode = Mode.Loading;
				// 画面表示しないとUnity座標が取れないから一回書く
				this.calcPosition (true);
				this.openWebView ();
			}
			break;
			
		case Mode.Loading:
			break;
			
		case Mode.Show:
			{
				NGUIDialogManager nmgr = SingletonMono<NGUIDialogManager>.instance;
				if ( nmgr != null )
				{
					// With a base dialog given, visibility is left alone; otherwise the view hides
					// while NGUIDialogManager reports a visible dialog and shows again once it
					// does not.
					if ( this.baseDialog == null)
					{
						if ( this.isVisible  && nmgr.IsVisible() )
						{
							this.Hide ();
						}
						else if ( !this.isVisible  && !nmgr.IsVisible() )
						{
							this.Show ();
						}
					}
				}
			}
			break;

		case Mode.Close:
			this.sendCloseMessage();
			// Destroying the object runs OnDestroy, which clears the static instance and any
			// spinner still on.
			GameObject.Destroy (this.gameObject);
			this.mode = Mode.End;
			break;

		case Mode.End:
			break;
		}
	}
	
	/// <summary>
	/// ON  = 読み込み中ならtrue Close中はfalse
	/// </summary>
	/// <returns><c>true</c>, if loading was ised, <c>false</c> otherwise.</returns>
	public bool IsLoading()
	{
		// Nop, Wait and Loading count as loading; Show, Close and End do not.
		switch (this.mode) 
		{
		case Mode.Nop:
		case Mode.Wait:
		case Mode.Loading:
			return true;
		}
		return false;
	}
	
	private void sendCloseMessage ()
	{
		if (this.closeCallback != null) 
		{
			this.closeCallback ();
		}
	}
	
	private  void sendReceivedMessageCallback (UniWebViewMessage mes) 
	{
		if (this.receivedMessageCallback != null) 
		{
			this.receivedMessageCallback (mes);
		}
	}
	

	private bool isSupportWebView()
	{
		// Substring tests on the system description, so any text containing Mac, iPhone or Android
		// counts as supported.
		if (SystemInfo.operatingSystem.Contains("Mac"))
		{
			return true;
		}
		else if (SystemInfo.operatingSystem.Contains("iPhone"))
		{
			return true;
		}
		else if (SystemInfo.operatingSystem.Contains("Android"))
		{
			return true;
		}
		return false;
	}

	private void OnLoadComplete(UniWebView webView, bool success, string errorMessage) 
	{
		// The spinner goes off and the mode becomes Show whether or not loading succeeded; after a
		// failure the view is not shown but can still be closed.
		this.spinnerDisp = false;
		SingletonMono<CommMarkPanel>.instance.SetDisp (false);
		this.mode = Mode.Show;
		
		DebugUtils.Log ("UniWeb OnLoadComplete SHOW:"+success);
		if (success )
		{
			this.calcPosition();
			this.Show ();

			webView.HideToolBar(false);
		}

	}


	
	
	
	private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) 
	{
		// javaScriptで呼びだされた時こっちが呼ばれる（このscriptから呼ばない。）
		DebugUtils.Log ("OnReceivedMessage:" + message.path);
		
		// そっちもcallBackするけどこっちも(用途はユーザの自由)

		//ここは「即」フォームからの応答だが。Backは閉じる命令で、書かないとexit(1)で落ちる。
		//backは閉じないページもあるから指定させてもらう
		this.sendReceivedMessageCallback (message);

		if (String.Equals (message.path, "close")) 
		{
			this.Hide ();

			// Object.Destroy takes effect at the end of the frame, so removing the handlers right
			// after still reaches the component.
			GameObject.Destroy (webView);

			webView.OnReceivedMessage 		-= this.OnReceivedMessage;
			webView.OnLoadComplete 			-= this.OnLoadComplete;
			webView.OnWebViewShouldClose 	-= this.OnWebViewShouldClose;
			webView.OnEvalJavaScriptFinished-= this.OnEvalJavaScriptFinished;

			// Clearing the field keeps Show, Hide and navigation away from the destroyed view
			// until Update handles the forced close.
			this._webView = null;
			this.pushClose(true);
		}
	}
	
	//ブラウザの方からコールする分岐（サーバに出て仕分けしないと切り替え無理だが）
	public void ShowAlertInWebview(float time,bool first)
	{
		if (first) 
		{
			this.pushClose();
		}
	}
	
	/// <summary>
	/// Raises the evaluate java script finished event.
	/// </summary>
	/// <param name="webView">Web view.</param>
	/// <param name="result">Result.</param>
	private void OnEvalJavaScriptFinished(UniWebView webView, string result) 
	{
	}
	
	/// <summary>
	/// Raises the web view should close event.
	/// </summary>
	/// <param name="webView">Web view.</param>
	private bool OnWebViewShouldClose(UniWebView webView) 
	{
		// Only this window's own view is accepted: the field is cleared, a forced close is queued
		// and true lets the view close; any other view gets false.
		if (webView == _webView) 
		{
			_webView = null;
			this.pushClose(true);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// WebViw内での戻る処理です。
	/// </summary>
	public void GoBack()
	{
		if (this._webView != null) 
		{
			this._webView.GoBack ();
		}
	}
	
	/// <summary>
	/// WebView内での「進む」処理です。
	/// </summary>
	public void GoForward()
	{
		if (this._webView != null) 
		{
			this._webView.GoForward ();
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		// Clearing the static instance lets Create build a new window; the spinner is switched off
		// only if openWebView turned it on and no load completion did so.
		instance = null;
		if (this.spinnerDisp) 
		{
			SingletonMono<CommMarkPanel>.instance.SetDisp (false);
			this.spinnerDisp = false;
		}
	}

	private void Show()
	{
		isVisible = true;
		if(_webView !=null)
		{
			_webView.Show ();
		}
	}
	private void Hide()
	{
		isVisible = false;
		if(_webView !=null)
		{
			_webView.Hide ();
		}
	}

	private void OnApplicationPause( bool pauseStatus) {
		// Resuming always calls Show; with a dialog still visible and no base dialog set, Update's
		// Show case hides the view again on the next frame.
		if (pauseStatus) {
			Hide ();
			
		} else {
			Show ();
		}
	}
}
}
