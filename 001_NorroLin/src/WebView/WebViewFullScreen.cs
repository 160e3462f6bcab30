/*
 * Opens a web page in a full-screen UniWebView and closes it through a small state machine driven
 * by Update. Create allows one instance at a time, kept in the static instance field and cleared
 * in OnDestroy. Setup moves from Nop to Wait, the next Update opens the view in Loading,
 * OnLoadComplete moves to Show, and a close request moves to Close. In Close, Update calls the
 * close callback and destroys the object. Page messages are forwarded to the caller, and a "close"
 * message also shuts the view.
 */
using UnityEngine;

namespace WebView
{
	public class WebViewFullScreen : MonoBehaviour 
	{
		public static WebViewFullScreen instance;
		private UniWebView _webView;

		private int waitCounter;
		private CloseCallback closeCallback;
		private ReceivedMessageCallback receivedMessageCallback;

		private string baseUrl;
		private string accessUrl;
		private bool toolBar;

		private bool spinnerDisp;

		private enum Mode
		{
			Nop,
			Wait,
			Loading,
			Show,
			Close,
			End
		}

		private Mode mode;

		/// <summary>
		/// Returns null when an instance already exists or Setup returns false; Awake runs inside
		/// AddComponent and sets Nop, so Setup's Wait replaces it.
		/// </summary>
		public static GameObject Create( string url , CloseCallback _closeCallback , ReceivedMessageCallback _receivedMessageCallback , bool _toolBar )
		{
			if( instance == null ){
				GameObject go = new GameObject();
				if( go != null ){
					Debug.Log("WebViewFullScreen:Create");
					go.name = "WebViewFullScreen";
					WebViewFullScreen cs = go.AddComponent<WebViewFullScreen>();
					if( cs.Setup( url , _closeCallback , _receivedMessageCallback , _toolBar ) == true ){
						instance = cs;
						return go;
					}else{
						Destroy( go );
						Debug.Log("WebView.Error:WebViewFullScreen.Create to Setup");
						return null;
					}
				}
			}else{
				Debug.Log("WebView.Error:WebViewFullScreen.Create Already Exist");
			}
			return null;
		}

		public void Close()
		{
			pushClose(true);
		}

		public bool Setup( string url , CloseCallback _closeCallback , ReceivedMessageCallback _receivedMessageCallback , bool _toolBar )
		{
			Debug.Log("WebViewFullScreen:Setup");
			baseUrl = url;
			closeCallback = _closeCallback;
			receivedMessageCallback = _receivedMessageCallback;
			toolBar = _toolBar;

			// With the counter at 0, the first Update already drops it below zero and opens the
			// view, so loading starts one frame after Setup.
			waitCounter = 0;
			mode = Mode.Wait;
		
			spinnerDisp = false;

			return(true);
		}

		void Awake()
		{
			Debug.Log("WebViewFullScreen:AWAKE");
			mode = Mode.Nop;
		}

		private void makeAccessURL()
		{
			string file = baseUrl.ToLower();

			if( !file.StartsWith("http://") && !file.StartsWith("https://")){
				string head = string.Empty;
				if( file[0] != '/' ){
					head = "/";
				}
                accessUrl = "file:///android_asset" + head + baseUrl;
			}else{
				accessUrl = baseUrl;
			}
		}

		private void openWebView()
 		{
			makeAccessURL();

			Debug.Log( "UniWeb LoadUrl:" + accessUrl + " toolbar=" + toolBar );

			// On platforms without web view support nothing loads and the mode goes straight to
			// Show, where any mouse release closes.
			if( isSupportWebView() == true ){
				// Reuses a UniWebView component already on this object; handlers are added only
				// when a new one is made, so they are not subscribed twice.
				_webView = GetComponent<UniWebView>();
				if (_webView == null) {
					Debug.Log("openWebView:Setup:webView");
					_webView = base.gameObject.AddComponent<UniWebView>();
					_webView.OnReceivedMessage += OnReceivedMessage;
					_webView.OnLoadComplete += OnLoadComplete;
					_webView.OnWebViewShouldClose += OnWebViewShouldClose;
					_webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
				} else {
					Debug.Log("openWebView:Setup:already.webView");
				}
				// With the toolbar on iPhone or Mac, 44 is reserved in the third inset argument.
				if(SystemInfo.operatingSystem.Contains("iPhone") && toolBar){
					_webView.insets  = new UniWebViewEdgeInsets(0,0,44,0);
				}else if(SystemInfo.operatingSystem.Contains("Mac") && toolBar){
					_webView.insets  = new UniWebViewEdgeInsets(0,0,44,0);
				}else{
					_webView.insets  = new UniWebViewEdgeInsets(0,0,0,0);
				}

				_webView.url = accessUrl;
				_webView.Load();

				spinnerDisp = true;
				CommMarkPanel.instance.SetDisp(true);
			}else{
				Debug.Log( "openWebView:Setup:No support");
				mode = Mode.Show;
			}
		}

		/// <summary>
		/// Ignored unless the view is in Show, so requests during Wait or Loading are dropped;
		/// pushClose(true) closes from any mode.
		/// </summary>
		public void pushClose()
		{
			Debug.Log( "UniWeb CloseWebView");
			if( mode == Mode.Show ){
				mode = Mode.Close;
			}
		}

		public void pushClose( bool isForce )
		{
			Debug.Log( "UniWeb CloseWebView");
			if( (mode == Mode.Show) || (isForce == true)){
				mode = Mode.Close;
			}
		}

		void Update()
		{
			switch( mode ){
			case Mode.Nop:
				break;
			case Mode.Wait:
				waitCounter--;
				if( waitCounter <= 0 ){
					waitCounter = 0;
					mode = Mode.Loading;
					openWebView();
				}
				break;
			case Mode.Loading:
				break;
			case Mode.Show:
				if( isSupportWebView() == false ){
					if (Input.GetMouseButtonUp(0)) {
						Debug.Log("TouchRelease to Close");
						pushClose();
					}
				}else{
					// On Mac, a mouse release in the lowest 44 pixels of the screen closes the
					// view, since Unity measures mousePosition.y from the bottom.
					if (SystemInfo.operatingSystem.Contains("Mac")) {
						if( Input.GetMouseButtonUp(0) ){
							if (Input.mousePosition.y >= 0 ){
								if (Input.mousePosition.y <= 44 ){
									Debug.Log("TouchRelease to Close");
									pushClose();
								}
							}
						}
					}
				}

				break;
			// The close callback fires before the object is destroyed, and End keeps it from
			// firing again.
			case Mode.Close:
				sendCloseCallback();
				Destroy( gameObject );
				mode = Mode.End;
				break;
			case Mode.End:
				break;
			}
		}

		private void sendCloseCallback()
		{
			if( closeCallback != null ){
				closeCallback();
			}
		}

		private void sendReceivedMessageCallback( UniWebViewMessage mes )
		{
			if( receivedMessageCallback != null ){
				receivedMessageCallback( mes );
			}
		}

		private bool isSupportWebView()
		{
			if (SystemInfo.operatingSystem.Contains("Mac")) {
				return(true);
			}
			if (SystemInfo.operatingSystem.Contains("iPhone")) {
				return(true);
			}
			if (SystemInfo.operatingSystem.Contains("Android")) {
				return(true);
			}
			return false;
		}

		/// <summary>
		/// Moves to Show even when loading fails, but shows the page only on success.
		/// </summary>
		void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
			spinnerDisp = false;
			CommMarkPanel.instance.SetDisp(false);

			mode = Mode.Show;

			Debug.Log("UniWeb OnLoadComplete SHOW:" + success );
			if( success ){
				webView.Show();
				if( toolBar ){
					webView.ShowToolBar(false);
				}else{
					webView.HideToolBar(false);
				}
			}
		}

		void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
			Debug.Log("OnReceivedMessage:" + message.path );
			sendReceivedMessageCallback( message );
			// Every message reaches the caller first; a "close" path then hides and destroys the
			// view, unhooks the handlers and asks to close, which takes effect only in Show.
			if( System.String.Equals( message.path  , "close" ) ){
				webView.Hide();
				Destroy( webView );
				webView.OnReceivedMessage -= OnReceivedMessage;
				webView.OnLoadComplete -= OnLoadComplete;
				webView.OnWebViewShouldClose -= OnWebViewShouldClose;
				webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
				_webView = null;
				pushClose();
			}
		}

		public void ShowAlertInWebview(float time, bool first)
		{
			if (first)
			{
				pushClose();
			}
		}

		void OnEvalJavaScriptFinished(UniWebView webView, string result) {
		}

		bool OnWebViewShouldClose(UniWebView webView){
			if (webView == _webView) {
				_webView = null;
				pushClose();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clearing instance lets Create make a new one; the spinner is hidden here in case the
		/// object goes away before loading finished.
		/// </summary>
		void OnDestroy() 
		{
			instance = null;
			if( spinnerDisp ){
				CommMarkPanel.instance.SetDisp(false);
				spinnerDisp = false;
			}
		}
	}
}
