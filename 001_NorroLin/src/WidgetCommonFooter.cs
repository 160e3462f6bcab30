/*
 * Builds and drives a footer bar with back, middle and next buttons and one of three background
 * variants. Create instantiates the prefab and calls Init. Init wires each button to its OnClick
 * handler, shows a button only when its callback in Options is set, and fills labels from
 * localization when no label is given. The handlers check that the button is active and enabled
 * before calling the stored callback. Update also routes the device back key to one of the
 * buttons, and a per-frame flag keeps the back callback from running twice in one frame.
 */
using System;
using Torravan;
using UnityEngine;

/// <summary>
/// 共通フッターウィジット
/// </summary>
public class WidgetCommonFooter : MonoBehaviour {

	/// <summary>
	/// パラメータ
	/// </summary>
	public class Options {
		/// <summary>
		/// 戻るボタン押下
		/// </summary>
		public ButtonPressed backButtonPressed;

		/// <summary>
		/// 戻るボタン名称
		/// </summary>
		public string backButtonLabel;

		/// <summary>
		/// 中央ボタン押下
		/// </summary>
		public ButtonPressed middleButtonPressed;

		/// <summary>
		/// 中央ボタン名称
		/// </summary>
		public string middleButtonLabel;

		/// <summary>
		/// 中央ボタンSE
		/// </summary>
		public SoundLabel.SEEvent soundLabelMiddle = SoundLabel.SEEvent.Decide;

		/// <summary>
		/// 次へボタン押下
		/// </summary>
		public ButtonPressed nextButtonPressed;

		/// <summary>
		/// 次へボタン名称
		/// </summary>
		public string nextButtonLabel;

		/// <summary>
		/// フッターの背景を非表示にする
		/// </summary>
		public bool hideBackground;

		/// <summary>
		/// 背景の種類
		/// </summary>
		public BackType backType;

		/// <summary>
		/// 次のボタンの disabled した色の置き換えをしない
		/// </summary>
		public bool OffSendDisableOnClickAtNext;
	}

	/// <summary>
	/// ボタンが押下された
	/// </summary>
	public delegate void ButtonPressed(object param);

	/// <summary>
	/// 背景の種類
	/// </summary>
	public enum BackType {
		/// <summary>
		/// 通常
		/// </summary>
		Normal,

		/// <summary>
		/// 中くらいの大きさのバック
		/// </summary>
		Middle,

		/// <summary>
		/// 大きい方のバック
		/// </summary>
		Big
	}

	/// <summary>
	/// パラメータ
	/// </summary>
	private Options options;

	/// <summary>
	/// 戻るボタン
	/// </summary>
	[SerializeField]
	private GameObject backButton;

	/// <summary>
	/// 中央ボタン
	/// </summary>
	[SerializeField]
	private GameObject middleButton;

	/// <summary>
	/// 次へボタン
	/// </summary>
	[SerializeField]
	private GameObject nextButton;

	/// <summary>
	/// 背景
	/// </summary>
	[SerializeField]
	private GameObject backgroundObj;

	/// <summary>
	/// 背景(大きい方)
	/// </summary>
	[SerializeField]
	private GameObject backgroundBigObj;

	/// <summary>
	/// 背景(中くらいの大きさ)
	/// </summary>
	[SerializeField]
	private GameObject backgroundMiddleObj;

	/// <summary>
	/// バックキーの操作を無効化
	/// </summary>
	private bool _isBackKeyDisable = false;

	/// <summary>
	///  フレーム内にバックボタンが押されたか
	/// </summary>
	private bool bBackInFrame = false;

	#region Properties
	/// <summary>
	/// 戻るボタン
	/// </summary>
	public GameObject BackButton {
		get { return backButton; }
	}

	/// <summary>
	/// 次へボタン
	/// </summary>
	public GameObject NextButton {
		get { return nextButton; }
	}

	/// <summary>
	/// 中央ボタン
	/// </summary>
	public GameObject MiddleButton {
		get { return middleButton; }
	}

	/// <summary>
	/// バックキーの操作を無効化
	/// </summary>
	public bool IsBackKeyDisable {
		// Checked first by CheckEnable; while true, Update ignores the back key, but the on-screen
		// back button still works. Init sets it back to false.
		get { return _isBackKeyDisable; }
		set { _isBackKeyDisable = value; }
	}
	#endregion

	/// <summary>
	/// インスタンスを生成する
	/// </summary>
	/// <returns>インスタンス</returns>
	public static WidgetCommonFooter Create(GameObject parent, Options options) {
		// Fetched with GetComponent, so the component must already be on the prefab; Init runs
		// before the widget is returned.
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonFooter.prefab");
		GameObject go = NGUITools.AddChild(parent, prefab);
		WidgetCommonFooter widget = go.GetComponent<WidgetCommonFooter>();
		widget.Init(options);
		return widget;
	}

	/// <summary>
	/// 次へボタンのパラメータをセットする
	/// </summary>
	/// <param name="nextButtonPressed">ボタンプレス</param>
	/// <param name="nextButtonLabel">ボタンラベル</param>
	public void SetNextButton(ButtonPressed nextButtonPressed, string nextButtonLabel) {
		// Reads and writes options, so Init must have run first. OnClickNext looks up
		// options.nextButtonPressed at click time, so a callback replaced here takes effect
		// without rewiring the button.
		SimpleSpriteButton button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(nextButton, OnClickNext, nextButton);
		button.useDisableColor = false;
		if (!options.OffSendDisableOnClickAtNext) {
			button.SetSendDisableOnClick(true);
		}
		// The nextButtonPressed argument is stored in options; visibility follows that callback.
		options.nextButtonPressed = nextButtonPressed;
		// A null callback hides the button, so passing null is how the next button is removed;
		// Update's back-key routing also depends on whether this callback is null.
		nextButton.SetActive(options.nextButtonPressed != null);
		// Only null falls back to the Footer.GoButton localized text; an empty string is written
		// as given.
		SetButtonText(nextButton, nextButtonLabel ?? SingletonMono<LocalizationProxy>.instance.GetKey("Footer.GoButton"));
	}

	/// <summary>
	/// ボタンを取得する
	/// </summary>
	/// <returns>ボタンのUIWidget</returns>
	public UIWidget GetBackButtonWidget() {
		return SimpleButtonUtility.GetButtonWidget(backButton);
	}

	/// <summary>
	/// 中央ボタンを取得する
	/// </summary>
	/// <returns>ボタンのUIWidget</returns>
	public UIWidget GetMiddleButtonWidget() {
		return SimpleButtonUtility.GetButtonWidget(middleButton);
	}

	/// <summary>
	/// 次へボタンを取得する
	/// </summary>
	/// <returns>ボタンのUIWidget</returns>
	public UIWidget GetNextButtonWidget() {
		return SimpleButtonUtility.GetButtonWidget(nextButton);
	}

	/// <summary>
	/// ボタンテキストをセットする
	/// </summary>
	/// <param name="button">ボタン</param>
	/// <param name="text">ボタンテキスト</param>
	private void SetButtonText(GameObject button, string text) {
		// Expects each button to have a direct child named Label carrying a UILabel.
		button.transform.FindChild("Label").GetComponent<UILabel>().text = text;
	}

	#region Callbacks
	/// <summary>
	/// 初期化する
	/// </summary>
	public void Init(Options options) {
		gameObject.name = "WidgetCommonFooter";
		// Placed at y = -640 in the parent's local space, whatever position the prefab had.
		gameObject.transform.localPosition = new Vector2(0, -640);
		// Options is a class, so this keeps the caller's instance, and later writes by
		// SetNextButton and SetBackType change that same object.
		this.options = options;
		IsBackKeyDisable = false;

		// Back uses the Back sound effect, while middle takes options.soundLabelMiddle, which
		// defaults to Decide.
		SimpleSpriteButton button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(backButton, OnClickBack, backButton);
		button.soundLabel = SoundLabel.SEEvent.Back;
		backButton.gameObject.SetActive(options.backButtonPressed != null);
		SetButtonText(backButton, options.backButtonLabel ?? SingletonMono<LocalizationProxy>.instance.GetKey("Footer.BackButton"));

		button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(middleButton, OnClickMiddle, middleButton);
		button.soundLabel = options.soundLabelMiddle;
		middleButton.SetActive(options.middleButtonPressed != null);
		SetButtonText(middleButton, options.middleButtonLabel ?? SingletonMono<LocalizationProxy>.instance.GetKey("Footer.MiddleButton"));

		// The next button goes through SetNextButton, so first setup and later changes share one
		// path, including the disabled-colour handling.
		SetNextButton(options.nextButtonPressed, options.nextButtonLabel);

		// Clears the once-per-frame guard so that the first back press after Init is not
		// swallowed.
		this.bBackInFrame = false;

		SetBackType(options.backType);
	}

	/// <summary>
	/// 背景の種類を変えます
	/// </summary>
	/// <param name="type">背景種類</param>
	public void SetBackType(BackType type) {
		// At most one background object is shown, and the other two are always hidden; with
		// hideBackground true all three end up hidden. For example, Middle with hideBackground
		// false shows only backgroundMiddleObj.
		switch (type) {
			case BackType.Normal:
				this.backgroundObj.SetActive(!this.options.hideBackground);
				this.backgroundBigObj.SetActive(false);
				this.backgroundMiddleObj.SetActive(false);
				break;

			case BackType.Big:
				this.backgroundBigObj.SetActive(!this.options.hideBackground);
				this.backgroundObj.SetActive(false);
				this.backgroundMiddleObj.SetActive(false);
				break;

			case BackType.Middle:
				this.backgroundMiddleObj.SetActive(!this.options.hideBackground);
				this.backgroundBigObj.SetActive(false);
				this.backgroundObj.SetActive(false);
				break;
		}

		// Stored even when the value matched no case, in which case no object was touched.
		this.options.backType = type;
	}

	/// <summary>
	/// フッター下部のテキストをセットする
	/// </summary>
	/// <param name="text">セットするテキスト</param>
	public void SetBottomText(string text) {
		// Looks up FooterText/Label under the footer root on every call.
		transform.FindChild("FooterText/Label").GetComponent<UILabel>().text = text;
	}

	public void SetBackButtonText(string text) {
		SetButtonText(backButton, text);
	}

	public void SetMiddleButtonText(string text) {
		SetButtonText(middleButton, text);
	}

	public void SetNextButtonText(string text) {
		SetButtonText(nextButton, text);
	}

	public void SetBackButtonActive(bool active) {
		// Only changes visibility and leaves the callback set. Because Update checks activeSelf,
		// hiding the back button sends the back key on to next or middle.
		backButton.SetActive(active);
	}

	public void SetMiddleButtonActive(bool active) {
		middleButton.SetActive(active);
	}

	public void SetNextButtonActive(bool active) {
		nextButton.SetActive(active);
	}

	public void OnClickBack(System.Object param) {
		// 無効状態は反応しない
		if (backButton == null) return;
		// A hidden button, or one whose SimpleSpriteButton reports disabled, ignores both taps and
		// the back key.
		if (!backButton.activeSelf) return;
		var button = backButton.GetComponent<SimpleSpriteButton>();
		if (button != null && !button.IsEnable()) return;

		// bBackInFrame is cleared at the start of each Update, so between two Update calls the
		// back callback runs at most once, even if both the key and the button fire. The flag is
		// set even when no callback exists.
		if (!this.bBackInFrame) {
			if (this.options.backButtonPressed != null) {
				this.options.backButtonPressed(param);
			}
			this.bBackInFrame = true;
		}
	}

	/// <summary>
	/// 中央ボタンを押したら呼び出される
	/// </summary>
	/// <param name="param">パラメータ</param>
	public void OnClickMiddle(object param) {
		// 無効状態は反応しない
		if (middleButton == null) return;
		if (!middleButton.activeSelf) return;
		var button = middleButton.GetComponent<SimpleSpriteButton>();
		if (button != null && !button.IsEnable()) return;

		if (this.options.middleButtonPressed != null) {
			this.options.middleButtonPressed(param);
		}
	}

	/// <summary>
	/// 次へボタンを押したら呼び出される
	/// </summary>
	/// <param name="param"></param>
	public void OnClickNext(object param) {
		// 無効状態は反応しない
		if (nextButton == null) return;
		if (!nextButton.activeSelf) return;
		var button = nextButton.GetComponent<SimpleSpriteButton>();
		if (button != null && !button.IsEnable()) return;

		if (this.options.nextButtonPressed != null) {
			this.options.nextButtonPressed(param);
		}
	}
	#endregion

	/// <summary>
	/// 次へボタンの有効状態をセット
	/// ボタンを無効にすると光るエフェクトを非表示にする
	/// </summary>
	public void SetNextButtonState(bool enabled) {
		// SetEnable gets true as its second argument. An optional child named Light is shown only
		// while enabled, and a missing component or child is skipped.
		SimpleButtonBase button = nextButton.GetComponent<SimpleButtonBase>();
		if (button != null) {
			button.SetEnable(enabled, true);
		}
		Transform t = nextButton.transform.FindChild("Light");
		if (t != null) {
			t.gameObject.SetActive(enabled);
		}
	}

	/// <summary>
	/// フッターのボタンすべて無効にする
	/// </summary>
	public void DisableFooterButtons() {
		// Back and middle only get their state set through SimpleButtonUtility, while next goes
		// through SetNextButtonState so that its Light child is hidden too.
		SimpleButtonUtility.SetState(backButton, UIButtonColor.State.Disabled);
		SimpleButtonUtility.SetState(middleButton, UIButtonColor.State.Disabled);
		SetNextButtonState(false);
	}

	/// <summary>
	/// Like DisableFooterButtons, but leaves the middle button as it is.
	/// </summary>
	public void DisableBackNextButtons() {
		SimpleButtonUtility.SetState(backButton, UIButtonColor.State.Disabled);
		SetNextButtonState(false);
	}

	/// <summary>
	/// フッターのボタンすべて有効にする
	/// </summary>
	public void EnableFooterButtons() {
		SimpleButtonUtility.SetState(backButton, UIButtonColor.State.Normal);
		SimpleButtonUtility.SetState(middleButton, UIButtonColor.State.Normal);
		SetNextButtonState(true);
	}


	/// <summary>
	/// Returns false while IsBackKeyDisable is set, without consulting DetectBackKey.
	/// </summary>
	private bool CheckEnable() {
		if (IsBackKeyDisable) {
			return false;
		}

		bool ret = DetectBackKey.CheckEnable();
		return ret;
	}


	private void Update() {
		// Reset each frame before the key check; this is what limits OnClickBack to one call per
		// frame.
		bBackInFrame = false;
		if (CheckEnable()) {
			if (DetectBackKey.IsBackKey()) {
				// Back wins if it is visible and has a callback. Otherwise the key goes to next
				// only when no middle callback exists, and to middle only when no next callback
				// exists. With both next and middle callbacks set and back unusable, the key does
				// nothing.
				if (backButton.activeSelf &&
					this.options.backButtonPressed != null) {
					this.OnClickBack(backButton);
				}
				else if (nextButton.activeSelf &&
						 this.options.nextButtonPressed != null &&
						 this.options.middleButtonPressed == null) {
					// Routed through OnClickNext, so it calls nextButtonPressed with the next
					// button as param, and OnClickNext's own checks apply to the next
					// button.
					this.OnClickNext(nextButton);
				}
				else if (middleButton.activeSelf &&
						 this.options.nextButtonPressed == null &&
						 this.options.middleButtonPressed != null) {
					// Passes the middle button object as param, just as the other branches pass
					// their own button.
					OnClickMiddle(middleButton);
				}
			}
		}
	}
}
