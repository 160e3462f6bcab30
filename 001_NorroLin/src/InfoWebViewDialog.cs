/*
 * Shows a dialog whose body is a web view loading a URL, with an optional version label. Init
 * builds the base dialog, then MakeWebView opens a WebViewWindow placed between two marker objects
 * in the prefab. While the page loads, Update shows the communication mark and hides it
 * afterwards. bCommMarkVisible mirrors what was last set, so SetDisp is called only on a change.
 * ExtendClose, OnWebviewClosed and a scenechange message all end in OnButtonWebViewClose.
 */
using UnityEngine;
using System;
using Torravan;

public class InfoWebViewDialog : DialogBase
{
	public new class InitParam : DialogBase.InitParam
	{
		public static readonly Vector2 defaultSize = new Vector2(960, 1280);
		public string url;
		public bool fullWidth;
		/// <summary>
		/// Never set by InitParam.Create; when a caller sets it, MakeWebView shows it in
		/// Dialog/Version.
		/// </summary>
		public string version;

		public static new InitParam Create(Vector2 size, string title, string buttonCenter, Torravan.SimpleButtonBase.buttonCallBack callback, string _url, bool fullWidth = true, string bodyName = "Normal")
		{
			InitParam param = new InitParam {
				buttonType = DialogBase.ButtonType.One,
				size = size,
				title = title,
				message = string.Empty,
				buttonCenter = buttonCenter,
				callback = callback,
				bodyName = bodyName,
				customPrefab = BundleResource.Load<GameObject>("Common/Dialog/InfoWebViewDialog.prefab"),
				url = _url,
				fullWidth = fullWidth,
			};
			return param;
		}
	}
	
	private InitParam _initParam;
	/// <summary>
	/// Last value passed to CommMarkPanel.SetDisp by this dialog.
	/// </summary>
	private bool bCommMarkVisible;

	public static InfoWebViewDialog Create(GameObject go, InitParam initParam)
	{
		InfoWebViewDialog t = go.AddComponent<InfoWebViewDialog>();
		t.Init(initParam);
		return t;
	}	
	
	private void Init(InitParam initParam)
	{
		_initParam = initParam;
		base.Init(_initParam);

		MakeWebView ();
	}

	private void MakeWebView()
	{
		GameObject go = dialog.gameObject;
		
		// The camera above the dialog and the PointLeftTop and PointRightBottom markers give the
		// web view its screen area, with fullWidth passed through.
		Camera cam = NGUITools.FindInParents<Camera>(go);
		Transform ttm = go.transform;

		Transform tr = ttm.FindChild("PointLeftTop");
		Transform br = ttm.FindChild("PointRightBottom");
		if( string.IsNullOrEmpty(_initParam.version) == false )
		{
			GameObject goVersion = ttm.FindChild("Dialog/Version").gameObject;
			goVersion.SetActive( true );
			UILabel labelVersion = goVersion.GetComponent<UILabel>();
			labelVersion.text = _initParam.version;
		}

		WebView.WebViewWindow.Create( 
		                             _initParam.url, 
		                             OnWebviewClosed, 
		                             OnWebviewReceivedMessage, 
		                             cam,
		                             tr.gameObject, 
		                             br.gameObject,
		                             this,
		                             _initParam.fullWidth );
	}

	void OnWebviewReceivedMessage (UniWebViewMessage mes){
		DebugUtils.Log("OnReceivedMessage");
		DebugUtils.Log("raw=" + mes.rawMessage);
		DebugUtils.Log("path=" + mes.path);

		// Only scenechange messages are handled. The scene switch needs a SceneHome component on
		// the current scene, but the web view closes either way.
		if( mes.path == "scenechange" )
		{	
			GameObject go = SceneManager.instance.GetNowSceneGameObject();
			SceneHome sh = go.GetComponent<SceneHome>();
			
			string args = mes.args["scene"];
			DebugUtils.Log("sceneString=" + args);
			// The page's scene argument string is converted to a SceneName before use.
			SceneManager.SceneName sn = MenuUtil.ConvertSceneNumberFromName(args);
			DebugUtils.Log("sceneName=" + sn);
			
			if( sh != null )
			{
				sh.ChangeScene( sn );
			}

			// CloseWindow
			OnButtonWebViewClose( true );
		}
	}

	// 閉じるボタン
	private void OnButtonWebViewClose( object param )
	{
		// The parameter is a boxed bool: true also closes the web view, false only clears the
		// mark.
		bool bClosingWebView = (bool)param;
		if( bClosingWebView == true )
		{
			if( WebView.WebViewWindow.instance != null )
			{
				WebView.WebViewWindow.instance.Close();
			}
		}
		if( bCommMarkVisible == true )
		{
			bCommMarkVisible = false;
			Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp( bCommMarkVisible );
		}
	}

	// webview close callback
	private void OnWebviewClosed()
	{
		DebugUtils.Log("OnWebviewClosed!!");
		Close();
		// Passes false so WebViewWindow.Close is not called from its own closed callback; only the
		// mark is reset.
		OnButtonWebViewClose( false );
	}

	protected override void ExtendClose()
	{
		// Closes the web view and hides the mark as part of the dialog's close step.
		OnButtonWebViewClose( true );
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();

		if( WebView.WebViewWindow.instance != null )
		{
			// The mark is toggled only when the loading state changes, so SetDisp is not called
			// every frame.
			if( WebView.WebViewWindow.instance.IsLoading() )
			{
				if( bCommMarkVisible == false )
				{
					bCommMarkVisible = true;
					Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp( bCommMarkVisible );
				}
			}
			else
			{
				if( bCommMarkVisible == true )
				{
					bCommMarkVisible = false;
					Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp( bCommMarkVisible );
				}
			}
		}
	}
}
