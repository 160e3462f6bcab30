/*
 * Lays out one prefab plate per page on an elliptical arc and lets the user rotate the arc by
 * dragging, swiping or pressing a plate. Update turns each frame's angle step into plate
 * positions, scales, fades and draw depths. CalcCurrentPlate moves nowNo when the centered plate
 * passes thresholdAng, and UpdatePageObject then updates pages, arrows, pager and callbacks.
 * Releases, swipes and queued presses switch to AutoMove, which eases the chosen plate to angle 0.
 * Init must run first (Create calls it), and in loop mode three copies of the pages are built and
 * edge plates are recycled to the far side.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

public class SwipeFooter : MonoBehaviour
{
    /// <summary>
    /// Draw-depth offset given to the plate nearest the center in UpdateWidgets; each farther plate
    /// gets DEPTH_STEP less, so four plates get offsets 100, 90, 80 and 70.
    /// </summary>
    private const int DEPTH_TOP = 100;
    private const int DEPTH_STEP = 10;
    /// <summary>
    /// Set to the calling instance just before user callbacks are invoked, so a callback can reach
    /// the footer that called it.
    /// </summary>
    public static SwipeFooter current;
    /// <summary>
    /// Configuration passed to Create and Init. Init writes back into it: it may raise dispPlateNum
    /// and clear useSideArrow.
    /// </summary>
    [System.Serializable]
    public class Options
    {
        public Vector2 swipeFooterPosition;
        public int swipeFooterHeight;
        /// <summary>
        /// Number of plates shown at once. Init forces it odd and at least 1 (4 becomes 5, 0
        /// becomes 1), and half of it, rounded down, is the number of plates on each side of the
        /// center.
        /// </summary>
        public int dispPlateNum;
        /// <summary>
        /// Page index to start on; Init clamps it into 0..pageTable.Length-1 and logs an error when
        /// it is out of range.
        /// </summary>
        public int startNo;
        /// <summary>
        /// One GameObject per page. Its length sets the page count, and when usePageOnOff is set
        /// only the current page's object is switched on at each change.
        /// </summary>
        public GameObject[] pageTable;
        /// <summary>
        /// Resource paths of the plate prefabs, looked up by page index, so it needs at least as
        /// many entries as pageTable.
        /// </summary>
        public string[] platePathTable;
        public CallbackChange callbackChange;
        public CallbackSetupPlate callbackSetupPlate;

        public bool usePager;
        public ButtonPressed backButtonPressed;
        public string backButtonLabel;
        public ButtonPressed nextButtonPressed;
        public string nextButtonLabel;

        /// <summary>
        /// Arc center relative to the footer, applied to centerObj; every plate is placed around
        /// this point.
        /// </summary>
        public Vector3 centerPosition;
        /// <summary>
        /// Multipliers on radius for the arc's horizontal and vertical extent; with radius 500 and
        /// the default (0.8, 1) the horizontal radius is 400 and the vertical one 500.
        /// </summary>
        public Vector2 circleScale;
        /// <summary>
        /// Passed to SwipeFooterArea only when greater than zero; otherwise that component keeps
        /// its own value.
        /// </summary>
        public int dragThreshold;

        public bool useFade;
        public Vector3 fadeMaskPosition;

        public bool usePageOnOff;
        public Vector2 pagerPosition;

        public bool useBackground;

        /// <summary>
        /// When non-null it replaces the generated pager options entirely, so the generated
        /// pageNum, startPageNo and position are not used.
        /// </summary>
        public PagerControl.Options pagerOpt;

        public bool useSideArrow;
        public Vector2 arrowOffset;

        /// <summary>
        /// Copied into the component's own fields by Init, where MovePlates reads them.
        /// </summary>
        public float smallScale;
        public float normalScale;
        public float radius;

        public int swipeAreaX;
        public int swipeAreaY;

        /// <summary>
        /// Init builds the three plate copies only when there are at least two pages.
        /// </summary>
        public bool loop;

        /// <summary>
        /// The defaults leave dispPlateNum, startNo and both tables unset, so the caller must fill
        /// in at least pageTable and platePathTable. A dispPlateNum of 0 is raised to 1, which
        /// makes the footer a single panel that does not react to touch.
        /// </summary>
        public Options()
        {
            swipeFooterPosition = new Vector2( 0f, 0f );
            swipeFooterHeight = 230;

            centerPosition = new Vector3( 0f, -10f, 0f );
            circleScale = new Vector2( 0.8f, 1f );

            fadeMaskPosition = new Vector3( 0f, 120f, 0f );
            pagerPosition = new Vector2( 0f, 0f );
            arrowOffset = new Vector2( 318f, 59f );

            swipeAreaX = 0;
            swipeAreaY = -533;

            dragThreshold = 25;

            usePager = true;

            useFade = true;

            usePageOnOff = true;

            pagerOpt = null;

            useBackground = true;
            useSideArrow = true;
            radius = 500f;
            smallScale = 0.7f;
            normalScale = 1f;
            loop = false;
        }
    }
    [SerializeField]
    public WidgetCommonFooter widgetCommonFooter;
    [SerializeField]
    public Transform SwipeArea;
    /// <summary>
    /// Hidden in Init; only its localPosition is used, as the arc center in MovePlates.
    /// </summary>
    [SerializeField]
    private GameObject centerObj;
    /// <summary>
    /// Mask whose alpha follows how far the current plate is from center; see ProcFadeMask.
    /// </summary>
    [SerializeField]
    private UIWidget fadeMaskWidget;
    [SerializeField]
    private GameObject arrowLeftObj;
    [SerializeField]
    private GameObject arrowRightObj;
    [SerializeField]
    private GameObject backgroundObj;
    public float radius = 500;
    /// <summary>
    /// Angles in degrees. oneAngle is the arc covered by the plates on one side of the center, so
    /// neighbors are oneAngle / sidePlateNum apart. Plates fade out between oneAngle and endAngle,
    /// and centerAngle -90 puts angle 0 at the bottom of the arc.
    /// </summary>
    private float endAngle = 35;
    private float oneAngle = 25;
    private float centerAngle = -90;
    public float smallScale = 0.7f;
    public float normalScale = 1f;
    /// <summary>
    /// thresholdRate is the fraction of one plate spacing the center plate must turn before its
    /// neighbor becomes current. limitRate is the fraction of oneAngle an end plate may be dragged
    /// past center when not looping. With five plates (spacing 12.5) these give 8.125 and 21.25
    /// degrees.
    /// </summary>
    private float thresholdRate = 0.65f;
    private float limitRate = 0.85f;
    /// <summary>
    /// AutoMove progress per second, so a snap takes about 1/6 s.
    /// </summary>
    private float autoSpeedRate = 6f;
    /// <summary>
    /// Plates within this many degrees of center keep normal scale and full front-plate alpha.
    /// </summary>
    public float zeroThreshold = 2f;
    /// <summary>
    /// Degrees of rotation per unit of horizontal drag: a 50 unit drag turns the arc 5 degrees.
    /// </summary>
    private float swipeMoveRate = 0.1f;
    /// <summary>
    /// Per-second decay of the fade-mask blend weights, so each blend lasts about a third of a
    /// second.
    /// </summary>
    private float fadeReturnSpeed = 3f;
    private float normalMargeSpeed = 3f;
    /// <summary>
    /// Plate indexes at the two ends of the strip, used only for loop recycling in
    /// UpdatePageObject.
    /// </summary>
    private int rightEdgeIndex;
    private int leftEdgeIndex;
    /// <summary>
    /// Number of pages (pageTable.Length); in loop mode the plate count is three times this.
    /// </summary>
    private int pageMax;
    /// <summary>
    /// Angle between neighboring plates, used when a recycled plate is moved past the far edge.
    /// </summary>
    private float ofsAngle;
    public enum Mode
    {
        Normal,
        AutoMove,
    }
    /// <summary>
    /// Remembers a widget's depth from the prefab so UpdateWidgets can add an offset to it every
    /// pass without the offsets piling up.
    /// </summary>
    public class KeepDepth
    {
        public UIWidget widget;
        public int depth;
    }
    /// <summary>
    /// One instance of a plate prefab with its angle state. ang is the signed angle from center in
    /// degrees (0 is the current position); absAng and preAbsAng are its absolute value after and
    /// before the latest MovePlates step. bDissolve is set only when the root has a UIWidget and
    /// PlateTop has both FrontPlate and BackPlate widgets; frontPlate, and frontLight if present,
    /// then fade with angle.
    /// </summary>
    public class Plate
    {
        public int myNo;
        public GameObject obj;
        public float ang;
        public float absAng;
        public float preAbsAng;
        public List<KeepDepth> keepDepthTbl;
        public UIWidget topWidget;
        public UIWidget frontPlate;
        public UIWidget backPlate;
        public UIWidget frontLight;
        public bool bDissolve;
        public Transform plateTop;
    }
    /// <summary>
    /// A queued move toward plate distNo. dir is chosen on the first step and then reused, and
    /// callback gets param once nowNo reaches distNo.
    /// </summary>
    private class ForcePlate
    {
        public int distNo;
        public CallbackForcePlate callback;
        public object param;
        public NGUIDetectSwipe.Direction dir;
    }
    /// <summary>
    /// Last direction passed to SwipeProc, whether from a user swipe or a queued move.
    /// </summary>
    public NGUIDetectSwipe.Direction lastSwipeDirection;
    /// <summary>
    /// plateTbl is in plate-index order and is what nowNo and autoNo index; plateSortTbl holds the
    /// same plates, re-sorted by distance from center for drawing.
    /// </summary>
    private List<Plate> plateTbl = null;
    private List<Plate> plateSortTbl = null;
    private float thresholdAng;
    /// <summary>
    /// Index into plateTbl of the current plate. In loop mode it is offset into the middle copy, so
    /// ModPageMax turns it into a page index.
    /// </summary>
    public int nowNo;
    private float limitAng;
    private SwipeFooterArea swipeFooterArea;
    private Mode mode;
    /// <summary>
    /// AutoMove state: autoNo is the plate being eased from autoOrgAng to autoTagetAng (set to 0
    /// everywhere here), with autoRate running from 0 to 1.
    /// </summary>
    private int autoNo;
    private float autoOrgAng;
    private float autoTagetAng;
    private float autoDistance;
    private float autoRate;
    /// <summary>
    /// bChangeAng marks a frame whose plates must be re-laid out, and b1stChangeAng forces that on
    /// the first Update after Init. addAng is the angle step applied to every plate this frame and
    /// is cleared at the end of Update.
    /// </summary>
    private bool bChangeAng;
    private bool b1stChangeAng;
    private float addAng;
    /// <summary>
    /// Queue of press-driven moves; RegistForceSwipe keeps it to the running entry plus at most one
    /// pending entry.
    /// </summary>
    private List<ForcePlate> forcePlateList;
    private ForcePlate nowPlayForcePlate;
    public enum FadeMode
    {
        Normal,
        Return,
    }
    /// <summary>
    /// isFirstChange keeps the swipe sound off for the initial page set-up; isMove records that a
    /// drag happened since the last release.
    /// </summary>
    private bool isFirstChange;
    private bool isMove;
    /// <summary>
    /// bReady is set at the end of Init and gates Update; bBackInFrame limits the back callback to
    /// once per frame.
    /// </summary>
    private bool bReady;
    private int sidePlateNum;
    private bool bBackInFrame;
    /// <summary>
    /// True when at most one plate is shown or there is at most one page; touch input is then kept
    /// off.
    /// </summary>
    private bool bOnePanel;
    private Plate leftEdgePlate;
    private Plate rightEdgePlate;
    /// <summary>
    /// Number of plates built: pageMax, or three times it when looping.
    /// </summary>
    private int realNum;
    public Options options;

    private PagerControl pagerControl;

    // ------------------------ Fade --------------------------------
    private FadeMode fadeMode = FadeMode.Normal;
    /// <summary>
    /// fadeRate is the alpha written to the mask each frame; the other fields are blend weights and
    /// start values for the Return and Normal fade modes.
    /// </summary>
    private float fadeRate = 0f;
    private float fadeOrgRate;
    private float fadeMargeRate;
    private float normalOrgFadeRate;
    private float normalOrgFadeAlpha;

    private void Awake()
    {

    }

    public SwipeFooter()
    {
    }

    /// <summary>
    /// Registered as the swipe area's cancel callback and also called from SwipeProc when a swipe
    /// has no target. If the user had dragged and no snap is running, it starts AutoMove to bring
    /// the current plate back to angle 0.
    /// </summary>
    private void CallbackCancel()
    {
        if (mode != Mode.AutoMove && plateTbl != null)
        {
            // 現在位置の記録
            if (isMove)
            {
                // The target is the current plate itself, so a plate left at 6 degrees eases from
                // 6 back to 0.
                autoNo = nowNo;
                autoOrgAng = plateTbl[autoNo].ang;
                autoTagetAng = 0;
                autoDistance = autoTagetAng - autoOrgAng;
                autoRate = 0f;
                mode = Mode.AutoMove;
            }
        }
        isMove = false;
    }

    /// <summary>
    /// Registered as the swipe area's move callback. It turns a horizontal drag delta into this
    /// frame's angle step, which Update applies to every plate and then clears; zero deltas are
    /// ignored so they do not count as movement.
    /// </summary>
    private void CallbackMove(Vector3 delta)
    {
        if (!Mathf.Approximately(delta.x, 0f))
        {
            float addTmp = delta.x * swipeMoveRate;
            isMove = true;
            addAng = addTmp;
            bChangeAng = true;
        }
        else
        {
        }
    }
    /// <summary>
    /// Picks the neighbor plate for a swipe and starts AutoMove to bring it to center. A Right
    /// swipe goes to the lower index and a Left swipe to the higher one. Past either end it wraps
    /// when looping and otherwise falls back to CallbackCancel, as does a None direction.
    /// </summary>
    private void SwipeProc(NGUIDetectSwipe.Direction dir)
    {
        lastSwipeDirection = dir;
        int newNo = -1;
        switch (dir)
        {
            // 右のページへ
            case NGUIDetectSwipe.Direction.Right:
                newNo = nowNo - 1;
                if (newNo < 0)
                {
                    if (options.loop)
                    {
                        newNo = plateTbl.Count - 1;
                    }
                    else
                    {
                        newNo = -1;
                    }
                }
                break;
            // 左のページへ
            case NGUIDetectSwipe.Direction.Left:
                newNo = nowNo + 1;
                if (newNo >= plateTbl.Count)
                {
                    if (options.loop)
                    {
                        newNo = 0;
                    }
                    else
                    {
                        newNo = -1;
                    }
                }
                break;
        }
        if (newNo != -1)
        {
            // Cleared so a cancel after the snap has ended does not start a second snap;
            // CalcCurrentPlate moves nowNo as the target nears center.
            isMove = false;
            autoNo = newNo;
            autoOrgAng = plateTbl[autoNo].ang;
            autoTagetAng = 0;
            autoDistance = autoTagetAng - autoOrgAng;
            autoRate = 0f;
            mode = Mode.AutoMove;
        }
        else
        {
            CallbackCancel();
        }
    }

    private void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta)
    {
        // User swipes are ignored while a press-driven move is queued or running.
        if (forcePlateList.Count > 0) return;
        SwipeProc(dir);
    }
    /// <summary>
    /// Instantiates the SwipeFooter prefab under parent and runs Init; returns null when parent or
    /// options is null. The object starts 1000 units up and is moved to swipeFooterPosition by
    /// SetVisible on the first Update.
    /// </summary>
    public static SwipeFooter Create(GameObject parent, Options options)
    {
        if( parent == null )
        {
            return null;
        }
        if( options == null )
        {
            return null;
        }
        GameObject prefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/SwipeFooter.prefab");
        GameObject obj = NGUITools.AddChild( parent, prefab );
        obj.transform.localPosition = new Vector2( 0f, 1000 );
        SwipeFooter script = obj.GetComponent< SwipeFooter >();
        script.Init( options );
        return script;
    }
    /// <summary>
    /// Builds a new plate by instantiating another plate's object and copying its number and
    /// angles, then repeats MakePlateObject's widget, dissolve and button set-up on the copy. The
    /// setup callback is not called for the copy, and its button reports the source plate's number.
    /// </summary>
    private Plate ClonePlateObject(Plate srcPlate)
    {
        Plate plate = new Plate();
        GameObject cloneObj = NGUITools.AddChild(gameObject, srcPlate.obj );
        plate.myNo = srcPlate.myNo;
        plate.obj = cloneObj;
        plate.ang = srcPlate.ang;
        plate.absAng = srcPlate.absAng;
        plate.preAbsAng = srcPlate.preAbsAng;

        // Children are looked up under PlateTop when it exists and under the root otherwise.
        Transform plateTop = cloneObj.transform.FindChild("PlateTop");
        if ( plateTop == null )
        {
            plateTop = cloneObj.transform;
        }
        plate.plateTop = plateTop;

        plate.keepDepthTbl = new List<KeepDepth>();
        UIWidget[] widgetTbl = cloneObj.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgetTbl)
        {
            KeepDepth keep = new KeepDepth();
            keep.widget = widget;
            keep.depth = widget.depth;
            plate.keepDepthTbl.Add(keep);
        }
        plate.bDissolve = false;
        UIWidget topWidget = cloneObj.GetComponent<UIWidget>();
        if( topWidget != null )
        {
            plate.topWidget = topWidget;
            Transform frontPlate = plateTop.FindChild("FrontPlate");
            Transform backPlate = plateTop.FindChild("BackPlate");
            UIWidget frontWidget = null;
            UIWidget frontLightWidget = null;
            UIWidget backWidget = null;
            if (frontPlate != null)
            {
                frontWidget = frontPlate.GetComponent<UIWidget>();
                Transform frontLightObj = frontPlate.FindChild("FrontLight");
                if (frontLightObj != null)
                {
                    frontLightWidget = frontLightObj.GetComponent<UIWidget>();
                }
            }
            if (backPlate != null)
            {
                backWidget = backPlate.GetComponent<UIWidget>();
            }
            if (frontWidget != null && backWidget != null)
            {
                plate.frontPlate = frontWidget;
                plate.frontLight = frontLightWidget;
                plate.backPlate = backWidget;
                plate.bDissolve = true;
            }
        }

        Transform plateButton = plateTop.FindChild("Button");
        if(plateButton != null )
        {
            if( plateButton.GetComponent< UISprite >() != null )
            {
                SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(plateTop.gameObject, OnPressPlate, plate.myNo);
            }
            else if (plateButton.GetComponent<UITexture>() != null)
            {
                SimpleButtonUtility.GetOrCreate<SimpleTextureButton>(plateTop.gameObject, OnPressPlate, plate.myNo);
            }
        }

        return plate;
    }
    /// <summary>
    /// Instantiates the prefab for plate index (page index is index % pageMax), runs
    /// callbackSetupPlate on it, and records its widgets, dissolve parts and press button. The
    /// plate is placed at ang, which is then advanced by one spacing for the next call: with
    /// spacing 12.5 and a start of -25, plates 0, 1 and 2 get -25, -12.5 and 0.
    /// </summary>
    private Plate MakePlateObject( int index, ref float ang )
    {
        int index2 = ModPageMax( index );
        GameObject resObj = Torravan.BundleResource.Load<GameObject>(options.platePathTable[index2]);
        GameObject obj = NGUITools.AddChild(gameObject, resObj);
        // Both the plate index and the page index are appended, so plate 4 of a three-page loop
        // gets " 4 1".
        obj.name = obj.name + " " + index + " " + index2;
        Transform plateTop = obj.transform.FindChild("PlateTop");
        if (plateTop == null)
        {
            plateTop = obj.transform;
        }
        if( options.callbackSetupPlate != null )
        {
            SwipeFooter.current = this;
            options.callbackSetupPlate(index2, plateTop.gameObject);
        }
        Plate plate = new Plate();
        plate.myNo = index;
        plate.obj = obj;
        plate.plateTop = plateTop;
        plate.keepDepthTbl = new List<KeepDepth>();
        // Original depths of all widgets, root included, are saved for UpdateWidgets.
        UIWidget[] widgetTbl = obj.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgetTbl)
        {
            KeepDepth keep = new KeepDepth();
            keep.widget = widget;
            keep.depth = widget.depth;
            plate.keepDepthTbl.Add(keep);
        }
        plate.bDissolve = false;
        UIWidget topWidget = obj.GetComponent<UIWidget>();
        if (topWidget != null)
        {
            plate.topWidget = topWidget;
            Transform frontPlate = plateTop.FindChild("FrontPlate");
            Transform backPlate = plateTop.FindChild("BackPlate");
            UIWidget frontWidget = null;
            UIWidget frontLightWidget = null;
            UIWidget backWidget = null;
            if (frontPlate != null)
            {
                frontWidget = frontPlate.GetComponent<UIWidget>();
                Transform frontLightObj = frontPlate.FindChild("FrontLight");
                if (frontLightObj != null)
                {
                    frontLightWidget = frontLightObj.GetComponent<UIWidget>();
                }
            }
            if (backPlate != null)
            {
                backWidget = backPlate.GetComponent<UIWidget>();
            }
            if (frontWidget != null && backWidget != null)
            {
                plate.frontPlate = frontWidget;
                plate.frontLight = frontLightWidget;
                plate.backPlate = backWidget;
                plate.bDissolve = true;
            }
        }
        Transform plateButton = plateTop.FindChild("Button");
        if (plateButton != null)
        {
            if (plateButton.GetComponent<UISprite>() != null)
            {
                // The button passes the plate index, not the page index, so OnPressPlate can queue
                // a move to this exact plate.
                SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(plateTop.gameObject, OnPressPlate, index);
            }
            else if (plateButton.GetComponent<UITexture>() != null)
            {
                SimpleButtonUtility.GetOrCreate<SimpleTextureButton>(plateTop.gameObject, OnPressPlate, index);
            }
        }
        plate.ang = ang;
        // With one visible plate there is no spacing, and every plate keeps the same angle.
        if( sidePlateNum > 0 )
        {
            ang += oneAngle / sidePlateNum;
        }
        return plate;
    }

    /// <summary>
    /// Sets up the footer from options; Update does nothing until bReady is set at the end. Counts
    /// and angles are derived before the plates are built, UpdatePageObject then activates the
    /// start page, and arrows and pager are set from the final nowNo.
    /// </summary>
    public void Init(Options _options)
    {
        isFirstChange = false;
        options = _options;
        bOnePanel = false;
        forcePlateList = new List<ForcePlate>();
        this.smallScale = options.smallScale;
        this.normalScale = options.normalScale;
        this.radius = options.radius;
        // Normalizes the visible plate count so there is one center plate with an equal number on
        // each side.
        if (options.dispPlateNum < 1)
        {
            DebugUtils.LogWarning("SwipeFooter:options.dispPlateNum lower 3. force set. " + options.dispPlateNum + " to 1");
            options.dispPlateNum = 1;
        }
        else if ((options.dispPlateNum & 1) == 0)
        {
            DebugUtils.LogWarning("SwipeFooter:options.dispPlateNum is even. force odd. " + options.dispPlateNum + " to " + (options.dispPlateNum + 1));
            options.dispPlateNum += 1;
        }
        UIWidget swipeAreaWidget = SwipeArea.GetComponent<UIWidget>();
        swipeAreaWidget.height = options.swipeFooterHeight;
        SwipeArea.localPosition = new Vector3(options.swipeAreaX, options.swipeAreaY);
        swipeFooterArea = SwipeArea.GetComponent<SwipeFooterArea>();
        // Touch input from the swipe area drives CallbackMove, CallbackSwipe and CallbackCancel.
        swipeFooterArea.callbackMove = CallbackMove;
        swipeFooterArea.callbackSwipe = CallbackSwipe;
        swipeFooterArea.callbackCancel = CallbackCancel;
        swipeFooterArea.TouchReleaseCheck = false;
        if (options.dragThreshold > 0)
        {
            swipeFooterArea.dragThreshold = options.dragThreshold;
        }
        centerObj.transform.localPosition = options.centerPosition;
        centerObj.SetActive(false);
        InitFadeMask();
        // Footer buttons are routed through OnClickBack and OnClickNext only when the matching
        // callback is given; those set current, and OnClickBack fires at most once per frame.
        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        if(options.backButtonPressed != null )
        {
            footerOptions.backButtonPressed = OnClickBack;
        }
        if( string.IsNullOrEmpty( options.backButtonLabel ) == false )
        {
            footerOptions.backButtonLabel = options.backButtonLabel;
        }
        if( options.nextButtonPressed != null )
        {
            footerOptions.nextButtonPressed = OnClickNext;
        }
        if( string.IsNullOrEmpty( options.nextButtonLabel ) == false )
        {
            footerOptions.nextButtonLabel = options.nextButtonLabel;
        }
        footerOptions.hideBackground = true;
        widgetCommonFooter.Init( footerOptions );
        // Example: dispPlateNum 5 gives sidePlateNum 2, a spacing of 12.5 degrees, thresholdAng
        // 8.125 and limitAng 21.25. With one plate sidePlateNum is 0 and thresholdAng stays 0,
        // which turns CalcCurrentPlate off.
        sidePlateNum = options.dispPlateNum / 2;
        ofsAngle = oneAngle / sidePlateNum;
        thresholdAng = 0f;
        if (sidePlateNum > 0 )
        {
            thresholdAng = (oneAngle / sidePlateNum) * thresholdRate;
        }
        limitAng = oneAngle * limitRate;
        plateTbl = new List<Plate>();
        plateSortTbl = new List<Plate>();
        pageMax = options.pageTable.Length;
        this.nowNo = options.startNo;
        // Out-of-range start pages are clamped; with an empty pageTable nowNo goes to -1 and then
        // back to 0.
        if (nowNo >= pageMax)
        {
            DebugUtils.LogError("SwipeFooter:Illegal startNo=" + options.startNo + " pageMax=" + pageMax);
            nowNo = pageMax - 1;
        }
        if (nowNo < 0)
        {
            DebugUtils.LogError("SwipeFooter:Illegal startNo=" + options.startNo + " pageMax=" + pageMax);
            nowNo = 0;
        }
        // In loop mode the start moves into the middle copy: with 3 pages and startNo 1, nine
        // plates are built and nowNo becomes 4.
        if (options.loop && pageMax > 1)
        {
            realNum = pageMax * 3;
            nowNo = pageMax + nowNo;
        }
        else
        {
            realNum = pageMax;
        }

        // Starts so that the current plate lands at angle 0: spacing 12.5 and nowNo 2 start plate
        // 0 at -25.
        float makeAng = 0f;
        if (sidePlateNum > 0)
        {
            makeAng = -(oneAngle / sidePlateNum) * nowNo;
        }
        for ( int i = 0; i < realNum; i++)
        {
            Plate plate = MakePlateObject(i, ref makeAng);
            plateTbl.Add(plate);
            plateSortTbl.Add(plate);
        }
        rightEdgeIndex = realNum - 1;
        leftEdgeIndex = 0;
        // A single page or a single visible plate turns off touch and side arrows.
        if (options.dispPlateNum <= 1 || pageMax <= 1)
        {
            bOnePanel = true;
            SetEnabled(false);
            options.useSideArrow = false;
        }
        else
        {
            bOnePanel = false;
            SetEnabled(true);
        }
        addAng = 0f;
        bChangeAng = false;
        b1stChangeAng = true;
        // pre -1 marks the first call: no previous page is switched off, no loop recycling happens
        // and no sound plays.
        UpdatePageObject(nowNo, -1, NGUIDetectSwipe.Direction.None);

        // The pager is made only when swiping is possible.
        if( options.usePager && !bOnePanel )
        {
            // ページャーを作成
            GameObject pagerHost = transform.FindChild("Pager").gameObject;
            PagerControl.Options pagerOptions= new PagerControl.Options();
            if (options.pagerOpt == null)
            {
                pagerOptions.pageNum = this.pageMax;
                pagerOptions.startPageNo = nowNo;
                pagerOptions.position = options.pagerPosition;
            }
            else
            { 
                pagerOptions= options.pagerOpt;
            }
            pagerControl = PagerControl.Create(pagerHost, pagerOptions);

            if (pagerControl != null)
            {
                // In loop mode nowNo is in the middle copy, so it is mapped back to a page index
                // for the pager.
                pagerControl.SetPage(ModPageMax(nowNo));
            }
        }
        // Arrows sit symmetrically at plus and minus arrowOffset.x.
        arrowLeftObj.transform.localPosition = new Vector2(-options.arrowOffset.x, options.arrowOffset.y);
        arrowRightObj.transform.localPosition = new Vector2(options.arrowOffset.x, options.arrowOffset.y);
        // Looping keeps both arrows visible; otherwise the left arrow hides on the first page and
        // the right one on the last.
        if (options.useSideArrow)
        {
            if (options.loop)
            {
                arrowLeftObj.SetActive(true);
                arrowRightObj.SetActive(true);
            }
            else
            {
                if (nowNo <= 0)
                {
                    arrowLeftObj.SetActive(false);
                }
                else
                {
                    arrowLeftObj.SetActive(true);
                }
                if (nowNo >= this.pageMax - 1)
                {
                    arrowRightObj.SetActive(false);
                }
                else
                {
                    arrowRightObj.SetActive(true);
                }
            }
        }
        else
        {
            arrowLeftObj.SetActive(false);
            arrowRightObj.SetActive(false);
        }
        backgroundObj.SetActive(options.useBackground);
        UIWidget bg = backgroundObj.GetComponent<UIWidget>();
        // The fade mask is sized from the background's height.
        SetFadePanel(bg.height);
        this.bBackInFrame = false;
        this.bReady = true;
    }
    /// <summary>
    /// Press handler for plate buttons. param is the plate index given in MakePlateObject, and the
    /// press queues a move to that plate with no completion callback.
    /// </summary>
    private void OnPressPlate(object param)
    {
        int index = (int)param;
        RegistForceSwipe(index, null, null);
    }



    /// <summary>
    /// Makes the mask 1280 minus backHeight tall and moves it to backHeight/2 on y, keeping x and
    /// z; backHeight 230 gives height 1050 at y 115.
    /// </summary>
    public void SetFadePanel(int backHeight)
    {
        int maskHeight = 1280 - backHeight;
        int offset = backHeight / 2;
        fadeMaskWidget.height = maskHeight;
        Vector3 pos = fadeMaskWidget.gameObject.transform.localPosition;
        fadeMaskWidget.gameObject.transform.localPosition = new Vector3( pos.x, offset, pos.z );
    }

    void Start()
    {
    }

    /// <summary>
    /// Runs each frame once Init is done. It applies this frame's angle step (from a drag, a snap
    /// or the first-frame layout), re-lays out and re-sorts the plates, updates nowNo and the
    /// footer position, then updates the fade mask and clears the step.
    /// </summary>
    void Update()
    {
        // Reset every frame so OnClickBack fires at most once per frame.
        bBackInFrame = false;
        if (!bReady)
        {
            return;
        }
        // With touch checking off, a drag step alone does not cause a re-layout; AutoMove below
        // still can.
        if (swipeFooterArea != null && swipeFooterArea.GetCheckTouch() == false)
        {
            bChangeAng = false;
        }
        // Forces one layout pass on the first frame so plates get positions before any input.
        if( b1stChangeAng )
        {
            bChangeAng = true;
            b1stChangeAng = false;
        }

        switch (mode)
        {
            case Mode.Normal:
                // Queued press moves only advance when no snap is running.
                UpdateForcePlate();
                break;
            case Mode.AutoMove:
                float ang = 0f;
                // Linear ease: autoRate reaches 1 after about 1/6 s, at which point the plate is
                // put exactly on its target and Normal mode resumes.
                autoRate += autoSpeedRate * Time.deltaTime;
                if (autoRate >= 1f)
                {
                    ang = autoTagetAng;
                    mode = Mode.Normal;
                }
                else
                {
                    ang = (autoDistance * autoRate) + autoOrgAng;
                }
                // The step is the difference to the snapped plate's current angle and is applied
                // to every plate, so the arc moves as one.
                addAng = ang - plateTbl[autoNo].ang;
                bChangeAng = true;
                break;
        }

        // Order matters: clamp the step, move plates (which updates absAng), sort and fade from
        // absAng, then pick the current plate from the new angles.
        if (bChangeAng)
        {
            if (options.loop == false)
            {
                LimitCheck();   //左右の限界座標を超えてないかチェック
            }
            MovePlates();
            UpdateWidgets();
            CalcCurrentPlate();
            SetVisible();
        }
        // Runs every frame, since the fade blends continue after movement stops.
        ProcFadeMask();
        addAng = 0f;
        bChangeAng = false;
    }


    // =============================== Fade ===================================
    private void InitFadeMask()
    {
        if( options.useFade == false )
        {
            return;
        }
        // Starts in Return mode from full opacity, so the mask eases from opaque to the value for
        // the start plate.
        fadeMode = FadeMode.Return;
        fadeMaskWidget.alpha = 1f;
        fadeOrgRate = 1f;
        fadeMargeRate = 1f;
        fadeMaskWidget.transform.localPosition = options.fadeMaskPosition;
    }

    /// <summary>
    /// Called on each page change: the Return blend restarts from 1, so the mask alpha jumps to 1
    /// and then eases to the new plate's value.
    /// </summary>
    private void StartBackToReturnFadeMask()
    {
        if( options.useFade == false )
        {
            return;
        }
        fadeMode = FadeMode.Return;
        fadeOrgRate = fadeMaskWidget.alpha;
        fadeOrgRate = 1f;
        fadeMargeRate = 1f;
    }
    /// <summary>
    /// Sets the mask alpha from the current plate's distance from center relative to thresholdAng:
    /// 0 when centered, 1 at the threshold, above 1 beyond it. Return mode blends from fadeOrgRate
    /// to that target over about 1/3 s and then hands over to Normal. Normal mode restarts a short
    /// blend from the present alpha whenever plates moved this frame, smoothing the mask during a
    /// drag. The mask object is switched off while its alpha is 0.
    /// </summary>
    private void ProcFadeMask()
    {
        if (options.useFade == false)
        {
            return;
        }

        if (plateTbl == null)
        {
            DebugUtils.LogError("Illegal plateTbl is null");
            return;
        }
        if (nowNo >= plateTbl.Count)
        {
            DebugUtils.LogError("Illegal nowNow:ProcFadeMask:nowNo=" + nowNo + " plateTbl.Count=" + plateTbl.Count);
            nowNo = plateTbl.Count - 1;
        }
        if (nowNo < 0)
        {
            DebugUtils.LogError("Illegal nowNow:ProcFadeMask:nowNo=" + nowNo + " plateTbl.Count=" + plateTbl.Count);
            nowNo = 0;
        }
        // For example absAng 4 with thresholdAng 8.125 gives about 0.49.
        fadeRate = plateTbl[nowNo].absAng / thresholdAng;
        switch (fadeMode)
        {
            case FadeMode.Normal:
                if (bChangeAng)
                {
                    normalOrgFadeAlpha = fadeMaskWidget.alpha;
                    normalOrgFadeRate = 1f;
                }
                else
                {

                }
                normalOrgFadeRate -= normalMargeSpeed * Time.deltaTime;
                if (normalOrgFadeRate <= 0f)
                {
                    normalOrgFadeRate = 0f;
                }
                // With weight w = normalOrgFadeRate, alpha = old*w + target*(1-w); w starts at 1
                // after a move and falls by 3 per second.
                fadeRate = (normalOrgFadeAlpha * normalOrgFadeRate) + (fadeRate * (1f - normalOrgFadeRate));
                break;
            case FadeMode.Return:
                normalOrgFadeRate = 0f;
                if (fadeMargeRate <= 0f)
                {
                    fadeMargeRate = 0f;
                    fadeMode = FadeMode.Normal;
                    normalOrgFadeAlpha = fadeRate;
                }
                else
                {

                    fadeRate = (fadeOrgRate * fadeMargeRate) + (fadeRate * (1f - fadeMargeRate));
                }
                fadeMargeRate -= fadeReturnSpeed * Time.deltaTime;
                break;
        }
        fadeMaskWidget.alpha = fadeRate;
        if (fadeMaskWidget.alpha > 0f)
        {
            if (fadeMaskWidget.gameObject.activeSelf == false)
            {
                fadeMaskWidget.gameObject.SetActive(true);
            }
        }
        else
        {
            if (fadeMaskWidget.gameObject.activeSelf != false)
            {
                fadeMaskWidget.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Keeps the end plates from being dragged more than limitAng past center when not looping. If
    /// the current plate is the last one and this frame's step would take it below -limitAng, the
    /// step is replaced: by the amount that returns it to -limitAng if it is already beyond,
    /// otherwise by 0. The first plate is handled the same way on the positive side. With limitAng
    /// 21.25, a last plate at -20 and step -3 gets step 0; one at -22 gets 0.75.
    /// </summary>
    private void LimitCheck()
    {
        if (nowNo == pageMax - 1)
        {
            float ang = plateTbl[nowNo].ang + addAng;
            if (ang < -limitAng)
            {
                float diff = plateTbl[nowNo].ang - - limitAng;
                if (diff < 0)
                {
                    addAng = -diff;
                    bChangeAng = true;
                }
                else
                {
                    addAng = 0;
                    bChangeAng = false;
                }
            }
        }
        else if (nowNo == 0)
        {
            float ang = plateTbl[nowNo].ang + addAng;
            if (ang > limitAng)
            {
                float diff = plateTbl[nowNo].ang - limitAng;
                if (diff > 0)
                {
                    addAng = -diff;
                    bChangeAng = true;
                }
                else
                {
                    addAng = 0;
                    bChangeAng = false;
                }
            }
        }
    }

    /// <summary>
    /// Adds addAng to every plate and places it on the ellipse: angle 0 maps to -90 degrees,
    /// straight below centerObj, and positive angles move right. Outside the zeroThreshold dead
    /// zone, scale falls linearly from normalScale to smallScale over oneAngle, and dissolving
    /// plates fade their front layers to 0 at oneAngle. With the defaults, ang 12.5 gives x about
    /// 86.6 and y about -488.1 from center, scale 0.85 and front alpha 0.5.
    /// </summary>
    private void MovePlates()
    {
        for (int i = 0; i < plateTbl.Count; i++)
        {
            // Recorded before the step, so preAbsAng holds the absolute angle from before this
            // move.
            plateTbl[i].preAbsAng = Mathf.Abs(plateTbl[i].ang);
            plateTbl[i].ang += addAng;
            float angEx = plateTbl[i].ang + centerAngle;
            float rad = angEx * Mathf.Deg2Rad;
            float px = (Mathf.Cos(rad)) * radius * options.circleScale.x;
            float py = (Mathf.Sin(rad)) * radius * options.circleScale.y;
            plateTbl[i].obj.transform.localPosition = new Vector3(px + centerObj.transform.localPosition.x, py + centerObj.transform.localPosition.y, 0);
            float scale = normalScale;
            plateTbl[i].absAng = Mathf.Abs(plateTbl[i].ang);
            if (plateTbl[i].absAng > zeroThreshold)
            {
                scale = normalScale - (plateTbl[i].absAng * (normalScale - smallScale) / oneAngle);
            }
            // The clamp only caps scale at normalScale; beyond oneAngle it still shrinks below
            // smallScale (absAng 35 gives 0.58).
            scale = Mathf.Clamp(scale, 0f, normalScale);
            plateTbl[i].obj.transform.localScale = new Vector3(scale, scale, 1f);

            if (plateTbl[i].bDissolve)
            {
                float dissolveRate = 1f;
                if (plateTbl[i].absAng >= oneAngle)
                {
                    dissolveRate = 0f;
                }
                else if (plateTbl[i].absAng > zeroThreshold)
                {
                    dissolveRate = 1f - (plateTbl[i].absAng / oneAngle);
                    dissolveRate = Mathf.Clamp(dissolveRate, 0f, 1f);
                }
                plateTbl[i].frontPlate.alpha = dissolveRate;
                if (plateTbl[i].frontLight != null)
                {
                    plateTbl[i].frontLight.alpha = dissolveRate;
                }
            }
        }
    }

    /// <summary>
    /// Puts the footer at swipeFooterPosition; Create leaves it 1000 units up until this first
    /// runs.
    /// </summary>
    private void SetVisible()
    {
        transform.localPosition = options.swipeFooterPosition;
    }


    /// <summary>
    /// Moves nowNo by at most one per call when the current plate is at least thresholdAng off
    /// center: to the lower index when it moved right (reported as Left) and to the higher one when
    /// it moved left (reported as Right). Out-of-range results wrap when looping and clamp
    /// otherwise, and any change goes to UpdatePageObject. It does nothing while thresholdAng is 0.
    /// </summary>
    private void CalcCurrentPlate()
    {
        if (thresholdAng <= 0f)
        {
            return;
        }
        int nowNo_org = nowNo;
        NGUIDetectSwipe.Direction dir = NGUIDetectSwipe.Direction.None;
        if (plateTbl[nowNo].ang >= thresholdAng)
        {
            dir = NGUIDetectSwipe.Direction.Left;
            nowNo--;
            if (nowNo < 0)
            {
                if (options.loop)
                {
                    nowNo = realNum - 1;
                }
                else
                {
                    nowNo = 0;
                }
            }
        }
        else if (plateTbl[nowNo].ang <= -thresholdAng)
        {
            dir = NGUIDetectSwipe.Direction.Right;
            nowNo++;
            if (nowNo >= plateTbl.Count)
            {
                if (options.loop)
                {
                    nowNo = 0;
                }
                else
                {
                    nowNo = realNum - 1;
                }
            }
        }
        if (nowNo_org != nowNo)
        {
            UpdatePageObject(nowNo, nowNo_org, dir);
        }
    }

    /// <summary>
    /// Applies a change of current plate: restarts the fade, swaps the active page objects, updates
    /// arrows and pager, notifies callbackChange, and in loop mode recycles the plate at the
    /// trailing edge. now and pre are plate indexes; pages come from ModPageMax, so pre -1 stays -1
    /// and fails the bounds check.
    /// </summary>
    private void UpdatePageObject(int now, int pre, NGUIDetectSwipe.Direction dir)
    {
        StartBackToReturnFadeMask();
        GameObject offObj = null;
        GameObject onObj = null;
        int now2 = ModPageMax(now);
        int pre2 = ModPageMax(pre);
        if (options.usePageOnOff)
        {
            if (pre2 >= 0 && pre2 < options.pageTable.Length && options.pageTable[pre2] != null)
            {
                offObj = options.pageTable[pre2];
                options.pageTable[pre2].SetActive(false);
            }
            if (now2 >= 0 && now2 < options.pageTable.Length && options.pageTable[now2] != null)
            {
                onObj = options.pageTable[now2];
                options.pageTable[now2].SetActive(true);
            }
        }
        if (options.useSideArrow)
        {
            if (options.loop == false)
            {
                // Without looping, plate and page indexes are the same, so now is compared with
                // pageMax directly.
                if (now <= 0)
                {
                    arrowLeftObj.SetActive(false);
                }
                else
                {
                    arrowLeftObj.SetActive(true);
                }
                if (now >= this.pageMax - 1)
                {
                    arrowRightObj.SetActive(false);
                }
                else
                {
                    arrowRightObj.SetActive(true);
                }
            }
        }
        if (pagerControl != null)
        {
            pagerControl.SetPage(now2);
        }
        if (options.callbackChange != null)
        {
            SwipeFooter.current = this;

            // The sound is tied to callbackChange being set; the first change, made by Init, is
            // silent.
            if (isFirstChange == false)
            {
                isFirstChange = true;
            }
            else
            {
                SingletonMono<SoundProxy>.instance.PlaySoundEffect(SoundLabel.SEEvent.Swipe);
            }
            // The callback gets page indexes and the page objects switched on and off, which are
            // null when usePageOnOff is off.
            options.callbackChange(now2, pre2, onObj, offObj);
        }
        if (pre != -1)
        {
            // -1 は初回起動のみ
            if( options.loop )
            {
                // Moving to a higher index (dir Right) puts the left-edge plate one spacing beyond
                // the right edge and shifts both edge indexes up with wraparound; Left does the
                // reverse. With 9 plates, edges 0 and 8 become 1 and 0 after one Right step. The
                // moved plate's transform follows on the next MovePlates pass.
                if (dir == NGUIDetectSwipe.Direction.Right)
                {
                    float newAng = plateTbl[rightEdgeIndex].ang + ofsAngle;
                    plateTbl[leftEdgeIndex].ang = newAng;
                    leftEdgeIndex++;
                    if (leftEdgeIndex >= realNum)
                    {
                        leftEdgeIndex = 0;
                    }
                    rightEdgeIndex++;
                    if (rightEdgeIndex >= realNum)
                    {
                        rightEdgeIndex = 0;
                    }
                }
                else if (dir == NGUIDetectSwipe.Direction.Left)
                {
                    float newAng = plateTbl[leftEdgeIndex].ang - ofsAngle;
                    plateTbl[rightEdgeIndex].ang = newAng;
                    leftEdgeIndex--;
                    if (leftEdgeIndex < 0)
                    {
                        leftEdgeIndex = realNum - 1;
                    }
                    rightEdgeIndex--;
                    if (rightEdgeIndex < 0)
                    {
                        rightEdgeIndex = realNum - 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sorts plates by absAng, nearest first, and gives each plate's widgets their saved depth plus
    /// an offset that falls by DEPTH_STEP per rank, so nearer plates draw on top. Alpha is 1 within
    /// oneAngle, falls linearly to 0 between oneAngle and endAngle, and is 0 beyond; absAng 30
    /// gives 0.5. It is set on the plate's root widget when there is one, otherwise on each widget.
    /// </summary>
    private void UpdateWidgets()
    {
        plateSortTbl.Sort
        (
            (mca1, mca2) =>
            {
                float r1 = mca1.absAng;
                float r2 = mca2.absAng;
                if (r1 == r2)
                {
                    return 0;
                }
                float r3 = r1 - r2;
                if (r3 < 0)	// r1 < r2 であれば
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        );
        int depth = DEPTH_TOP;
        int step = DEPTH_STEP;
        for (int i = 0; i < plateSortTbl.Count; i++)
        {
            float alpha = 1f;
            if (plateSortTbl[i].absAng >= endAngle)
            {
                alpha = 0f;
            }
            else if (plateSortTbl[i].absAng >= oneAngle)
            {
                float absAng = plateSortTbl[i].absAng - oneAngle;
                float endAng = endAngle - oneAngle;
                if (absAng >= endAng)
                {
                    absAng = endAng;
                }
                alpha = 1f - (absAng / endAng);
                if (alpha >= 1f)
                {
                    alpha = 1f;
                }
                if (alpha <= 0f)
                {
                    alpha = 0f;
                }
            }
            int max = plateSortTbl[i].keepDepthTbl.Count;
            for (int d = 0; d < max; d++)
            {
                plateSortTbl[i].keepDepthTbl[d].widget.depth = plateSortTbl[i].keepDepthTbl[d].depth + depth;
                if (plateSortTbl[i].topWidget != null)
                {
                    plateSortTbl[i].topWidget.alpha = alpha;
                }
                else
                {
                    plateSortTbl[i].keepDepthTbl[d].widget.alpha = alpha;
                }
            }
            depth -= step;
        }
    }

    /// <summary>
    /// Turns touch input on or off and returns the previous state. Enabling is refused for a
    /// single-panel footer, and without a swipe area nothing changes and false is returned.
    /// </summary>
    public bool SetEnabled(bool sw)
    {
        if (swipeFooterArea != null)
        {
            bool bOld = swipeFooterArea.GetCheckTouch();
            if (sw && bOnePanel == true)
            {
                sw = false;
            }
            swipeFooterArea.SetCheckTouch(sw);
            return bOld;
        }
        return false;
    }
    public bool GetEnabled()
    {
        if (swipeFooterArea != null)
        {
            return swipeFooterArea.GetCheckTouch();
        }
        return false;
    }
    /// <summary>
    /// Forwards to options.backButtonPressed at most once per frame, using bBackInFrame, which
    /// Update clears.
    /// </summary>
    public void OnClickBack(object param)
    {
        if (!this.bBackInFrame)
        {
            if (options.backButtonPressed != null)
            {
                current = this; 
                options.backButtonPressed(param);
            }
            this.bBackInFrame = true;
        }
    }

    /// <summary>
    /// Forwards to options.nextButtonPressed with no per-frame limit.
    /// </summary>
    public void OnClickNext(object param)
    {
        if (options.nextButtonPressed != null)
        {
            current = this;
            options.nextButtonPressed(param);
        }
    }

    /// <summary>
    /// Expects a child named Label that carries a UILabel.
    /// </summary>
    private void SetButtonText(GameObject button, string text)
    {
        button.transform.FindChild("Label").GetComponent<UILabel>().text = text;
    }

    /// <summary>
    /// Only changes the next button when a next callback was given, the same condition under which
    /// Init wired it.
    /// </summary>
    public void SetDispNextButton(bool sw)
    {
        if (options.nextButtonPressed != null)
        {
            widgetCommonFooter.NextButton.SetActive(sw);
        }
    }
    /// <summary>
    /// Reruns callbackSetupPlate on every plate's PlateTop with its page index, so in loop mode
    /// each page is set up three times. Unlike MakePlateObject it does not set current, and it
    /// calls callbackSetupPlate without a null check, so that callback must be set.
    /// </summary>
    public void CallSetupAllPlate()
    {
        int max;
        if (plateTbl != null)
        {
            max = plateTbl.Count;
            for (int i = 0; i < max; i++)
            {
                int index2 = ModPageMax(i);
                options.callbackSetupPlate(index2, plateTbl[i].plateTop.gameObject);
            }
        }
    }
    /// <summary>
    /// Plays the head of the press queue one swipe per call. It is only called in Normal mode, so
    /// each SwipeProc step finishes its snap before the next one starts. When nowNo reaches distNo
    /// the callback runs and the entry is removed; the method returns false when the queue is
    /// empty.
    /// </summary>
    private bool UpdateForcePlate()
    {
        if (forcePlateList == null)
        {
            return false;
        }
        if (forcePlateList.Count <= 0)
        {
            return false;
        }
        nowPlayForcePlate = forcePlateList[0];
        if (nowNo == nowPlayForcePlate.distNo)
        {
            if (nowPlayForcePlate.callback != null)
            {
                nowPlayForcePlate.callback(nowPlayForcePlate.param);
            }
            forcePlateList.RemoveAt(0);
            nowPlayForcePlate = null;
        }
        else
        {
            // The direction is chosen once. Right lowers nowNo and Left raises it, so the move
            // normally heads straight for the target; a gap of at least pageMax, possible only in
            // loop mode, makes it go the other way and wrap. With 3 pages (9 plates), nowNo 7 and
            // target 1 give a gap of 6, so Left: 8, 0, 1.
            if (nowPlayForcePlate.dir == NGUIDetectSwipe.Direction.None)
            {
                int nearDist = nowNo - nowPlayForcePlate.distNo;
                if (nearDist < 0)
                {
                    nearDist = nearDist * -1;
                }
                if (nowNo > nowPlayForcePlate.distNo)
                {
                    if (pageMax <= nearDist)
                    {
                        nowPlayForcePlate.dir = NGUIDetectSwipe.Direction.Left;
                    }
                    else
                    {
                        nowPlayForcePlate.dir = NGUIDetectSwipe.Direction.Right;
                    }
                }
                else if (nowNo < nowPlayForcePlate.distNo)
                {
                    if (pageMax <= nearDist)
                    {
                        nowPlayForcePlate.dir = NGUIDetectSwipe.Direction.Right;
                    }
                    else
                    {
                        nowPlayForcePlate.dir = NGUIDetectSwipe.Direction.Left;
                    }
                }
            }
            else
            {

            }
            SwipeProc(nowPlayForcePlate.dir);
        }

        return true;
    }
    /// <summary>
    /// Queues a move to plate distNo, a plateTbl index, and ignores out-of-range targets. Any
    /// pending entry after the running one is dropped first, so the latest press replaces it. A
    /// press on the current plate is then ignored, but it has still cancelled such a pending entry.
    /// </summary>
    public void RegistForceSwipe(int distNo, CallbackForcePlate callback, object param)
    {
        if (distNo < 0)
        {
            return;
        }
        if (distNo >= plateTbl.Count)
        {
            return;
        }
        if (forcePlateList == null)
        {
            return;
        }
        if (forcePlateList.Count > 1)
        {
            forcePlateList.RemoveAt(1);
        }
        if (distNo == nowNo)
        {
            return;
        }
        ForcePlate forcePlate = new ForcePlate();
        forcePlate.distNo = distNo;
        forcePlate.callback = callback;
        forcePlate.param = param;
        forcePlate.dir = NGUIDetectSwipe.Direction.None;
        forcePlateList.Add(forcePlate);
    }
    /// <summary>
    /// Callback signatures; CallbackChange and CallbackSetupPlate receive page indexes, not plate
    /// indexes.
    /// </summary>
    public delegate void ButtonPressed(object param);
    public delegate void CallbackChange(int now, int prev, GameObject nowObj, GameObject prevObj);
    public delegate void CallbackSetupPlate(int no, GameObject obj);
    public delegate void CallbackForcePlate(object param);

    /// <summary>
    /// Maps a plate index to its page index (7 becomes 1 with three pages). C# keeps the dividend's
    /// sign, so -1 stays -1, and with no pages the argument is returned unchanged.
    /// </summary>
    private int ModPageMax(int arg)
    {
        if (pageMax <= 0)
        {
            return arg;
        }
        return arg % pageMax;
    }
}
