/*
 * Draws tutorial guidance over the screen in one of two modes. The overlay mode shows a mask with
 * a rectangle cut around a highlighted widget, framed by four panels, with an arrow or a looping
 * finger animation. The navigator mode shows a MenuNavi panel that is created on first use. A
 * WidgetTutorialBox frame can also be shown. GetOrCreate instantiates the prefab only on first
 * use. In navigator mode, Update passes a screen press to the step's callback, then closes the
 * navi and reopens it after a short delay so quick repeat taps are ignored.
 */
using Torravan;
using UnityEngine;
using System;
using System.Collections;
using Menu;


public class WidgetTutorialOverlay : MonoBehaviour {
	/// <summary>
	/// Seconds SetTappable waits after a handled tap before it reopens the navi and accepts the
	/// next tap.
	/// </summary>
	private const float NAVI_TAP_WAIT_TIME = 0.25f;

	[SerializeField] private UIWidget overlay;
	[SerializeField] private UIWidget navigator;

	[SerializeField] private UIWidget left;
	[SerializeField] private UIWidget right;
	[SerializeField] private UIWidget top;
	[SerializeField] private UIWidget bottom;
	[SerializeField] private UIWidget arrow;

	[SerializeField] private UIWidget finger;
	[SerializeField] private TweenPosition fingerMove;

	[SerializeField] private TweenAlpha fingerGlow;
	[SerializeField] private TweenPosition fingerGlowMove;

	[SerializeField] private TweenAlpha iconOverlay;
	[SerializeField] private TweenPosition iconOverlayMove;

	[SerializeField] private UITexture mask;

	/// <summary>
	/// Setting a helper's world position and reading its localPosition gives that point in the
	/// helper's parent space; globalToLocal serves the panels and arrow, and localPositionMask
	/// serves the mask rectangle.
	/// </summary>
	[SerializeField] private Transform globalToLocal;
	[SerializeField] private Transform localPositionMask;
	public static WidgetTutorialOverlay widgetTutorialOverlay;

    private WidgetTutorialBox widgetTutorialBox;
    private MenuNavi menuNavi;
    private NaviOptions naviOptions;

	/// <summary>
	/// The value order is the loop order, since OnFingerMoveFinished steps through the values by
	/// count and wraps around.
	/// </summary>
	private enum FingerAnimationType {
		MoveToIcon,
		DragIcon,
	}

	/// <summary>
	/// MoveToIcon runs from START to ICON and DragIcon from ICON to END; the offsets move the glow
	/// from (0, -164) to (170, -164) and the icon from (0, -144) to (170, -144).
	/// </summary>
	private static Vector3 FINGER_POSITION_START            = new Vector3(228.0f, -388.0f, 0.0f);
	private static Vector3 FINGER_POSITION_ICON             = new Vector3(58.0f, -230.0f, 0.0f);
	private static Vector3 FINGER_POSITION_END              = new Vector3(228.0f, -230.0f, 0.0f);
	private static Vector3 GLOW_IMAGE_OFFSET                = new Vector3(-58.0f, 66.0f, 0.0f);
	private static Vector3 ICON_IMAGE_OFFSET                = new Vector3(-58.0f, 86.0f, 0.0f);

	/// <summary>
	/// ShowOverlay does not reset this, so a new finger overlay resumes at the phase where the last
	/// one stopped.
	/// </summary>
	private int fingerAnimationIndex = 0;

    /// <summary>
    /// False from a handled tap until SetTappable finishes its wait; Update ignores presses in that
    /// time.
    /// </summary>
    private bool isTappable = true;

    public delegate void ScreenPressed();

    /// <summary>
    /// Boxのオプション
    /// </summary>
    public struct BoxOptions {
        /// <summary> Boxのサイズ </summary>
        public UIWidget boxArea;
    }

    /// <summary>
    /// ナビ表示のオプション
    /// </summary>
    public struct NaviOptions {
        /// <summary> 画面タップ時のコールバック </summary>
        public ScreenPressed onScreenPressed;
        /// <summary> ステップ </summary>
        public TutorialProxy.TUTORIAL_STEP tutorialStep;
        /// <summary> ステップ </summary>
        public TutorialProxy.TUTORIAL_STEP_MATCH_SUB matchSubStep;
        /// <summary> ステップ </summary>
        public TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE matchLeagueStep;
        /// <summary> ステップ </summary>
        public TutorialProxy.TUTORIAL_STEP_CHALLENGE challengeStep;
        /// <summary> 優先順位指定 </summary>
        public int naviPriority;
    }

    /// <summary>
    /// オーバーレイ表示のオプション
    /// </summary>
    public struct OverlayOptions {
        /// <summary> アンダーレイの表示指定サイズ </summary>
        public UIWidget highlightArea;
        /// <summary> 指を使用するかどうか </summary>
        public bool isFinger;
        /// <summary> 横のアンダーレイサイズ倍率 </summary>
        public float scaleX;
        /// <summary> 縦のアンダーレイサイズ倍率 </summary>
        public float scaleY;
    }

	/// <summary>
	/// The prefab is added under parent only while no instance exists; later calls return the
	/// existing instance under its first parent, but still call Init.
	/// </summary>
	public static WidgetTutorialOverlay GetOrCreate(GameObject parent){
		if(widgetTutorialOverlay == null){
			GameObject childObj = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneObject/SceneTutorial/WidgetTutorialOverlay.prefab");
			GameObject newObj   = NGUITools.AddChild(parent,childObj);
			newObj.name     = "WidgetTutorialOverlay";
			widgetTutorialOverlay  = newObj.GetComponent<WidgetTutorialOverlay>();
		}
		widgetTutorialOverlay.Init();
		return widgetTutorialOverlay;
	}
	
	public void Init(){
	}

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="isNavigator">ナビを使用するかどうか</param>
    private void Refresh(bool isNavigator){
        // Navigator mode needs menuNavi to exist already; RefreshNavi creates it before calling
        // this.
        DebugUtils.Assert(!isNavigator || menuNavi != null, "Attempting to show navi but hasn't been created yet");
        // Navigator and overlay are shown one at a time, while the mask stays on in both modes.
        navigator.gameObject.SetActive(isNavigator);

        overlay.gameObject.SetActive(!isNavigator);

        mask.gameObject.SetActive(true);

        if(menuNavi != null) {
            menuNavi.gameObject.SetActive(isNavigator);
        }
    }

    /// <summary>
    /// オーバーレイを表示する
    /// </summary>
    /// <param name="options">オプション</param>
	public void ShowOverlay(OverlayOptions options){
		Refresh(false);

		// Scaled and truncated, then 10 larger with the finger: a 200 by 80 widget at scale 1.2 by
		// 1.0 gives 240 by 80, or 250 by 90 with the finger.
		int highlightAreaWidth		= (int)(options.highlightArea.width * options.scaleX);
		int highlightAreaHeight 	= (int)(options.highlightArea.height * options.scaleY);

		if(options.isFinger){
		    highlightAreaWidth += 10;
			highlightAreaHeight += 10;
		}

		Vector2 maskPosition		= GetLocalPositionMask(options.highlightArea.transform);

		// Hole edges as fractions of the mask size, with y taken as 1 plus the offset over the
		// height; the halves use integer division. Example: mask 1000 by 2000, centre (300, -500),
		// size 250 by 100 gives left 0.175, right 0.425, top 0.775, bottom 0.725.
		float leftMaskLocalX		= ((maskPosition.x - highlightAreaWidth / 2) / mask.width);
		float rightMaskLocalX		= ((maskPosition.x + highlightAreaWidth / 2) / mask.width);
		float topMaskLocalY			= (1 + ((maskPosition.y + highlightAreaHeight / 2) / mask.height));
		float bottomMaskLocalY		= (1 + ((maskPosition.y - highlightAreaHeight / 2) / mask.height));

		// Packed as left, right, bottom, top.
		Vector4 vector4RectPosition = new Vector4(leftMaskLocalX,rightMaskLocalX,bottomMaskLocalY,topMaskLocalY);
		mask.material.SetVector("_Rect", vector4RectPosition);

		// The same centre again, now in the panels' space through globalToLocal.
		Vector2 highlightPosition = GetLocalPosition(options.highlightArea.transform);

		// Left and right are overlay-sized and sit on the hole's side edges at the overlay's y;
		// top and bottom are one unit wider than the hole and sit on its upper and lower edges.
		left.transform.localPosition		= new Vector2(highlightPosition.x - highlightAreaWidth / 2,overlay.transform.localPosition.y);
		left.width 							= overlay.width;
		left.height							= overlay.height;

		top.transform.localPosition			= new Vector2(highlightPosition.x,highlightPosition.y + highlightAreaHeight / 2);
		top.width							= highlightAreaWidth + 1;
		top.height							= overlay.height;

		right.transform.localPosition		= new Vector2(highlightPosition.x + highlightAreaWidth / 2,overlay.transform.localPosition.y);
		right.width							= overlay.width;
		right.height 						= overlay.height; 

		bottom.transform.localPosition		= new Vector2(highlightPosition.x,highlightPosition.y - highlightAreaHeight / 2);
		bottom.width						= highlightAreaWidth + 1;
		bottom.height						= overlay.height;

		// The arrow or finger sits at the top centre of the highlight.
		Vector2 arrowFingerPosition			= new Vector2(highlightPosition.x,highlightPosition.y + highlightAreaHeight / 2);

		finger.gameObject.SetActive(options.isFinger);
		arrow.gameObject.SetActive(!options.isFinger);
		Transform overlayChild				= options.isFinger ? finger.transform : arrow.transform;
		overlayChild.localPosition			= arrowFingerPosition;

		fingerMove.enabled					= options.isFinger;
		fingerGlow.enabled 					= options.isFinger;
		if(options.isFinger){
			StartFingerMove();
		}
	}

	private void StartFingerMove(){
		// Sets the finger path for the current phase; DragIcon also restarts the glow and icon
		// tweens so they travel beside the finger, while MoveToIcon hides them.
		switch(fingerAnimationIndex){
			case (int)FingerAnimationType.MoveToIcon:
				fingerMove.from = FINGER_POSITION_START;
				fingerMove.to   = FINGER_POSITION_ICON;

				fingerGlow.gameObject.SetActive(false);
				iconOverlay.gameObject.SetActive(false);
				break;
			case (int)FingerAnimationType.DragIcon:
				fingerMove.from = FINGER_POSITION_ICON;
				fingerMove.to   = FINGER_POSITION_END;

				fingerGlow.gameObject.SetActive(true);
				fingerGlow.enabled = true;
				fingerGlow.ResetToBeginning();
				fingerGlow.style = UITweener.Style.Once;
				fingerGlowMove.from = FINGER_POSITION_ICON + GLOW_IMAGE_OFFSET;
				fingerGlowMove.to	= FINGER_POSITION_END + GLOW_IMAGE_OFFSET;
				fingerGlowMove.enabled = true;
				fingerGlowMove.style = UITweener.Style.Once;
				fingerGlowMove.ResetToBeginning();

				iconOverlay.gameObject.SetActive(true);
				iconOverlay.enabled = true;
				iconOverlay.ResetToBeginning();
				iconOverlay.style = UITweener.Style.Once;
				iconOverlayMove.from = FINGER_POSITION_ICON + ICON_IMAGE_OFFSET;
				iconOverlayMove.to	= FINGER_POSITION_END + ICON_IMAGE_OFFSET;
				iconOverlayMove.enabled = true;
				iconOverlayMove.style = UITweener.Style.Once;
				iconOverlayMove.ResetToBeginning();
				break;
		}
		// SetOnFinished replaces any earlier callback, so each play of the tween chains exactly
		// one next phase, and the finger keeps looping.
		fingerMove.SetOnFinished(OnFingerMoveFinished);
		fingerMove.enabled				= true;
		fingerMove.style				= UITweener.Style.Once;
		fingerMove.ResetToBeginning();

	}

	private void OnFingerMoveFinished(){
		// With two phases the index alternates: 1 becomes (1 + 1) % 2 = 0, back to MoveToIcon.
		fingerAnimationIndex			= (fingerAnimationIndex + 1) % Enum.GetNames(typeof(FingerAnimationType)).Length;
		StartFingerMove();
	}

    /// <summary>
    /// 全てを非表示にする
    /// </summary>
    public void HideAll(){
        // With the navigator hidden, Update stops forwarding presses, while naviOptions is kept.
        navigator.gameObject.SetActive(false);
        overlay.gameObject.SetActive(false);
        mask.gameObject.SetActive(false);
        if(menuNavi != null) {
            menuNavi.gameObject.SetActive(false);
        }
        if (widgetTutorialBox != null) {
            widgetTutorialBox.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 破棄する
    /// </summary>
    public void Destroy() {
        // Only the navi is released here; the overlay object and its static reference remain.
        if (menuNavi != null) {
            menuNavi.Destroy();
            menuNavi = null;
        }
    }

    /// <summary>
    /// ナビ表示を更新
    /// </summary>
    void RefreshNavi(NaviOptions options) {
        // A zero rectangle for the mask while the navi is shown.
        Vector4 vector4RectPosition = new Vector4(0, 0, 0, 0);
        mask.material.SetVector("_Rect", vector4RectPosition);

        // Stored so Update can call its onScreenPressed.
        naviOptions = options;

        // Created once under this object at panel depth 76 and opened; later navi calls reuse it.
        if (menuNavi == null) {
            menuNavi = MenuNavi.Create(this.gameObject, null, MenuNavi.Mode.Common);
            menuNavi.SetPanelDepth(76);
            menuNavi.Open();
        }

        Refresh(true);
    }

    /// <summary>
    /// ナビ表示
    /// </summary>
    /// <param name="options">オプション</param>
    public void ShowNavi(NaviOptions options) {
        RefreshNavi(options);

        // RefreshNavi's Refresh(true) has already activated the navi, and each variant passes only
        // its own step field plus the priority.
        menuNavi.UpdateFromTutorial(options.tutorialStep, options.naviPriority);
    }

    /// <summary>
    /// マッチコインナビ表示
    /// </summary>
    /// <param name="options">オプション</param>
    public void ShowNaviMatchLeague(NaviOptions options) {
        RefreshNavi(options);

        menuNavi.gameObject.SetActive(true);
        menuNavi.UpdateFromMatchLeagueTutorial(options.matchLeagueStep, options.naviPriority);
    }

    /// <summary>
    /// チャレンジナビ表示
    /// </summary>
    /// <param name="options">オプション</param>
    public void ShowNaviChallenge(NaviOptions options) {
        RefreshNavi(options);

        menuNavi.gameObject.SetActive(true);
        menuNavi.UpdateFromChallengeTutorial(options.challengeStep, options.naviPriority);
    }

    /// <summary>
    /// サブマッチナビ表示
    /// </summary>
    /// <param name="options">オプション</param>
    public void ShowNaviMatchSub(NaviOptions options) {
        RefreshNavi(options);

        menuNavi.gameObject.SetActive(true);
        menuNavi.UpdateFromMatchSubTutorial(options.matchSubStep, options.naviPriority);
    }
    
    /// <summary>
    /// 枠を表示する
    /// </summary>
    public void ShowBox(BoxOptions options) {
        // 表示する
        if (widgetTutorialBox != null) {
            widgetTutorialBox.gameObject.SetActive(true);
            // An existing box is shown again and fitted to the new widget.
            widgetTutorialBox.Init(this.gameObject, options.boxArea);
        } else {
            // On first use this goes through WidgetTutorialBox's shared instance, which is
            // returned without refitting if it already exists.
            widgetTutorialBox = WidgetTutorialBox.GetOrCreate(this.gameObject, options.boxArea);
        }
    }

    /// <summary>
    /// 枠を非表示にする
    /// </summary>
    public void HideBox(){
        if (widgetTutorialBox != null) {
            widgetTutorialBox.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Converts to local space, then shifts by any BoxCollider centre: a local position of (100,
    /// 50) with a collider centre of (0, -20) gives (100, 30).
    /// </summary>
    private Vector2 GetLocalPosition(Transform t){
		globalToLocal.position				= t.position;
		Vector2 localPosition				= globalToLocal.localPosition; 
			
		BoxCollider bc 						= t.GetComponent<BoxCollider>();
		if(bc != null){
			localPosition 					= new Vector2(localPosition.x + bc.center.x,localPosition.y + bc.center.y);
		}
		return  localPosition;
	}

	private Vector2 GetLocalPositionMask(Transform t){
		localPositionMask.position			= t.position;
		Vector2 localPosition				= localPositionMask.localPosition;
		
		BoxCollider bc						= t.GetComponent<BoxCollider>();
		if(bc != null){
			localPosition					= new Vector2(localPosition.x + bc.center.x, localPosition.y + bc.center.y);
		}
		return localPosition;
	}

    // A wait cut short by the overlay being hidden starts again when it shows.
    private void OnEnable() {
        if (!isTappable) {
            StartCoroutine(SetTappable());
        }
    }

    /// <summary>
    /// 連続タップを防ぐため遅延させる
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetTappable() {
        yield return new WaitForSeconds(NAVI_TAP_WAIT_TIME);
        // The navi reopens only if it exists and this object is itself active; isTappable is reset
        // in either case.
        if (menuNavi != null && this.gameObject.activeSelf) {
            menuNavi.Open();
        }
        isTappable = true;
    }

	void Update(){
        
        // スクリーンを押すことが可能かつ自身がアクティブであればチュートリアルステップを進める
        if (CommonUtils.IsScreenPressedAndPlay() && naviOptions.onScreenPressed != null) {
            // A press is forwarded only when the navigator is visible and the tap delay has ended.
            if (navigator.gameObject.activeSelf && isTappable) {
                naviOptions.onScreenPressed();

                // The callback may hide this overlay, and StartCoroutine cannot run on an inactive
                // object, so this is checked again.
                if (this.gameObject != null && this.gameObject.activeSelf) {
                    if (menuNavi != null) {
                        // Without a navi, no delay starts and the next press is accepted at once.
                        isTappable = false;
                        menuNavi.Close();
                        StartCoroutine(SetTappable());
                    }
                }
            }
            
        }
	}

}
