/*
 * Lays out widgets in columns of two inside a UIScrollView and keeps a left/right arrow indicator
 * in step with the scroll position. Create reuses a child with this class's name or loads the
 * prefab, then runs Init. Init places blank column anchors, puts every widget under the first
 * blank, widens the scroll collider to fit the columns and records Xmax for the arrow check. The
 * arrow is refreshed every frame while dragging, when scrolling stops, and after SetCurrentPage.
 */
using System;
using UnityEngine;

/// <summary>
/// ページ表示(スクロール版)
/// </summary>
public class WidgetCommonPageCtrlScroll : MonoBehaviour {

	/// <summary>
	///  パラメータ
	/// </summary>
	public class Options {
		/// <summary>
		/// 生成するウィジェットのプレハブ
		/// </summary>
		public GameObject prefab;

		/// <summary>
		/// 生成するウィジェットの数
		/// </summary>
		public int widgetCount;

		/// <summary>
		/// ウィジェットの生成直後に呼び出される
		/// </summary>
		public SetupWidget setupWidget;

		/// <summary>
		/// コールバックパラメータ
		/// </summary>
		public object param;
	}

	public delegate void SetupWidget(int index, GameObject goWidget, object param);

	private const float WIDGET_START_X = -155f;			//一番最初のウィジェットの座標(原点からのX座標)
	private const float WIDGET_START_Y = 138.5f;		//一番最初のウィジェットの座標(原点からのY座標)
	private const float WIDGET_WIDTH = 308.0f;			//ウィジェット１つの幅(X方向)
	private const float WIDGET_HEIGHT = -327f;			//ウィジェット１つの高さ(Y方向)
	private const int WIDGET_NUM_WIDTH_BY_PAGE = 2;		//１ページ(X方向)に何個配置するか
	private const int WIDGET_NUM_HEIGHT_BY_PAGE = 2;	//１ページ(Y方向)に何個配置するか
	private const int WIDGET_NUM_BY_PAGE = WIDGET_NUM_WIDTH_BY_PAGE*WIDGET_NUM_HEIGHT_BY_PAGE;		//１ページに何個配置するか

	private int maxPage;//最大ページ数
	private WidgetCommonArrow widgetCommonArrow;//左右カーソル
	private Transform trScrollView;
	private UIScrollView scrollView;
	private float Xmax;								//最終行の一番左の X座標

	public GameObject blank;


	public static WidgetCommonPageCtrlScroll Create(GameObject parent, WidgetCommonPageCtrlScroll.Options options) {
		GameObject widget;
		string name = typeof(WidgetCommonPageCtrlScroll).Name;

		// Found by the type name, so a second Create under the same parent runs Init again on the
		// existing widget.
		if (parent.transform.FindChild(name) != null) {
			widget = parent.transform.FindChild(name).gameObject;
		} else {
			// プレハブ読込
			var prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/" + name + ".prefab");
			widget = NGUITools.AddChild(parent, prefab);
			widget.name = name;
		}

		var widgetCommonPageCtrlScroll = widget.GetComponent<WidgetCommonPageCtrlScroll>();

		widgetCommonPageCtrlScroll.Init(options);
		return widgetCommonPageCtrlScroll;
	}

	private void Init(Options options) {
		trScrollView = base.transform.FindChild("ScrollView");
		scrollView = trScrollView.gameObject.GetComponent<UIScrollView>();
		scrollView.onStoppedMoving = onStoppedMoving;

		GameObject panel = trScrollView.FindChild("Panel").gameObject;

		// Gives (count + 1) / 2 - 1 columns, with a minimum of 1; 8 widgets give 3, and 2 widgets
		// give 1.
		int blankNum = Math.Max((options.widgetCount + 2 - 1) / WIDGET_NUM_HEIGHT_BY_PAGE - 1, 1);

		// （この座標は「Panel」座標であって、ScrollViewが動いた場合は、同じ要素でも座標は変わりますよ）
		for (int i = 0; i < blankNum; i++) {
			// Column i sits at -155 + i*308 + 154, so column 0 is at x = -1 and column 1 at x =
			// 307.
			float x = WIDGET_START_X + i * WIDGET_WIDTH + (WIDGET_WIDTH/2f); //1列目がx=0になるように調整する
			float y = WIDGET_START_Y;

			// 0列目にはblankを消費して生成する。以降は複製
			GameObject b = i == 0 ? blank : NGUITools.AddChild(panel, blank);

			b.transform.localPosition = new Vector3(x, y);
			b.name = string.Format("blank_{0:D3}", i);
		}

		Xmax = 0;

		for (int i = 0; i < options.widgetCount; ++i) {
			int x = (i / WIDGET_NUM_HEIGHT_BY_PAGE);
			int y = (i % WIDGET_NUM_HEIGHT_BY_PAGE);
			float x2 = x * WIDGET_WIDTH - (WIDGET_WIDTH / 2f);
			float y2 = y * WIDGET_HEIGHT;

			// Every widget is a child of the serialized blank, positioned from its origin. Index i
			// goes to column i / 2 at x = (i/2)*308 - 154, and to row i % 2 at y = 0 or -327.
			GameObject go = NGUITools.AddChild(blank, options.prefab); //プレハブよりオブジェクトを生成

			go.transform.localPosition = new Vector3(x2, y2);//blank座標(0,0)からのx,y座標
			go.name = string.Format("{0}_{1:D3}", options.prefab.name, i);
			options.setupWidget(i, go, options.param);

			// Xmax is the x2 of widget widgetCount - 3. With 8 widgets that is index 5 in column
			// 2, so Xmax = 2*308 - 154 = 462. With fewer than 3 widgets no index matches, and Xmax
			// stays 0.
			if (i == options.widgetCount - WIDGET_NUM_HEIGHT_BY_PAGE - 1) {
				Xmax = x2;
			}
		}

		maxPage = (options.widgetCount + WIDGET_NUM_BY_PAGE - 1) / WIDGET_NUM_BY_PAGE;

		//要素数が２以下の時は、画面上には3列目相当の要素が見えており、さらにスクロールできるようになっているので、そういうことにならないように、
		// （等間隔に配置が決まっていて、要素１つずつの幅も決まっているので、それに合わせてPanelの幅を広げてみる。）
		int blankCount = Math.Max((options.widgetCount + WIDGET_NUM_HEIGHT_BY_PAGE - 1) / WIDGET_NUM_HEIGHT_BY_PAGE, 2);
		// blankCount is the column count, at least 2. The collider is (blankCount + 1) * 308 wide
		// and centred at (blankCount - 2) * 154; for 8 widgets that is 4 columns, width 1540,
		// centre x 308.
		var collider = trScrollView.GetComponent<BoxCollider>();
		Vector3 size = collider.size;
		size.x = (blankCount + 1) * WIDGET_WIDTH;
		collider.size = size;
		Vector3 center = collider.center;
		center.x = (blankCount-2) * WIDGET_WIDTH / 2;
		collider.center = center;

		widgetCommonArrow = WidgetCommonArrow.Create(this.gameObject, WidgetCommonArrow.Disp.None);
		// Raised by 3 panel depths so that the arrows draw above the scroll content.
		widgetCommonArrow.SetUIPanelDepth(widgetCommonArrow.GetUIPanelDepth() + 3);

		UpdateArrow();
    }
	private void UpdateArrow() {
		UpdateArrow(trScrollView.localPosition.x);
	}
	/// <summary>
	///  左右カーソルの表示物更新
	/// </summary>
	private void UpdateArrow(float x) {
		//現在座標だとプラスマイナスが逆転してるので。。。
		x = -x;

		// x arrives negated from trScrollView's position, so scrolling to the right gives a
		// positive x. The tolerance is 308 / 64 = 4.8125: below it only the right arrow shows,
		// above Xmax - 4.8125 only the left arrow shows, and otherwise both show.
		if (maxPage <= 1) {
			// 1ページしかない
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.None);

		} else if (x < (WIDGET_WIDTH / 64f)) {
			//左端を超えない限りはこれ
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Right);

		} else if (x > Xmax - (WIDGET_WIDTH / 64f)) {
			// 右端を過ぎた
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Left);

		} else {
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Both);
		}
	}


	/// <summary>
	/// 現在のページを指定する
	/// </summary>
	/// <param name="no">ページ数</param>
	public void SetCurrentPage(int no) { //no:0~max
		if (no < 0) {
			return;
		}
		if (no >= this.maxPage) {
			return;
		}

		Vector3 v = this.trScrollView.localPosition;
		// Two columns per page, so page n sits at x = -616n. This moves the transform directly
		// instead of going through scrollView.
		v.x = -WIDGET_NUM_WIDTH_BY_PAGE * no * WIDGET_WIDTH;
		this.trScrollView.localPosition = v;
		UpdateArrow();

	}

	private void onStoppedMoving() {
        UpdateArrow();
    }

	void Update () {
		if (this.scrollView.isDragging) {
			//可動中は常に更新しておかないと左右カーソルが反応しないので。
			UpdateArrow();
		}
    }
}
