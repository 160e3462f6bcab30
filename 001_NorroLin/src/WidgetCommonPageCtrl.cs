/*
 * Lays out widgets four to a page, in a 2 by 2 grid on one wide panel, and pages through them by
 * swipe. Setup builds the widgets, computes the page count and creates the arrow indicator. The
 * swipe area hands directions to CallbackSwipe, and Update turns a stored direction into a tween
 * of the panel by one page width. While the tween runs, the mask is shown and footer swiping is
 * switched off; MovedPanel, called when the tween completes, restores both.
 */
using System;
using UnityEngine;
using Torravan;


//ページをめくるためのクラス
public class WidgetCommonPageCtrl : MonoBehaviour {

	public class Options {
		public GameObject prefab;
		public int widgetCount;
		public SetupWidget setupWidget;
		public System.Object param;
	}

	public delegate void SetupWidget(int index, GameObject goWidget, System.Object param);

	private enum Mode {
		Init = 0,					//最初の処理
		Normal = 1,					//通常
		MoveCategoryArea = 2,		//移動中
	}

	public bool bDoNotMove = false;		//ドラッグしてもページ送りをしない
	private const float WIDGET_START_X = -155f;			//一番最初のウィジェットの座標(原点からのX座標)
	private const float WIDGET_START_Y = 138.5f;		//一番最初のウィジェットの座標(原点からのY座標)
	private const float WIDGET_WIDTH = 308.0f;			//ウィジェット１つの幅(X方向)
	private const float WIDGET_HEIGHT = -327f;			//ウィジェット１つの高さ(Y方向)
	private const int WIDGET_NUM_WIDTH_BY_PAGE = 2;		//１ページ(X方向)に何個配置するか
	private const int WIDGET_NUM_HEIGHT_BY_PAGE = 2;	//１ページ(Y方向)に何個配置するか
	private const int WIDGET_NUM_BY_PAGE = WIDGET_NUM_WIDTH_BY_PAGE * WIDGET_NUM_HEIGHT_BY_PAGE;		//１ページに何個配置するか
	private const float CATEGORY_MOVE_SEC = 0.3f;		//カテゴリー移動時の秒数
	/// <summary>
	/// Two widget widths, 2 x 308, so one page step moves exactly past a page's two columns.
	/// </summary>
	private const float pageMoveOfs = 616;				//1ページ移動で何移動する？

	public GameObject maskObject;						//ドラッグしてる間にタップしないようにマスクするやつ
	private Options options;

	private int maxPage;								//最大ページ数
	private int nowPage;								//現在表示ページ
	private WidgetCommonArrow widgetCommonArrow;		//左右カーソル
	/// <summary>
	/// Starts at Init, the enum's zero value, so swipes are discarded until Setup sets Normal.
	/// </summary>
	private Mode mode;                                  //処理段階
	private GameObject pagePanel;												//ページが記載されるパネル
	private WidgetCommonPageCtrlSwipeArea swipeArea;	//スワイプ可能エリア
	private NGUIDetectSwipe.Direction swipeDir;
	private Vector3 originalLocalPosition;

	/// <summary>
	/// 設定
	/// </summary>
	/// <param name="_options"></param>
	public void Setup(Options _options) {
		options = _options;
		pagePanel = transform.FindChild("Panel").gameObject;
		originalLocalPosition = pagePanel.transform.localPosition;
		swipeArea = transform.FindChild("SwipeArea").GetComponent<WidgetCommonPageCtrlSwipeArea>();
		swipeArea.callbackSwipe = this.CallbackSwipe;
		bDoNotMove = false;

		//ウィジェットの作成
		for (int i = 0; i < options.widgetCount; ++i) {
			// Page p takes columns 2p and 2p+1 and rows 0 and 1. For i = 5: index = 1*2 + 1 = 3
			// and index2 = (5 % 4) / 2 = 0, so x = -155 + 3*308 = 769 and y = 138.5.
			int index = (i / WIDGET_NUM_BY_PAGE) * 2 + (i % WIDGET_NUM_WIDTH_BY_PAGE);
			int index2 = (i % WIDGET_NUM_BY_PAGE) / WIDGET_NUM_WIDTH_BY_PAGE;
			float x = WIDGET_START_X + index * WIDGET_WIDTH;
			float y = WIDGET_START_Y + index2 * WIDGET_HEIGHT;

			GameObject go = NGUITools.AddChild(pagePanel, options.prefab); //プレハブよりオブジェクトを生成
			go.transform.localPosition = new Vector3(x, y);
			go.name = string.Format("{0}_{1:D3}", options.prefab.name, i);
			// The callback runs after the widget is positioned and named, and gets the same param
			// for every widget.
			options.setupWidget(i, go, options.param);
		}

		// Rounds up, so 9 widgets give 3 pages; 0 widgets give 0 pages, which UpdateArrow treats
		// like a single page.
		this.maxPage = (options.widgetCount + WIDGET_NUM_BY_PAGE - 1) / WIDGET_NUM_BY_PAGE;

		this.nowPage = 0;
		this.widgetCommonArrow = WidgetCommonArrow.Create(this.gameObject, WidgetCommonArrow.Disp.None);
		this.UpdateArrow();

		this.mode = Mode.Normal;
	}

	/// <summary>
	/// パネルの移動完了処理
	/// </summary>
	void MovedPanel() {
		MaskEnabled(false);
		mode = Mode.Normal;
	}

	/// <summary>
	/// 各フレーム呼び出し
	/// </summary>
	private void Update() {
		switch (mode) {
			case Mode.Init:
				//初期化処理
				swipeDir = NGUIDetectSwipe.Direction.None;
				break;

			case Mode.Normal:
				//通常処理
				switch (swipeDir) {
					//左フリック
					case NGUIDetectSwipe.Direction.Left:
						if (nowPage < maxPage - 1) {
							// The target is relative to the current position, so the panel moves
							// one page left from wherever it is. MoveCategoryArea then blocks
							// further swipes until MovedPanel runs.
							iTween.MoveTo(pagePanel, iTween.Hash("x", pagePanel.transform.localPosition.x - pageMoveOfs, "y", pagePanel.transform.localPosition.y, "islocal", true, "time", CATEGORY_MOVE_SEC, "oncomplete", "MovedPanel", "oncompletetarget", this.gameObject));
							nowPage++;
							MaskEnabled(true);
							this.UpdateArrow();
							SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Swipe);
							mode = Mode.MoveCategoryArea;
						}
						break;
					//右フリック
					case NGUIDetectSwipe.Direction.Right:
						if (nowPage > 0) {
							iTween.MoveTo(pagePanel, iTween.Hash("x", pagePanel.transform.localPosition.x + pageMoveOfs, "y", pagePanel.transform.localPosition.y, "islocal", true, "time", CATEGORY_MOVE_SEC, "oncomplete", "MovedPanel", "oncompletetarget", this.gameObject));
							nowPage--;
							MaskEnabled(true);
							this.UpdateArrow();
							SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Swipe);
							mode = Mode.MoveCategoryArea;
						}
						break;

				}
				swipeDir = NGUIDetectSwipe.Direction.None;
				break;

			case Mode.MoveCategoryArea:
				// swipeDir is not cleared in this mode, so a swipe received during the tween is
				// acted on once MovedPanel returns to Normal.
				break;
		}
	}

	private void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta) {
		// With bDoNotMove set, swipes are dropped before they reach Update.
		if (!this.bDoNotMove) {
			swipeDir = dir;
		}
	}

	/// <summary>
	///  左右カーソルの表示物更新
	/// </summary>
	private void UpdateArrow() {
		if (maxPage <= 1) {
			// 1ページしかない
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.None);
		} else if (nowPage <= 0) {
			// 先頭
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Right);
		} else if (nowPage >= maxPage - 1) {
			// 末尾
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Left);
		} else {
			widgetCommonArrow.SetDisp(WidgetCommonArrow.Disp.Both);
		}
	}

	/// <summary>
	/// on select for widget focus
	/// </summary>
	public void OnSelect() {
	}

	/// <summary>
	/// マスクの表示を切り替える
	/// </summary>
	/// <param name="sw">マスク</param>
	public void MaskEnabled(bool sw) { //UIParentにマスク
		// Without a mask object, the footer swipe is left untouched as well.
		if (this.maskObject == null) {
			return;
		}

		this.maskObject.SetActive(sw);

		//フッターのスワイプも消すよん
		if (SwipeFooter.current != null) {
			SwipeFooter.current.SetEnabled(!sw);
		}
	}

	/// <summary>
	/// 現在のページを指定する
	/// </summary>
	/// <param name="no">ページ数</param>
	public void SetCurrentPage(int no) {
		// Jumps without a tween, sound or mask, and ignores the current page and out-of-range
		// pages. The position is computed from the one saved in Setup, so page 2 puts the panel at
		// the original x minus 1232.
		if (nowPage == no) {
			return;
		}
		if (no < 0) {
			return;
		}
		if (no >= this.maxPage) {
			return;
		}

		Vector3 v = this.pagePanel.transform.localPosition;
		v.x = this.originalLocalPosition.x - pageMoveOfs * no;
		this.pagePanel.transform.localPosition = v;
		this.nowPage = no;
		this.UpdateArrow();
	}
}
