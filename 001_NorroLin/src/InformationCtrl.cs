/*
 * Builds a tabbed information screen and handles taps on its entries. PrepScreen walks pageDataTbl
 * in order and creates one page per entry from a prefab chosen by page type, loaded once into
 * tabPrefabCacheTbl. It hands the pages to carouselCtrl, names the tabs, then fills each page's
 * table with one row per widget entry, enabling scrolling only when the rows overflow. Each row's
 * button passes its InfoWidgetBase to OnButtonInfo, where HTML content opens a web view window and
 * TEXT content opens a one-button dialog. The window object and the dialog stay in fields so the
 * close, scenechange and dialog-button handlers can tear them down later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Torravan;

public class InformationCtrl : MonoBehaviour
{
	/// <summary>
	/// One carousel page: pageType picks the page prefab through GetPrefabTab, tabName labels its
	/// tab, and each widgetList entry becomes one row in the page's table.
	/// </summary>
	public class InfoPage
	{
		public PageType pageType;
		public string tabName;
		public List<InfoWidgetBase> widgetList;
	}
	
	/// <summary>
	/// Values double as indexes into tabPrefabCacheTbl; Num is only a count (3) that sizes that
	/// cache and has no prefab of its own.
	/// </summary>
	public enum PageType
	{
		Top = 0,
		Event,
		Attention,
		Num,
	}
	
	/// <summary>
	/// Parent of every created page; PrepScreen replaces its pages list and then reads its tabs
	/// back to label them.
	/// </summary>
	public CarouselControl carouselCtrl;
	/// <summary>
	/// Page and tab order follow this array: Top has 3 rows, Event 10 and Attention 2.
	/// </summary>
	public InfoPage[] pageDataTbl = new InfoPage[]
	{
		// お知らせ
		new InfoPage()
		{
			pageType = PageType.Top,
			tabName = "お知らせ",
			widgetList = new List<InfoWidgetBase>(){
				new InfoWidgetType1(){
					// The widgetType tag, not the runtime class, chooses the prefab and the
					// filler, so a Type2 tag must sit on an InfoWidgetType2 or the cast in
					// SetInfoWidgetParam2 fails.
					widgetType = InfoWidgetBase.WidgetType.Type1,
					title = "title1",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title3",
					contentType = InfoWidgetBase.ContentType.TEXT,
					content = "色々テキスト\nテキスト",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type3のタイトル",
				},
			},
		},
		// イベント
		new InfoPage()
		{
			pageType = PageType.Event,
			tabName = "イベント",
			widgetList = new List<InfoWidgetBase>(){
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
			},
		},
		// 重要
		new InfoPage()
		{
			pageType = PageType.Attention,
			tabName = "重要",
			widgetList = new List<InfoWidgetBase>(){
				new InfoWidgetType1(){
					// The content string is handed unchanged to WebViewWindow.Create, so this
					// relative path is resolved by the web view, not here.
					widgetType = InfoWidgetBase.WidgetType.Type1,
					title = "internal test",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "info/test01/index.html",
				},
				new InfoWidgetType2(){
					widgetType = InfoWidgetBase.WidgetType.Type2,
					title = "title2",
					contentType = InfoWidgetBase.ContentType.HTML,
					content = "http://www.google.co.jp/",
					startDate = "2015/08/01",
					endDate = "2015/08/03",
					message = "Type2のタイトル",
				},
			},
		},
	};
	
	/// <summary>
	/// One slot per page type, indexed by (int)PageType; a null slot means that prefab has not been
	/// loaded yet.
	/// </summary>
	private GameObject[] tabPrefabCacheTbl = new GameObject[(int)PageType.Num];
	
	private GameObject prefabInfoWidgetType1;
	private GameObject prefabInfoWidgetType2;
	/// <summary>
	/// Loaded on the first HTML tap and reused after that.
	/// </summary>
	private GameObject prefabInfoWebViewWindow;
	/// <summary>
	/// Holds the window created by the most recent HTML tap; OnButtonWebViewClose destroys it and
	/// leaves the field pointing at the destroyed object.
	/// </summary>
	private GameObject webViewWindowObject;
	/// <summary>
	/// Set by the TEXT branch of OnButtonInfo, closed by OnDialogButtonPressed, and also passed to
	/// WebViewWindow.Create.
	/// </summary>
	private DialogBase dialog;
	
	/// <summary>
	/// Loads each page prefab at most once and returns the cached object on later calls; any value
	/// outside Top, Event and Attention, including Num, yields null.
	/// </summary>
	private GameObject GetPrefabTab(PageType pageType)
	{
		switch (pageType) {
			case PageType.Top:
				if (tabPrefabCacheTbl[(int)pageType] == null) {
					tabPrefabCacheTbl[(int)pageType] = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InformationTop.prefab");
				}
				return tabPrefabCacheTbl[(int)pageType];
			case PageType.Event:
				if (tabPrefabCacheTbl[(int)pageType] == null) {
					tabPrefabCacheTbl[(int)pageType] = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InformationEvent.prefab");
				}
				return tabPrefabCacheTbl[(int)pageType];
			case PageType.Attention:
				if (tabPrefabCacheTbl[(int)pageType] == null) {
					tabPrefabCacheTbl[(int)pageType] = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InformationAttention.prefab");
				}
				return tabPrefabCacheTbl[(int)pageType];
		}
		return null;
	}
	
	
	/// <summary>
	/// The carousel must be assigned before this runs. The order of steps matters: pages are
	/// created, handed to the carousel and activated before the tabs are read, and rows are added
	/// before each table is laid out and measured.
	/// </summary>
	public void PrepScreen()
	{
		if (prefabInfoWidgetType1 == null) {
			prefabInfoWidgetType1 = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InfoWidgetType1.prefab");
		}
		if (prefabInfoWidgetType2 == null) {
			prefabInfoWidgetType2 = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InfoWidgetType2.prefab");
		}
		
		// Pages are created as children of the carousel object itself.
		GameObject parent = carouselCtrl.gameObject;
		
		List<GameObject> objPageList = new List<GameObject>();
		List<string> tabList = new List<string>();

		// Index i stays aligned across pageDataTbl, objPageList and tabList, and the later loops
		// rely on that.
		for (int i = 0; i < pageDataTbl.Length; ++i) {
			GameObject tabPrefab = GetPrefabTab(pageDataTbl[i].pageType);
			GameObject objPage = NGUITools.AddChild(parent, tabPrefab);
			objPageList.Add(objPage);
			
			string tabName = pageDataTbl[i].tabName;
			tabList.Add(tabName);
		}

		// The carousel receives the pages before its tabs are requested.
		carouselCtrl.pages = objPageList;
		parent.SetActive(true);

		// タブ名設定
		List<GameObject> objTabs = carouselCtrl.GetTabs();
		// Tab i is labelled with the name of page i, so the tab count must not exceed the number
		// of entries in pageDataTbl.
		for (int i = 0; i < objTabs.Count; ++i) {
			objTabs[i].GetComponent<TabElement>().SetText(tabList[i]);
		}

		// タブごとにウイジェットを配置
		for (int pageIndex = 0; pageIndex < pageDataTbl.Length; ++pageIndex) {
			// 親オブジェクトを一旦アクティブにして、リストの要素を加えます(後で再反映するので現在の状態は保持しておきます)。
			bool beforeState = objPageList[pageIndex].activeSelf;
			objPageList[pageIndex].SetActive(true);

			// Each page prefab must contain the hierarchy List (with a BoxCollider), then
			// ScrollView (with a UIScrollView), then Table (with a UITable); a missing child
			// leaves a null Transform that the next line dereferences.
			Transform tfListNest = objPageList[pageIndex].transform.FindChild("List");
			BoxCollider scrollCollider = tfListNest.gameObject.GetComponent<BoxCollider>();

			// UIScrollView設定
			Transform tfScrollView = tfListNest.FindChild("ScrollView");
			UIScrollView scrollView = tfScrollView.gameObject.GetComponent<UIScrollView>();
			// UITable設定
			Transform tfTable = tfScrollView.FindChild("Table");
			GameObject tblObj = tfTable.gameObject;
			// tab Param.
			InfoPage tab = pageDataTbl[pageIndex];

			// NGUITools.AddChildでInfoWidgetを追加.
			for (int i = 0, iMax = tab.widgetList.Count; i < iMax; ++i) {
				// Entries whose widgetType is neither Type1 nor Type2 add no row.
				switch (tab.widgetList[i].widgetType) {
					case InfoWidgetBase.WidgetType.Type1:
						{
							GameObject infoWidget = NGUITools.AddChild(tblObj, prefabInfoWidgetType1);
							// The index is zero-padded to three digits so alphabetical order
							// matches list order: row 10 becomes "010type1", which sorts after
							// "009type1", whereas "10" would sort before "9".
							infoWidget.name = string.Format("{0:000}type1", i);
							
							SetInfoWidgetParam1(tab.widgetList[i], infoWidget);
							// The row's own data object is the button parameter, which is how
							// OnButtonInfo knows which entry was tapped.
							SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(infoWidget, OnButtonInfo, tab.widgetList[i]);
						}
						break;
					case InfoWidgetBase.WidgetType.Type2:
						{
							GameObject infoWidget = NGUITools.AddChild(tblObj, prefabInfoWidgetType2);
							infoWidget.name = string.Format("{0:000}type2", i);
							
							SetInfoWidgetParam2(tab.widgetList[i], infoWidget);
							SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(infoWidget, OnButtonInfo, tab.widgetList[i]);
						}
						break;
				}
			}

			// tableレイアウトをリポジションして下に反映.
			tblObj.GetComponent<UITable>().Reposition();

			// UIScroll反映
			SetScrollCollision(scrollCollider, scrollView, tblObj);

			// 親オブジェクトの状態を戻す
			objPageList[pageIndex].SetActive(beforeState);
		}
	}
	
	/// <summary>
	/// The parameter is ignored; the call does nothing when no web view instance exists.
	/// </summary>
	private void OnButtonWebViewGoBack(object param)
	{
		Debug.Log("OnButtonWebViewGoBack");
		if (WebView.WebViewWindow.instance != null) {
			WebView.WebViewWindow.instance.GoBack();
		}
	}
	private void OnButtonWebViewGoForward(object param)
	{
		Debug.Log("OnButtonWebViewGoForward");
		if (WebView.WebViewWindow.instance != null) {
			WebView.WebViewWindow.instance.GoForward();
		}
	}
	private void OnButtonWebViewClose(object param)
	{
		// Callers pass true from the close button and from the scenechange message, which also
		// closes the web view itself. OnWebviewClosed passes false, so then only the window object
		// is destroyed.
		bool mustClose = (bool)param;
		if (mustClose && (WebView.WebViewWindow.instance != null)) {
			WebView.WebViewWindow.instance.Close();
		}
		
		if (webViewWindowObject != null) {
			Destroy(webViewWindowObject);
		}
	}
	/// <summary>
	/// Branches on contentType; the entry's content is either a page address for the web view or
	/// the body text of a dialog.
	/// </summary>
	private void OnButtonInfo(object param)
	{
		InfoWidgetBase widgetType = (InfoWidgetBase)param;
		Debug.Log("OnButtonInfo:" + widgetType.title);

		switch (widgetType.contentType) {
			case InfoWidgetBase.ContentType.HTML:
			{
				DebugUtils.Log("CallWebView=" + widgetType.content);
				// This camera and the two corner objects found below are passed to
				// WebViewWindow.Create together.
				Camera uiCamera = NGUITools.FindInParents<Camera>(this.gameObject);
				
				if (prefabInfoWebViewWindow == null) {
					prefabInfoWebViewWindow = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneInformation/InfoWebViewWindow.prefab");
				}
				
				GameObject pointLeftTop = null;
				GameObject pointRightBottom = null;
				GameObject buttonClose = null;
				GameObject buttonGoBack = null;
				GameObject buttonGoForward = null;

				// The window is parented under the current scene's UI root rather than under this
				// controller.
				GameObject ParentObj = SceneManager.instance.GetNowSceneUI();
				
				webViewWindowObject = NGUITools.AddChild(ParentObj, prefabInfoWebViewWindow);
				
				Transform child;
				
				Transform panel = webViewWindowObject.transform.FindChild("Panel");
				UIPanel webWindow = panel.gameObject.GetComponent<UIPanel>();
				// The window's panel depth is forced to 40.
				webWindow.depth = 40;
				// Each named child is optional here; a missing one leaves its variable null when
				// it reaches the button setup and WebViewWindow.Create.
				child = panel.FindChild("PointLeftTop");
				if (child != null) {
					pointLeftTop = child.gameObject;
				}
				child = panel.FindChild("PointRightBottom");
				if (child != null) {
					pointRightBottom = child.gameObject;
				}
				child = panel.FindChild("ButtonClose");
				if (child != null) {
					buttonClose = child.gameObject;
				}
				child = panel.FindChild("ButtonGoBack");
				if (child != null) {
					buttonGoBack = child.gameObject;
				}
				child = panel.FindChild("ButtonGoForward");
				if (child != null) {
					buttonGoForward = child.gameObject;
				}

				// The boxed true becomes the bool that OnButtonWebViewClose unboxes, so tapping
				// Close also closes the web view.
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonClose, OnButtonWebViewClose, true);
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonGoBack, OnButtonWebViewGoBack);
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonGoForward, OnButtonWebViewGoForward);

				WebView.WebViewWindow.Create(widgetType.content, OnWebviewClosed, OnWebviewReceivedMessage, uiCamera, pointLeftTop, pointRightBottom, dialog, false);
				
				break;
			}
			case InfoWidgetBase.ContentType.TEXT:
			{
				// A one-button dialog, 660 by 1100, showing the entry's content as its message.
				// The final argument is true only when the InfoTextDialog prefab can be loaded.
				var initParam = NormalDialog.InitParam.Create(DialogBase.ButtonType.One,
					                                            new Vector2(660,1100),
					                                            "お知らせ",
					                                            widgetType.content,
					                                            string.Empty,
					                                            SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
					                                            string.Empty,
					                                            OnDialogButtonPressed,
					                                            null,
					                                            "Normal",
					                                            (BundleResource.Load<GameObject>("Common/Dialog/InfoTextDialog.prefab")!=null)
												);
				initParam.messagePivot = UIWidget.Pivot.TopLeft;
				// Kept in the field so OnDialogButtonPressed can close this dialog.
				dialog = NormalDialog.Create(this.gameObject, initParam, false);
				break;
			}
		}
	}

	/// <summary>
	/// Only messages whose path is "scenechange" are handled. The "scene" argument is matched
	/// against SceneManager.SceneName names, the current scene's SceneInformation is asked to
	/// change to the result, and the window is closed with the web view included.
	/// </summary>
	private void OnWebviewReceivedMessage(UniWebViewMessage mes)
	{
		DebugUtils.Log("OnReceivedMessage");
		DebugUtils.Log("raw=" + mes.rawMessage);
		DebugUtils.Log("path=" + mes.path);
		if (mes.path == "scenechange") {
			GameObject obj = SceneManager.instance.GetNowSceneGameObject();
			SceneInformation sceneInformation = obj.GetComponent<SceneInformation>();
			string sceneString = mes.args["scene"];
			Debug.Log("sceneString=" + sceneString);
			// A scene string that matches no enum name arrives here as SceneName.Invalid and is
			// still passed to ChangeScene.
			SceneManager.SceneName sceneName = ConvertSceneNumberFromName(sceneString);
			Debug.Log("sceneName=" + sceneName);
			sceneInformation.ChangeScene(sceneName);
			OnButtonWebViewClose(true);
		}
	}

	private void OnWebviewClosed()
	{
		Debug.Log("OnWebviewClosed!!");
		// Passes false, so only the window object is destroyed and WebViewWindow.Close is not
		// called.
		OnButtonWebViewClose(false);
	}
	
	private void OnDestroy()
	{
		// Runs whenever this controller is destroyed, turning the menu collision mask off.
		Menu.MenuCollisionMask.instance.Off();
	}
	
	private void OnDialogButtonPressed(object param)
	{
		dialog.Close();
	}
	
	
	// スクロールの設定
	private void SetScrollCollision(BoxCollider scrollCollider, UIScrollView scrollView, GameObject tblObj)
	{
		if (scrollView != null) {
			bool scrollOn = false;

			// 様々な文章の大きさなので, Moveがどちらなのか判定する.
			// あふれているかチェック
			if (scrollView.movement == UIScrollView.Movement.Horizontal) {
				Vector4 clipRange = scrollView.panel.finalClipRegion;
				if(scrollView.bounds.size.x > clipRange.z){
					scrollOn = true;
				}
			}
			else if(scrollView.movement == UIScrollView.Movement.Vertical){
				Vector4 clipRange = scrollView.panel.finalClipRegion;
				if(scrollView.bounds.size.y > clipRange.w){
					scrollOn = true;
				}
			}

			if (scrollOn) {
				if (scrollCollider != null) {
					scrollCollider.enabled = true;
				}
			} else {
				// 枠内に収まってるオブジェクトの
				// ・コリジョン
				// ・スクロールドラッグ
				// を無効化する.
				if (scrollCollider != null) {
					scrollCollider.enabled = false;
				}
				// Disabling the per-row drag scripts stops rows from dragging a list that cannot
				// move.
				UIDragScrollView[] dragChildrenScript = tblObj.GetComponentsInChildren<UIDragScrollView>();
				foreach (UIDragScrollView _drag in dragChildrenScript) {
					_drag.enabled = false;

				}
			}
		}
	}
	
	/// <summary>
	/// Writes the entry's title into a child named Title only when that child exists and has a
	/// UILabel; otherwise the row keeps its prefab text.
	/// </summary>
	private void SetInfoWidgetParamBase(InfoWidgetBase widget, GameObject obj)
	{
		Transform child = obj.transform.FindChild("Title");
		if (child != null) {
			UILabel label = child.gameObject.GetComponent<UILabel>();
			if (label != null) {
				label.text = widget.title;
			}
		}
	}
	
	private void SetInfoWidgetParam1(InfoWidgetBase _widget, GameObject obj)
	{
		// とりあえず基本情報だけ.
		SetInfoWidgetParamBase(_widget, obj);
	}
	
	private void SetInfoWidgetParam2(InfoWidgetBase _widget, GameObject obj)
	{
		SetInfoWidgetParamBase(_widget, obj);
		// This cast requires the entry to really be an InfoWidgetType2; InvalidCastException
		// otherwise.
		InfoWidgetType2 widget = (InfoWidgetType2)_widget;

		Transform child = obj.transform.FindChild("Date");
		if (child != null) {
			UILabel label = child.gameObject.GetComponent<UILabel>();
			if (label != null) {
				// A startDate of S and an endDate of E produce the text "S to E".
				label.text = string.Format("{0} to {1}", widget.startDate, widget.endDate);
			}
		}

		child = obj.transform.FindChild("Message");
		if (child != null) {
			UILabel label = child.gameObject.GetComponent<UILabel>();
			if (label != null) {
				label.text = widget.message;
			}
		}

	}

	/// <summary>
	/// Linear, case-sensitive comparison of the string against each enum member's name, returning
	/// the first match or SceneName.Invalid when there is none.
	/// </summary>
	private SceneManager.SceneName ConvertSceneNumberFromName(string name)
	{
		foreach (SceneManager.SceneName sceneName in Enum.GetValues(typeof(SceneManager.SceneName))) {
			if (name == sceneName.ToString()) {
				return sceneName;
			}
		}
		return SceneManager.SceneName.Invalid;
	}
}
