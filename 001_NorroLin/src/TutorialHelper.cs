/*
 * Drives the guidance of a step-based tutorial. Each Progress method reads the current step from
 * the TutorialProxy singleton and makes the current scene's overlay show navi text, a highlight, a
 * box or nothing, or hands the step to a scene callback or jumps scenes; it then usually advances
 * the proxy to the next step. Four flows share the class: the main tutorial and the match league,
 * challenge and match substitution sub-tutorials, whose Progress methods assert that the main one
 * is finished. A press on a navi page calls back into the matching Progress method, so each flow
 * moves one press at a time. The navi page counter, a flag marking a step that is already
 * advanced, and the highlight area, border area and scene callback from the last call that passed
 * them are all shared state.
 */
using UnityEngine;
using Torravan;


/// <summary>
/// This class determines the sequence of the tutorial. Each time the user progresses it gets the
/// current scene and displays the necessary pieces such as:
/// 
/// - Navi widget
/// - Collision mask
/// - Block input
/// - Shadow work
/// - Highlight work
/// 
/// </summary>
public class TutorialHelper : SingletonMono<TutorialHelper> {

    // Typedefs
    public delegate void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep);

    // Members
    private TutorialDelegate tutorialDelegate;
    /// <summary>
    /// Highlight area captured at TEAM_DECK_START, kept so ResetDragDropTutorial can replay the
    /// explain step after later steps have overwritten highlightArea.
    /// </summary>
    private UIWidget dragStartHighlightArea;

    /// <summary>
    /// Scene callback captured at TEAM_DECK_START for the same replay, since tutorialDelegate is
    /// replaced whenever a later call passes a non-null one.
    /// </summary>
    private TutorialDelegate dragStartTutorialDelegate;

    /// <summary>
    /// The gacha player's list item, set at most once by SetTutorialDragPlayerItem and never
    /// cleared in this class, so later matching items are ignored.
    /// </summary>
    private PlayerItemFlat tutorialDragPlayerItem;
    /// <summary>
    /// Drop target whose position sub group matches the gacha player's; like the drag item it is
    /// stored once and then kept.
    /// </summary>
    private BasePlayerItem tutorialDropPlayerItem;

    /// <summary>
    /// Overlay on the current scene's UI, replaced through GetOrCreate at the start of each
    /// Progress call and null before the first one, so HideAll, ShowBox, HideBox and
    /// FinishMatchSubTutorial need such a call first.
    /// </summary>
    private WidgetTutorialOverlay widgetTutorialOverlay;

    /// <summary>
    /// The highlight and border targets persist: a Progress call that passes null keeps the
    /// previous widget, so a step without its own area reuses the last one passed.
    /// </summary>
    private UIWidget highlightArea;
    private UIWidget borderArea;

    // Highlight setup
    private bool isHighlightFinger;
    /// <summary>
    /// One-shot highlight settings that a step sets just before ShowOverlay, which reads them and
    /// resets scale to 1 and finger to false, also when ShowOverlay runs later through Invoke.
    /// </summary>
    private float highlightScaleX = 1f;
    private float highlightScaleY = 1f;

    // Navi setup
    private int currentNaviPriority = 1;
    // Set when a navi step without text has already advanced the proxy itself
    private bool isStepAdvancedByNavi;

    public PlayerItemFlat TutorialDragPlayerItem {
        get { return tutorialDragPlayerItem; }
    }

    public BasePlayerItem TutorialDropPlayerItem {
        get { return tutorialDropPlayerItem; }
    }

    /// <summary>
    /// Adds the helper as a component on the given object and runs Init before returning it.
    /// </summary>
    public static TutorialHelper Create(GameObject go)
    {
        TutorialHelper instance = go.AddComponent<TutorialHelper>();
        instance.Init();
        return instance;
    }

    public void Init() {
    }

    /// <summary>
    /// Entry point for scenes; it does nothing once the main tutorial is finished and otherwise
    /// forwards all three arguments unchanged.
    /// </summary>
    public void ProgressTutorialIfTutorialMode(UIWidget highlightArea = null, TutorialDelegate tutorialContinued = null, UIWidget borderArea = null) {
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished) {
            ProgressTutorial(highlightArea, tutorialContinued, borderArea);
        }
    }

    /// <summary>
    /// Shows the step that is current on entry, then moves the proxy one step on unless a navi page
    /// is still waiting for a press, a nested call already advanced, or TEAM_DECK_EXPLAIN returns
    /// early.
    /// </summary>
    public void ProgressTutorial(UIWidget highlightArea = null, TutorialDelegate tutorialDelegate = null, UIWidget borderArea = null)
    {
        // Get the current scene
        widgetTutorialOverlay = WidgetTutorialOverlay.GetOrCreate(SingletonMono<SceneManager>.instance.GetNowSceneUI());

        // Define highlights if we have them
        if (highlightArea != null) {
            this.highlightArea = highlightArea;
        }

        if (borderArea != null) {
            this.borderArea = borderArea;
        }

        if (tutorialDelegate != null) {
            // The callback is kept for DelegateStepToScene, so steps that delegate need a callback
            // from this or an earlier call, since invoking a null delegate throws
            // NullReferenceException.
            this.tutorialDelegate = tutorialDelegate;
        }

        DebugUtils.LogInfo("Current tutorial step: " + SingletonMono<TutorialProxy>.instance.CurrentStep);

        // Most cases either call ShowNavi, which shows text and waits for a press, or ShowOverlay,
        // which highlights the cached area; cases with no body leave the display unchanged and
        // only reach the advance check at the bottom.
        switch (SingletonMono<TutorialProxy>.instance.CurrentStep) {
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_AGREEMENT:
                // Do nothing, we don't do anything for the initial agreement screen
                break;

            case TutorialProxy.TUTORIAL_STEP.START_HOME_1:
                // Shadow, navi
                ShowNavi();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.START_HOME_2:
                HideAll();

                // Delegate to control navi, finish tutorial
                SingletonMono<Menu.MenuCollisionMask>.instance.On();
                // The page is chosen before JumpScene so the Home scene opens on the Team page for
                // the steps that follow.
                SceneHome.nowPage = RendaLor.Page.Team;
                SingletonMono<SceneHome>.instance.JumpScene(SceneManager.SceneName.Home);
                break;


            case TutorialProxy.TUTORIAL_STEP.HOME_MANAGER_1:
                // Highlight, mask, shadow, navi
                highlightScaleX = 0.9f;
                // The scale is set just before ShowOverlay, which consumes it and resets it to 1,
                // so here only this highlight is drawn at 0.9 on the X axis.
                ShowOverlay();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_LIST_1:
                // Shadow, navi
                ShowNavi();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_LIST_2:
                // Highlight, shadow, navi
                ShowOverlay();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_1:
                // It takes a while for delegates to show up
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_2:
                // Delegate, mask, shadow, finger
                DelegateStepToScene();
                break;

            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_3:
                // Receieved gacha id
                SingletonMono<Menu.MenuCollisionMask>.instance.On();
                SceneHome.nowPage = RendaLor.Page.Shop;
                SingletonMono<SceneKadaiHeadCoachCompare>.instance.JumpScene(SceneManager.SceneName.Home);
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HOME_SHOP_1:
                // Navi, shadow
                ShowNavi();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HOME_SHOP_2:
                // Mask, highlight, shadow, finger
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.SHOP_GACHA_1:
                // Shadow, navi, mask, highlight
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.SHOP_GACHA_2:
                // Delegate gacha scene
                HideAll();
                break;

            case TutorialProxy.TUTORIAL_STEP.GACHA_RESULT_1:
                // Navi, shadow
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.GACHA_RESULT_2:
                // Delegate to control navi & shadow, disable to scene, pass gacha result
                SceneHome.nowPage = RendaLor.Page.Team;
                DelegateStepToScene();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.HOME_TEAM_1:
                // Shadow, mask, highlight
                ShowOverlay();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_START:
                // Shadow, navi
                dragStartHighlightArea = highlightArea;
                dragStartTutorialDelegate = tutorialDelegate;
                ShowNavi();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_2:
                // Shadow, highlight, mask, navi
                ShowOverlay();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_EXPLAIN:
                // Shadow, navi, box
                if (currentNaviPriority != 1) {
                    return; // No need to show explain navi
                }

                HideBox();
                ShowNavi();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_4:
                // Shadow, finger, delegate
                DelegateStepToScene();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_5:
                // Shadow, finger
                isHighlightFinger = true;
                Invoke("ShowOverlay", 0.1f);
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_6:
                // Proceed after user drag and drops someone
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_7:
                // Shadow, delegate
                DelegateStepToScene();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_8:
                // Shadow, highlight, navi
                ShowOverlay();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_9:
                // Proceed after user drag and drops teammember
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONFIRM:
                // Shadow, navi, box
                ShowNavi();
                // The box goes around the cached borderArea, drawn after the navi has been shown.
                ShowBox();
                break;
            
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONTINUE:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_11:
                // No shadows, delegate match
                SceneHome.nowPage = RendaLor.Page.Match;
                DelegateStepToScene();
                break;

            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_12:
                break;

            case TutorialProxy.TUTORIAL_STEP.HOME_MATCH_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.HOME_MATCH_2:
                // Highlight, shadow, navi
                highlightScaleX = 0.9f;
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_TOP_1:
                // Navi, shadow
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_TOP_2:
                // Highlight, shadow, navi
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_2:
                // Shadow, finger, highlight, navi
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_3:
                // Match simulation delegate, no shadows
                break;

            case TutorialProxy.TUTORIAL_STEP.MATCH_RESULT_1:
                // Shadow, highlight, finger, navi, mask, delegate to finish tutorial
                SingletonMono<MatchProxy>.instance.PrevGetQuestStatusOutDto = null;
                SceneHome.nowPage = RendaLor.Page.Team;
                SingletonMono<MatchProxy>.instance.EndMatchOutDto = null;
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_2:
                // Shadow, highlight
                highlightScaleX = 0.9f;
                ShowOverlay();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_START_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_START_2:
                // Shadow, highlight, finger, mask
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_1:
                // Shadow, highlight, finger, mask
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_READY_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_READY_2:
                // Shadow, highlight, finger, mask
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_START:
                // Shadow, navi, border work
                ShowNavi();
                ShowBox();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_2:
                // Shadow, highlight, finger, mask
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_MID:
                // Shadow, navi, remove border work
                HideBox();
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_3:
                // Shadow, highlight, finger, mask
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_LAST:
                // Shadow, navi, border work
                ShowNavi();
                ShowBox();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_5:
                // No shadows, hourglass delegate
                HideBox();
                Invoke("ShowOverlay", 0.1f);
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_RESULT_1:
                // Shadows, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_RESULT_2:
                // Finish challenge training, show scene tutorial input name
                HideAll();
                SingletonMono<Menu.MenuCollisionMask>.instance.On();

                SingletonMono<SceneChallengeTrainingResult>.instance.JumpScene(SceneManager.SceneName.TutorialInputName);
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_2:
                // Delegate to handle input, tutorial input names does its own thing
                HideAll();
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_3:
                // Finish tutorial, delegate to finish in the home scene
                SceneHome.nowPage = RendaLor.Page.Home;
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1:
                // Shadow, navi
                ShowNavi();
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_2:
                // No shadow, disable tutorial scene, delegate to home scene
                HideAll();
                // DelegateStepToScene hides the overlay again and then passes
                // TUTORIAL_FINISH_HOME_2 to the scene callback.
                DelegateStepToScene();
                break;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_3:
                // Tutorial should be processed, tutorial should be finished by return to the tutorial
                SingletonMono<SceneTutorialInputName>.instance.JumpScene(SceneManager.SceneName.Home);
                break;

            case TutorialProxy.TUTORIAL_STEP.FINISH:
                // FINISH and unknown steps only assert, so the bottom check can still run for
                // them.
                DebugUtils.Assert(false, "Unsupported step in tutorial helper");
                break;

            default:
                // Other cases require delegate methods which we don't need
                DebugUtils.Assert(false, "Unsupported step in tutorial helper"); 
                break;
        }

        // When a navi step without text has already advanced the proxy and run a nested
        // ProgressTutorial for the next step, the flag keeps this outer call from advancing a
        // second time; otherwise the proxy moves only when no navi page is waiting, that is, when
        // the counter is back at 1.
        if (isStepAdvancedByNavi)
        {
            isStepAdvancedByNavi = false;
        }
        else if (IsOkToProgressTutorial())
        {
            SingletonMono<TutorialProxy>.instance.ProgressTutorial();
        }
    }

    /// <summary>
    /// Runs the league sub-tutorial one step per call; since it advances after every displayed
    /// step, each press on its navi shows the next step.
    /// </summary>
    public void ProgressMatchLeagueTutorial()
    {
        DebugUtils.Assert(SingletonMono<TutorialProxy>.instance.IsTutorialFinished, "Tutorial must be finished to do match league tutorial");
        
        // No need to continue
        if (SingletonMono<TutorialProxy>.instance.IsMatchLeagueTutorialFinished) {
            // The overlay may still be null if no Progress call has created one, so it is touched
            // only when present.
            if (widgetTutorialOverlay != null) {
                HideAll();
                // ESSENTIAL: Don't destroy, otherwise sub tutorial won't work in match battle
            }
            return;
        }

        DebugUtils.Log("Current league tutorial step: " + SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep);

        // Get the current scene widget
        widgetTutorialOverlay = WidgetTutorialOverlay.GetOrCreate(SingletonMono<SceneManager>.instance.GetNowSceneUI());

        switch (SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep)
        {
            case TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.GRADE_UP_1:
                // Shadow, navi
                ShowNaviMatchLeague();
                break;

            case TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.GRADE_UP_2:
                // Set flag so we can progress in the match top scene
                RendaLor.MatchLeague.endNavi = true;
                break;

            case TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.GRADE_UP_3:
                HideAll();
                SingletonMono<SceneMatchTop>.instance.JumpScene(SceneManager.SceneName.HeadCoachList);
                break;
            
            case TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.HEAD_COACH_LIST_2_1:
                // Shadow, navi
                ShowNaviMatchLeague();
                break;

            case TutorialProxy.TUTORIAL_STEP_MATCH_LEAGUE.FINISH:
                // Delegate will be done by the sub-tutorial
                break;

        }

        // Unlike the main and challenge flows, this advances whether or not navi is showing,
        // unless a step without navi text already advanced. The league navi always uses
        // priority 1 and never raises currentNaviPriority.
        if (isStepAdvancedByNavi)
        {
            isStepAdvancedByNavi = false;
        }
        else
        {
            SingletonMono<TutorialProxy>.instance.ProgressMatchLeagueTutorial();
        }
    }

    /// <summary>
    /// Challenge sub-tutorial that shows its navi pages one per press, sharing the page counter
    /// with the main flow.
    /// </summary>
    public void ProgressChallengeTutorial()
    {
        DebugUtils.Assert(SingletonMono<TutorialProxy>.instance.IsTutorialFinished, "Tutorial must be finished to do challenge tutorial");

        // No need to continue
        if (SingletonMono<TutorialProxy>.instance.IsChallengeTutorialFinished) {
            // When it's finished set priority back to 1 for other tutorials to work
            currentNaviPriority = 1;

            if (widgetTutorialOverlay != null) {
                HideAll();
            }
            return;
        }

        DebugUtils.LogInfo("Current challenge tutorial step: " + SingletonMono<TutorialProxy>.instance.CurrentChallengeStep);

        // Get the current scene widget
        widgetTutorialOverlay = WidgetTutorialOverlay.GetOrCreate(SingletonMono<SceneManager>.instance.GetNowSceneUI());

        switch (SingletonMono<TutorialProxy>.instance.CurrentChallengeStep)
        {
            case TutorialProxy.TUTORIAL_STEP_CHALLENGE.NAVI:
                // Shadow, navi
                ShowNaviChallenge();
                break;

            case TutorialProxy.TUTORIAL_STEP_CHALLENGE.FINISH:
                // Delegate will be done by the other 
                break;

        }

        // Nothing on this method's path lowers currentNaviPriority except the finished branch
        // above, so once a challenge page has been shown this check stays false and advancing is
        // left to ShowNaviChallenge.
        if (IsOkToProgressTutorial())
        {
            SingletonMono<TutorialProxy>.instance.ProgressChallengeTutorial();

        }
    }

    /// <summary>
    /// Substitution sub-tutorial: every call shows the current step and then advances the proxy
    /// without any counter or flag check, so each press moves exactly one step.
    /// </summary>
    public void ProgressMatchSubTutorial(UIWidget borderArea = null)
    {
        DebugUtils.Assert(SingletonMono<TutorialProxy>.instance.IsTutorialFinished, "Tutorial must be finished to do match sub tutorial");

        // No need to continue
        if (SingletonMono<TutorialProxy>.instance.IsMatchSubstitutionTutorialFinished) {
            if (widgetTutorialOverlay != null) {
                HideAll();
                // Unlike the league flow, the overlay is destroyed once this sub-tutorial is done.
                widgetTutorialOverlay.Destroy();
            }
            return;
        }

        // Get the current scene widget
        widgetTutorialOverlay = WidgetTutorialOverlay.GetOrCreate(SingletonMono<SceneManager>.instance.GetNowSceneUI());

        // Define highlights if we have them
        if (borderArea != null) {
            this.borderArea = borderArea;
        }

        DebugUtils.LogInfo("Current tutorial step: " + SingletonMono<TutorialProxy>.instance.CurrentMatchSubStep);

        switch (SingletonMono<TutorialProxy>.instance.CurrentMatchSubStep) {
            case TutorialProxy.TUTORIAL_STEP_MATCH_SUB.NAVI_1:
                // Remove everything, box, show navi
                HideAll();
                // The box uses borderArea, which is the cached widget when the caller passed none.
                ShowBox();
                ShowNaviMatchSub();
                break;
            
            case TutorialProxy.TUTORIAL_STEP_MATCH_SUB.NAVI_2:
                // Remove box, progress navi
                HideBox();
                ShowNaviMatchSub();
                break;
            
            case TutorialProxy.TUTORIAL_STEP_MATCH_SUB.NAVI_3:
                // Progress navi
                ShowNaviMatchSub();
                break;

            case TutorialProxy.TUTORIAL_STEP_MATCH_SUB.NAVI_4:
                ShowNaviMatchSub();
                break;

        }

        // The proxy advances unconditionally; OnScreenPressedMatchSub re-enters this method, so
        // the step just advanced to is shown on the next press.
        SingletonMono<TutorialProxy>.instance.ProgressMatchSubTutorial();

    }

    /// <summary>
    /// Forces the step to NAVI_4 and advances once, so from any step the proxy lands on whatever
    /// follows NAVI_4; it then hides and destroys the overlay, which must already exist from a
    /// Progress call.
    /// </summary>
    public void FinishMatchSubTutorial()
    {
        SingletonMono<TutorialProxy>.instance.CurrentMatchSubStep = TutorialProxy.TUTORIAL_STEP_MATCH_SUB.NAVI_4;
        SingletonMono<TutorialProxy>.instance.ProgressMatchSubTutorial();

        HideAll();
        widgetTutorialOverlay.Destroy();
    }

    /// <summary>
    /// Maps the saved step to the first step of its section, writes that checkpoint back to the
    /// proxy and returns the scene to load, setting SceneHome.nowPage for the groups that open
    /// Home.
    /// </summary>
    public SceneManager.SceneName ResumeAndReturnSceneName()
    {
        // Possible buggy but needs to do this, migrate old versions
        SingletonMono<TutorialProxy>.instance.FinishTutorialIfOldVersion();

        DebugUtils.LogInfo("Resuming from step " + SingletonMono<TutorialProxy>.instance.CurrentStep);
        switch (SingletonMono<TutorialProxy>.instance.CurrentStep)
        {
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_AGREEMENT:
                return SceneManager.SceneName.TutorialAgreement;

            case TutorialProxy.TUTORIAL_STEP.START_HOME_1:
            case TutorialProxy.TUTORIAL_STEP.START_HOME_2:
            case TutorialProxy.TUTORIAL_STEP.HOME_MANAGER_1:
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_LIST_1:
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_LIST_2:
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_1:
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_2:
            case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_3:
            case TutorialProxy.TUTORIAL_STEP.HOME_SHOP_1:
            case TutorialProxy.TUTORIAL_STEP.HOME_SHOP_2:
            case TutorialProxy.TUTORIAL_STEP.SHOP_GACHA_1:
            case TutorialProxy.TUTORIAL_STEP.SHOP_GACHA_2:
            case TutorialProxy.TUTORIAL_STEP.GACHA_RESULT_1:
            case TutorialProxy.TUTORIAL_STEP.GACHA_RESULT_2:
                // The gacha section restarts as a whole: a gacha player id above 0 means the draw
                // already happened, so the user skips to HOME_TEAM_1 on the Team page; with 0 or
                // less, as when stopping at SHOP_GACHA_2 before the draw, it restarts at
                // START_HOME_1.
                if (SingletonMono<TutorialProxy>.instance.TutorialGachaPlayerId > 0)
                {
                    SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_TEAM_1;
                    SceneHome.nowPage = RendaLor.Page.Team;
                }
                else
                {
                    SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.START_HOME_1;
                    SceneHome.nowPage = RendaLor.Page.Home;
                }
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.HOME_TEAM_1:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_START:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_2:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_EXPLAIN:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_4:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_5:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_6:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_7:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_8:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_9:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONFIRM:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONTINUE:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_11:
            case TutorialProxy.TUTORIAL_STEP.TEAM_DECK_12:
                // Any interrupted deck step restarts the deck section from HOME_TEAM_1 on the Team
                // page.
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_TEAM_1;
                SceneHome.nowPage = RendaLor.Page.Team;
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.HOME_MATCH_1:
            case TutorialProxy.TUTORIAL_STEP.HOME_MATCH_2:
            case TutorialProxy.TUTORIAL_STEP.MATCH_TOP_1:
            case TutorialProxy.TUTORIAL_STEP.MATCH_TOP_2:
            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_1:
            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_2:
            case TutorialProxy.TUTORIAL_STEP.MATCH_SETTING_3:
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_MATCH_1;
                SceneHome.nowPage = RendaLor.Page.Match;
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.MATCH_RESULT_1:

                // The result sequence is replayed at most once: the first resume at MATCH_RESULT_1
                // sets the flag and stays on this step, and a second resume here moves on to
                // HOME_CHALLENGE_1.
                if (SingletonMono<TutorialProxy>.instance.IsTutorialMatchResumed)
                {
                    // If we get a match result, we will return to the subsequent steps
                    SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1;
                }
                else
                {
                    // Otherwise it means this is the first time we got a match result, so do the result sequence instead (the result
                    // had failed on the server for some reason)
                    SingletonMono<TutorialProxy>.instance.IsTutorialMatchResumed = true;
                }
                SceneHome.nowPage = RendaLor.Page.Match;
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1:
            case TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_2:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_START_1:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_START_2:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_1:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_READY_1:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_KADAI_READY_2:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_START:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_2:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_MID:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_3:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_LAST:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_5:
                // The challenge section restarts at HOME_CHALLENGE_1, with Home opening on the
                // Match page.
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1;
                SceneHome.nowPage = RendaLor.Page.Match;
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_RESULT_1:
            case TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_RESULT_2:
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1:
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_2:
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_3:
                // Name input restarts at its first step in its own scene; nowPage is left
                // unchanged for this group.
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.TUTORIAL_INPUT_NAME_1;
                return SceneManager.SceneName.TutorialInputName;

            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1:
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_2:
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_3:
                // Steps after name input count as done, so the tutorial is marked finished and
                // Home opens.
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.FINISH;
                return SceneManager.SceneName.Home;

            case TutorialProxy.TUTORIAL_STEP.FINISH:
            // FINISH lands here too, so resuming a finished tutorial logs the warning and writes
            // FINISH again.
            default:
                DebugUtils.LogWarning("Unsupported step in tutorial helper (" + SingletonMono<TutorialProxy>.instance.CurrentStep + "), finishing tutorial");
                SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.FINISH;
                return SceneManager.SceneName.Home;
        }
    }

    public void SetTutorialDragPlayerItem(PlayerItemFlat playerItem)
    {
        // Stores the item only for the gacha player, while the tutorial runs, and only the first
        // time; each other call returns early.
        if (SingletonMono<TutorialProxy>.instance.IsTutorialFinished || playerItem.player.id != SingletonMono<TutorialProxy>.instance.TutorialGachaPlayerId || tutorialDragPlayerItem != null)
        {
            return;
        }
        tutorialDragPlayerItem = playerItem;
    }

    /// <summary>
    /// Compares the underlying enum values, so every step declared with a value at or above
    /// TEAM_DECK_CONFIRM counts as past the deck change.
    /// </summary>
    bool isFinishedDeckChange()
    {
        return SingletonMono<TutorialProxy>.instance.CurrentStep >= TutorialProxy.TUTORIAL_STEP.TEAM_DECK_CONFIRM;
    }

    /// <summary>
    /// Accepts the first dropped-on item whose primary position sub group matches the gacha
    /// player's; a non-matching item is ignored, and a later drop can still match.
    /// </summary>
    public void SetTutorialDropPlayerItem(BasePlayerItem playerItem)
    {
        if (SingletonMono<TutorialProxy>.instance.IsTutorialFinished || tutorialDropPlayerItem != null || isFinishedDeckChange())
        {
            return;
        }

        // Both lookups go by config id, treating player.id as one, the same id
        // SetTutorialDragPlayerItem compares with the gacha player id.
        FOX3api.ConfigPlayer gachaPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(SingletonMono<TutorialProxy>.instance.TutorialGachaPlayerId);
        FOX3api.ConfigPlayer teamPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(playerItem.player.id);

        FOX3api.ConfigPlayerPositionSubGroup gachaPos = SingletonMono<PlayerProxy>.instance.GetSubGroup(gachaPlayer.position1);
        FOX3api.ConfigPlayerPositionSubGroup teamMemberPos = SingletonMono<PlayerProxy>.instance.GetSubGroup(teamPlayer.position1);

        if (gachaPos.id == teamMemberPos.id)
        {
            tutorialDropPlayerItem = playerItem;
        }
    }

    /// <summary>
    /// Rewinds to TEAM_DECK_EXPLAIN and replays it with the highlight and callback saved at
    /// TEAM_DECK_START; borderArea is passed as null, so the cached one stays.
    /// </summary>
    public void ResetDragDropTutorial()
    {
        SingletonMono<TutorialProxy>.instance.CurrentStep = TutorialProxy.TUTORIAL_STEP.TEAM_DECK_EXPLAIN;
        ProgressTutorial(dragStartHighlightArea, dragStartTutorialDelegate);
    }

    public void AttachFingerToPlayerItem(GameObject dragDropObject)
    {
        // The finger prefab is loaded from the bundle and added as a child of the dragged object
        // through NGUITools.AddChild, so it moves with that object.
        GameObject tutorialFingerObj = BundleResource.Load<GameObject>("Prefabs/SceneObject/SceneTutorial/WidgetTutorialFinger.prefab");
        NGUITools.AddChild(dragDropObject, tutorialFingerObj);
    }

    /// <summary>
    /// Hides the overlay before the callback runs; the callback receives the step that is current
    /// before the caller's bottom check advances it.
    /// </summary>
    void DelegateStepToScene()
    {
        HideAll();
        tutorialDelegate(SingletonMono<TutorialProxy>.instance.CurrentStep);
    }

    /// <summary>
    /// Needs an overlay from an earlier Progress call, because the field is null before that.
    /// </summary>
    public void HideAll()
    {
        widgetTutorialOverlay.HideAll();
    }

    /// <summary>
    /// Builds options from the cached highlight fields, shows them, then resets scale and finger so
    /// the next step starts from the defaults.
    /// </summary>
    void ShowOverlay()
    {
        WidgetTutorialOverlay.OverlayOptions options = new WidgetTutorialOverlay.OverlayOptions();
        options.highlightArea = highlightArea;
        options.isFinger = isHighlightFinger;
        options.scaleX = highlightScaleX;
        options.scaleY = highlightScaleY;

        widgetTutorialOverlay.ShowOverlay(options);

        // Reset values
        highlightScaleX = 1;
        highlightScaleY = 1;
        isHighlightFinger = false;
    }

    /// <summary>
    /// currentNaviPriority is the 1-based navi page to show next for the current step; it is 1 when
    /// no page of this step has been shown, and only then is progress allowed.
    /// </summary>
    bool IsOkToProgressTutorial()
    {
        return currentNaviPriority == 1;
    }

    bool IsNaviDone() {
        // True when there is no navi entry for the current step at the current priority: every
        // navi page for the step has been shown, or the step has none at all.
        return SingletonMono<NaviProxy>.instance.GetInfoFromTutorial(SingletonMono<TutorialProxy>.instance.CurrentStep, currentNaviPriority) == null;
    }

    /// <summary>
    /// Shows the page at the current counter and increments it, which holds the proxy on this step
    /// until OnScreenPressed finds no further page. For example, with pages 1 and 2 the first call
    /// shows page 1 and sets the counter to 2, the first press shows page 2 and sets it to 3, and
    /// the second press finds no page 3, resets it to 1 and advances.
    /// </summary>
    void ShowNavi() {
        if (IsNaviDone()) {
            // If no info, just skip the thing
            DebugUtils.LogWarning("No navi text set for " + SingletonMono<TutorialProxy>.instance.CurrentStep + ", skipping to next step");
            // HEAD_COACH_LIST_1 without text is passed on by scheduling OnScreenPressed 0.1
            // seconds later instead of advancing here.
            if (SingletonMono<TutorialProxy>.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.HEAD_COACH_LIST_1) {
                Invoke("OnScreenPressed", 0.1f);
            } else {
                // Other steps without text advance now and recurse to show the next step; the flag
                // is set after the recursion, so only the outer call skips its own advance.
                SingletonMono<TutorialProxy>.instance.ProgressTutorial();
                ProgressTutorial();
                isStepAdvancedByNavi = true;
            }

            return;
        }

        WidgetTutorialOverlay.NaviOptions options = new WidgetTutorialOverlay.NaviOptions();
        options.tutorialStep = SingletonMono<TutorialProxy>.instance.CurrentStep;
        options.onScreenPressed = OnScreenPressed;
        options.naviPriority = currentNaviPriority;

        widgetTutorialOverlay.ShowNavi(options);
        currentNaviPriority++;
    }
    
    bool IsNaviChallengeDone() {
        return SingletonMono<NaviProxy>.instance.GetInfoFromChallengeTutorial(SingletonMono<TutorialProxy>.instance.CurrentChallengeStep, currentNaviPriority) == null;
    }

    /// <summary>
    /// Pages through the challenge navi the same way ShowNavi does; when no page is left it
    /// advances the proxy and redraws through a delayed ProgressChallengeTutorial, without setting
    /// isStepAdvancedByNavi.
    /// </summary>
    void ShowNaviChallenge() {
        if (IsNaviChallengeDone()) {
            // If no info, just skip the thing
            DebugUtils.LogWarning("No navi text set for " + SingletonMono<TutorialProxy>.instance.CurrentChallengeStep + ", skipping to next step");
            SingletonMono<TutorialProxy>.instance.ProgressChallengeTutorial();
            Invoke("ProgressChallengeTutorial", 0.1f);

            return;
        }

        WidgetTutorialOverlay.NaviOptions options = new WidgetTutorialOverlay.NaviOptions();
        options.challengeStep = SingletonMono<TutorialProxy>.instance.CurrentChallengeStep;
        options.onScreenPressed = OnScreenPressedChallenge;
        options.naviPriority = currentNaviPriority;
        
        widgetTutorialOverlay.ShowNaviChallenge(options);
        currentNaviPriority++;
    }

    /// <summary>
    /// Only priority 1 is checked, so each league step shows at most one navi page.
    /// </summary>
    bool IsNaviMatchLeagueDone() {
        return SingletonMono<NaviProxy>.instance.GetInfoFromMatchLeagueTutorial(SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep, 1) == null;
    }

    void ShowNaviMatchLeague() {
        if (IsNaviMatchLeagueDone()) {
            // If no info, just skip the thing
            DebugUtils.LogWarning("No navi text set for " + SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep + ", skipping to next step");
            // Advance now and redraw after a delay. ProgressMatchLeagueTutorial then does not
            // advance the proxy again when it returns.
            SingletonMono<TutorialProxy>.instance.ProgressMatchLeagueTutorial();
            isStepAdvancedByNavi = true;
            Invoke("ProgressMatchLeagueTutorial", 0.1f);

            return;
        }

        WidgetTutorialOverlay.NaviOptions options = new WidgetTutorialOverlay.NaviOptions();
        options.matchLeagueStep = SingletonMono<TutorialProxy>.instance.CurrentMatchLeagueStep;
        options.onScreenPressed = OnScreenPressedMatchLeague;
        options.naviPriority = 1;
        
        widgetTutorialOverlay.ShowNaviMatchLeague(options);
    }

    /// <summary>
    /// Shows the substitution navi for the current step at priority 1, with no check for missing
    /// text.
    /// </summary>
    void ShowNaviMatchSub() {
        WidgetTutorialOverlay.NaviOptions options = new WidgetTutorialOverlay.NaviOptions();
        options.matchSubStep = SingletonMono<TutorialProxy>.instance.CurrentMatchSubStep;
        options.onScreenPressed = OnScreenPressedMatchSub;
        options.naviPriority = 1;
        
        widgetTutorialOverlay.ShowNaviMatchSub(options);
    }

    /// <summary>
    /// Draws the box around the cached borderArea, which can still be an earlier step's widget or
    /// null.
    /// </summary>
    void ShowBox() {
        WidgetTutorialOverlay.BoxOptions options = new WidgetTutorialOverlay.BoxOptions();
        options.boxArea = borderArea;

        widgetTutorialOverlay.ShowBox(options);
    }

    void HideBox() {
        widgetTutorialOverlay.HideBox();
    }

    /// <summary>
    /// Main-flow press handler: it advances the proxy only when no page is left at the current
    /// counter, then redraws; if a page is left, ProgressTutorial shows that page for the same
    /// step.
    /// </summary>
    void OnScreenPressed()
    {
        // Disable the overlay if its the last step so user can play around
        if (SingletonMono<TutorialProxy>.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.FINISH)
        {
            widgetTutorialOverlay.gameObject.SetActive(false);
            return;
        }

        if (IsNaviDone()) {
            currentNaviPriority = 1;
            SingletonMono<TutorialProxy>.instance.ProgressTutorial();
        }
        ProgressTutorial();
    }

    /// <summary>
    /// The sub-flow press handlers simply re-enter their Progress method, which does the advancing.
    /// </summary>
    void OnScreenPressedMatchSub() {
        ProgressMatchSubTutorial();
    }

    void OnScreenPressedMatchLeague() {
        ProgressMatchLeagueTutorial();
    }

    void OnScreenPressedChallenge() {
        ProgressChallengeTutorial();
    }
}
