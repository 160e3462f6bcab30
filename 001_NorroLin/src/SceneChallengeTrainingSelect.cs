/*
 * Runs the challenge-mode screen where the player picks the day's action: run the scheduled match,
 * choose one of up to three training or rest plates, shuffle the plates, or fire a special from
 * the header buttons. InitScene asks the challenge proxy for status and prepares the training
 * scene manager. Once both the report and the manager are ready, InitVisual builds the road of
 * days, the header gauge, the special buttons, and either the match panel or the plates.
 * UpdateScene then runs one mode machine: intro animations first, then waiting states that button
 * handlers enter and proxy callbacks release by setting completion flags.
 */
using UnityEngine;
using System.Collections.Generic;
using Menu;
using dto = FOX3api;

///<summary>
/// チャレンジトレーニング 選択シーン
///</summary>
public class SceneChallengeTrainingSelect : Torravan.SceneTop<SceneChallengeTrainingSelect> {
    private const int DISP_KADAI_WIDGET_MAX = 5;
    /// <summary>
    /// Count of plate widgets, found by name as ChallengeTrainingSelectPlateWidget1 to 3; it also
    /// bounds every plate loop and the trainingPlatewidgetTbl array.
    /// </summary>
    private const int TRAINING_NUM = 3;
    /// <summary>
    /// Also used as the per-plate stagger for slide-in on entry, so plate 2 starts 0.25 s after
    /// plate 0.
    /// </summary>
    private const float DELAY_SLIDE_OUT = 0.125f; //!< 練習カードが順番に消える遅延時間
    private const float SHUFFLE_DELAY = 0.15f; //!< シャッフル時通信待機から次の画面に進むまでの待ち時間
    /// <summary>
    /// Every eased animation caps Time.deltaTime at this value, so a long frame advances an
    /// animation by at most this step instead of jumping ahead.
    /// </summary>
    private const float LIMIT_DELTA = 0.033333335f; //!< 最低フレームレート
    /// <summary>
    /// Rate per second added to roadAnimRate, so the road slide takes about 0.5 s.
    /// </summary>
    private const float roadAnimSpeed = 2f; //!< 毎回のロードのアニメの秒速
    /// <summary>
    /// Number of road slots in topParam.roadObjs that are filled, starting two days before the
    /// current turn.
    /// </summary>
    private const int DISP_DAY = 10;  //!< 日付文字数
    private const float SPECIALICON_REST_SEC = 1f; //!<スペシャルアイコンのロードするアニメーション秒数
    /// <summary>
    /// Added to rateRestSpacialPower each second, so the rest-special refill runs from 0 to 1 in
    /// about one second.
    /// </summary>
    private const float SPECIALICON_REST_SPEED = 1f; //!<スペシャルアイコンのロードするアニメーション速さ（１秒間にどのくらい増加するか）
    private const float SPECIALICON_MOVE_DELAY = 0.1f; //!< スペシャルアイコン移動 スペシャルアイコン間の遅延時間
    private const float SPECIALICON_MOVE_SEC = 0.8f; //!< スペシャルアイコン移動 移動秒
    /// <summary>
    /// Rate per second for each flying icon, so a move takes 1 / 1.25 = 0.8 s, matching
    /// SPECIALICON_MOVE_SEC.
    /// </summary>
    private const float specialIconSpeed = 1.25f; //!< スペシャルアイコン移動 移動速度
    private const float ROAD_ADD_SEC = 0.2f; //!< ロード追加 追加秒数
    /// <summary>
    /// Added to addRoadRate each second, so new road slots fade from alpha 0 to 1 in 0.2 s,
    /// matching ROAD_ADD_SEC.
    /// </summary>
    private const float addRoadSpeed = 5f; //!< ロード追加 移動速度
    private const float STAMINA_ANIME_SEC = 1f; //!<スタミナ数値変更時にスタミナ数値が増減するアニメーション秒数
    /// <summary>
    /// StaminaAnimation adds the raw, uncapped Time.deltaTime times this value to staminaRate, so
    /// the stamina count-down lasts about one second.
    /// </summary>
    private const float STAMINA_ANIME_SPEED = 1f; //!<スタミナ数値変更時にスタミナ数値が増減するアニメーション速さ（１秒間にどのくらい増加するか）

    /// <summary>
    /// Component on the scene UI root that holds every object reference this scene reads, such as
    /// roads, plates, buttons and icon slots.
    /// </summary>
    private ParamsChallengeTrainingSelect topParam;

    /// シーンの動作状態
    enum Mode {
        /// <summary>
        /// Entry runs Wait, Intro1, Intro2, then mainMode, which is MatchSelect or Normal. The
        /// Wait* values are entered by handlers and left when a callback flag turns true; End is
        /// idle while the scene manager switches scenes.
        /// </summary>
        None, Wait, Intro1, Intro2, MatchSelect,
        Normal,
        StaminaAnimation, //!<体力数値アニメーション
        WaitKadaiTraining,
        WaitRestCompleted, WaitShuffle, WaitShuffleSlide,
        WaitSpecialRequest, WaitSpecialRequestCompleted,
        WaitSpecialIconMove, WaitSpecialIconRest, WaitSpecialIconDay,
        WaitSpecialIconDayAddRoad,
        End
    }
    /// <summary>
    /// Current state that UpdateScene switches on each frame.
    /// </summary>
    private Mode mode = Mode.None;
    /// <summary>
    /// State to enter once the intro finishes: MatchSelect on a match turn, Normal otherwise.
    /// InitVisual decides it.
    /// </summary>
    private Mode mainMode = Mode.None;
    /// <summary>
    /// Set by InitVisual to the longest plate slide-in delay plus 0.25 s; Intro1 counts it down
    /// before the road animation starts.
    /// </summary>
    private float waitPlateWidgetAnimTime; //!< プレートウィジェットの出現演出の待ち時間
    /// <summary>
    /// Move slides the road into place, Today plays the "today" label animation once, and End tells
    /// Intro2 that the intro is over.
    /// </summary>
    enum RoadAnimMode {
        None,
        Move,
        Today,
        End
    }
    private RoadAnimMode roadAnimMode;
    /// <summary>
    /// Progress of the road slide from 0 to 1. Eased positions are computed from the start position
    /// plus the delta times the eased value.
    /// </summary>
    private float roadAnimRate;
    private Vector3 roadAnimStartPos;
    private Vector3 roadAnimEndPos;
    private Vector3 roadAnimDeltaPos;
    /// <summary>
    /// Header gauge taken from topParam on the first UpdateStatus; later power changes and resets
    /// go through it.
    /// </summary>
    private ChallengeHeaderGauge headerGauge;
    /// <summary>
    /// The three HUD special buttons, looked up by name in UpdateStatus; only those with a CSV
    /// entry are active.
    /// </summary>
    private GameObject[] specialButtonObjs;
    /// <summary>
    /// Plates indexed like repo.trainingMenu. It is only built on non-match turns, so every code
    /// path that uses it runs only on training turns.
    /// </summary>
    private ChallengeTrainingSelectPlateWidget[] trainingPlatewidgetTbl;

    // 練習カラー
    private Color roadMatchCol = new Color(1.0f, 0.0f, 0.0f, 1.0f); //!< 出走のカラー
    private Color roadTrainingCol = new Color(1.0f, 1.0f, 1.0f, 1.0f); //!< 練習のカラー
    private Color roadAddCol = new Color(1.0f, 1.0f, 0.34509805f, 1.0f); //!< Dayスペシャルで追加の練習のカラー
    private Color roadTextAddCol = new Color(1.0f, 1.0f, 1.0f, 1.0f); //!< Dayスペシャルで追加の練習のカラー

    /// <summary>
    /// OnPressRest and OnPressTraining set it from the button parameter; it picks which plate
    /// slides out and which index is stored as the changed plate after training.
    /// </summary>
    private int selectedTrainingIndex = -1; //!< 選択した練習の配列位置（Index） -1は選択していない状態
    /// <summary>
    /// Set by FinishedFadeInScene; Mode.Wait holds until it is true, so intro animations never
    /// start under the fade.
    /// </summary>
    private bool bFadeInEnd;
    private GameObject ui;
    /// <summary>
    /// Guards OnPressTraining against a second press while a request is pending; failure callbacks
    /// and OnClickDialogButton clear it.
    /// </summary>
    private bool onTraining;
    /// <summary>
    /// Completion flags set by the matching proxy callbacks; the Wait* modes poll them every frame.
    /// </summary>
    private bool bRestCompleted;
    private bool bShuffleCompleted;
    /// <summary>
    /// True from a shuffle press until the shuffle fails or its slide-out ends, so repeated presses
    /// are ignored.
    /// </summary>
    private bool bShuffleRquest;
    /// <summary>
    /// True while a special request is in flight; OnPressSpecial returns early while it is set.
    /// </summary>
    private bool bSpecialRquest;
    private bool bSpecialCompleted;
    /// <summary>
    /// Challenge story selected on MatchProxy. Its trainingTurns marks where added days begin, and
    /// its specialPatternCSV lists the special ids by position.
    /// </summary>
    private dto.ConfigChallengeStory nowStory;
    /// <summary>
    /// Latest status report. The status callback sets it first, and it is re-read from the proxy
    /// after each special so later redraws show the new state.
    /// </summary>
    private dto.ChallengeStatusReport repo;
    /// <summary>
    /// Start values for the rest-special refill. Example: power 40 of a full 100 gives delta 60,
    /// and at rate 0.5 the gauge shows 70 while the accident ratio is halved.
    /// </summary>
    private int startRestSpacialPower;
    private int deltaRestSpacialPower;
    private int startRestSpecialAccidentRatio;
    private float rateRestSpacialPower;

    /// <summary>
    /// スペシャルアイコン移動 移動モード
    /// </summary>
    enum MoveSpecialIconMode {
        Wait,
        Move,
        End
    }
    /// <summary>
    /// スペシャルアイコン移動 情報
    /// </summary>
    class MoveSpecialIconInfo {
        /// <summary>
        /// Wait counts delay down, Move eases from src to dst, and End marks the icon as placed.
        /// </summary>
        public MoveSpecialIconMode mode;
        public GameObject obj;
        public GameObject targetObj;
        /// <summary>
        /// Index of the target plate, or -1 when the icon flies to a match-panel slot.
        /// </summary>
        public int plateIndex;
        /// <summary>
        /// Slot index inside the target plate, or inside specialIconMatchDispObjs for a match.
        /// </summary>
        public int iconIndex;
        public Vector3 srcPos;
        public Vector3 dstPos;
        public Vector3 deltaPos;
        public Vector3 srcScl;
        public Vector3 dstScl;
        public Vector3 deltaScl;
        /// <summary>
        /// Move progress from 0 to 1, passed through easeOutExpo.
        /// </summary>
        public float rate;
        public float delay;
    }
    /// <summary>
    /// Flying icons for the current special. Set up after a Training reaction, then cleared to null
    /// by AllDeleteMoveSpecial once every icon has ended.
    /// </summary>
    private List<MoveSpecialIconInfo> moveSpecialIconList;
    /// <summary>
    /// Reaction for the pressed special, read in OnPressSpecial and used after the request
    /// completes to pick the follow-up animation mode.
    /// </summary>
    private ChallengeProxy.SpecialIconReaction iconReaction;
    private ChallengeSpecialButton selectedSpecialButton;
    /// <summary>
    /// Set by TrainingJuegoSteup. IsFinishInitScene only checks the manager's IsReady after this
    /// flag is set.
    /// </summary>
    private bool bCreateTrainingJuego;
    /// <summary>
    /// True when the communication mark was shown because the training manager was not ready;
    /// InitVisual hides the mark again when it finishes.
    /// </summary>
    private bool bSpinner; //!< スピナー表示フラグ
    /// <summary>
    /// Makes InitVisual run once, even though IsFinishInitScene can call it on several frames.
    /// </summary>
    private bool bInitVisual;
    private List<GameObject> addRoadList; //!< Dayスペシャルで追加されたロード
    private float addRoadRate; //!< ロード追加の進行率
    /// <summary>
    /// Set by the kadai training callback; WaitKadaiTraining moves to the training scene only once
    /// it is true.
    /// </summary>
    private bool bCompletedForKadaiTraining;

    /// <summary>
    /// シーン初期化 呼ばれる回数はシーンに一回だけ
    /// </summary>
    protected override void InitScene() {
        // The completion callback is registered before the status request, so the response fills
        // repo. IsFinishInitScene waits on that value.
        ui = Torravan.SingletonMono<Torravan.SceneManager>.instance.GetNowSceneUI();
        topParam = ui.GetComponent<ParamsChallengeTrainingSelect>();
        bInitVisual = false;
        bCreateTrainingJuego = false;
        Torravan.SingletonMono<ChallengeProxy>.instance.SetCompleteCallback(RequestCompletedForChallengeStatus);
        Torravan.SingletonMono<ChallengeProxy>.instance.RequestChallengeStatus();
        // If the manager already exists and is ready, setup runs at once. Otherwise the
        // communication mark is shown and setup is deferred by 0.02 s so this screen can draw and
        // animate first.
        if (Torravan.SingletonMono<TrainingJuegoSceneManager>.instance != null && Torravan.SingletonMono<TrainingJuegoSceneManager>.instance.IsReady()) {
            bSpinner = false;
            TrainingJuegoSteup();
        } else {
            bSpinner = true;
            Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp(true);
            Invoke("TrainingJuegoSteup", 0.02f); // この画面の描画・アニメーションを先に実行させる
        }
        // Stays in Wait until the fade-in ends. InitVisual sets Wait again, so the order of the
        // two calls does not matter.
        mode = Mode.Wait;
    }

    /// <summary>
    /// Invoked by name from InitScene, so renaming the method breaks the deferred call.
    /// </summary>
    private void TrainingJuegoSteup() {
        Torravan.SingletonMono<ChallengeProxy>.instance.TrainingJuegoSteup();
        bCreateTrainingJuego = true;
    }

    /// <summary>
    /// シーンの初期化が完了したか判定　初期化が終了したらTrueを返す
    /// </summary>
    protected override bool IsFinishInitScene() {
        // Init is done only after three things: the setup call has run, the manager reports ready,
        // and the status response has set repo. The first frame they all hold builds the visuals.
        if (bCreateTrainingJuego) {
            if (Torravan.SingletonMono<TrainingJuegoSceneManager>.instance.IsReady()) {
                if (repo != null) {
                    InitVisual();
                    return true;
                }
            }
        }
        return false;
    }

    private void InitVisual() {
        // Guard for repeated calls from IsFinishInitScene; the second and later calls do nothing.
        if (bInitVisual) {
            return;
        }
        bInitVisual = true;

        Torravan.SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_ChallengeMain.png", false); // チャレンジ背景

        nowStory = Torravan.SingletonMono<MatchProxy>.instance.selectedChallengeStory;
        // A report with neither match turns nor a training menu cannot be shown. The Top object is
        // hidden and an error dialog is shown whose OK goes to the Title scene. The return leaves
        // mode at Wait with no mainMode set.
        if (repo.matchTurns == null && repo.trainingMenu == null) {
            DialogOk.InitParam dialogParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize
                , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.Dialog.ErrorTitle")
                , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.Dialog.ErrorMessage")
                , OnClickErrorDialogButton, null);
            Transform tr = ui.transform.FindChild("Top");
            if (tr != null) {
                tr.gameObject.SetActive(false);
            }
            DialogOk.Create(gameObject, dialogParam);
            return;
        }

        // コリジョンマスクを有効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.On();

        bShuffleRquest = false;

        // フッターのセットアップ（戻るボタンは中断）
        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonLabel = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.ButtonQuit");
        footerOptions.backButtonPressed = OnPressQuitButton;
        footerOptions.backType = WidgetCommonFooter.BackType.Normal;
        WidgetCommonFooter.Create(ui, footerOptions);

        // Shuffle is offered only on non-match turns. Its handler drives the plates, which exist
        // only on those turns.
        if (IsMatchOfTurn(repo.turnSchedule.currentTurn) == false) { // シャッフルボタンを表示する
            topParam.ShuffleButtonObj.SetActive(true);
            Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(topParam.ShuffleButtonObj, OnPressShuffleButton, null);
        } else {
            topParam.ShuffleButtonObj.SetActive(false);
        }

        //一度全ての練習リストを更新しておく
        ChallengeUtil.AllUpdateSelectedChallengeLadaiList();

        // First call: builds the road, header gauge and special buttons. Power is passed but only
        // used by later calls.
        UpdateStatus(true, repo.currentPower);

        Transform tr1 = topParam.MatchObj.transform;
        Transform tr2 = topParam.TrainingObj.transform;

        // スペシャル出走分を取り出しておく
        var specialList = new List<int>();
        List<int> pattern = ChallengeUtil.CsvToInt(nowStory.specialPatternCSV);
        if (pattern != null) {
            for (int index = 0; index < pattern.Count; ++index) {
                if (repo.challengeSpecialStatuses != null && index < repo.challengeSpecialStatuses.Count) {
                    switch ((dto.BoostActiveType)repo.challengeSpecialStatuses[index].status) {
                        case dto.BoostActiveType.NONE:
                        case dto.BoostActiveType.DONE:
                        case dto.BoostActiveType.CAUGHT:
                        case dto.BoostActiveType.ACCIDENT:
                        case dto.BoostActiveType.LOCKED:
                        default:
                            break;
                        case dto.BoostActiveType.PENDING: // チーム練習スペシャル判定仕様変更対応
                            specialList.Add(pattern[index]);
                            break;
                    }
                }
            }
        }

        // ステータスに応じて情報を書きます
        if (ChallengeUtil.IsNowTurnMatch(repo)) {
            //出走はここから
            tr1.gameObject.SetActive(true);
            tr2.gameObject.SetActive(false);

            Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(tr1.FindChild("MatchButton").gameObject, OnPressMatch, null);
            ChallengeMatchHeadCoach headCoachWidget = tr1.FindChild("ChallengeMatchHeadCoach").GetComponent<ChallengeMatchHeadCoach>();

            var param = new ChallengeMatchHeadCoach.InitParam();
            // Only the first match turn is used, both here and in OnPressMatch.
            param.opponent = repo.matchTurns[0].opponent;
            headCoachWidget.Setup(param);

            for (int i = 0; i < topParam.specialIconMatchDispObjs.Length; ++i) {
                // Each shown slot gets a new icon widget for the pending special at the same
                // position.
                if (specialList != null && i < specialList.Count) {
                    topParam.specialIconMatchDispObjs[i].SetActive(true);
                    var info = new WidgetChallengeSpecialIcon.Options();
                    info.id = specialList[i];
                    WidgetChallengeSpecialIcon.Create(topParam.specialIconMatchDispObjs[i], info);
                } else {
                    topParam.specialIconMatchDispObjs[i].SetActive(false);
                }
            }
            // Intro2 hands control to this mode when the intro ends.
            mainMode = Mode.MatchSelect;
        } else {
            // 出走以外
            tr1.gameObject.SetActive(false);
            tr2.gameObject.SetActive(true);
            // アニメさせるかどうか（すでにアニメしている場合は再度アニメさせない）
            bool isAccident = repo.kadaiSelectedForTraining.recoveryCount > 0;

            waitPlateWidgetAnimTime = 0f;

            onTraining = false;
            // Plates are fetched by name suffix 1..3 and stored by index, so a menu with fewer
            // entries hides the extra plates.
            trainingPlatewidgetTbl = new ChallengeTrainingSelectPlateWidget[TRAINING_NUM];
            for (int index = 0; index < TRAINING_NUM; ++index) {
                GameObject go = tr2.FindChild("ChallengeTrainingSelectPlateWidget" + (index + 1)).gameObject;
                ChallengeTrainingSelectPlateWidget plateWidget = go.GetComponent<ChallengeTrainingSelectPlateWidget>();
                trainingPlatewidgetTbl[index] = plateWidget;
                if (index < repo.trainingMenu.Count) {
                    int id = repo.trainingMenu[index].id;

                    var param = new ChallengeTrainingSelectPlateWidget.InitParam();
                    param.trainingOption = repo.trainingMenu[index];
                    param.trainingSettings = Torravan.SingletonMono<ChallengeProxy>.instance.GetConfigTrainingSettings(id);
                    param.challengeSpecialStatuses = repo.challengeSpecialStatuses;
                    param.bAccident = isAccident;
                    param.recoveryCount = repo.kadaiSelectedForTraining.recoveryCount;
                    param.level = repo.trainingMenu[index].trainingLevel;
                    param.specialTbl = specialList;
                    // All means the previous screen hid every plate, so all of them slide in with
                    // a 0.125 s stagger. The wait becomes the last delay plus 0.25 s; for index 2
                    // that is 0.5 s.
                    if (Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining == ChallengeProxy.ChangeTraining.All) { // 一度非表示になってる
                        param.delaySlideIn = DELAY_SLIDE_OUT * index;
                        waitPlateWidgetAnimTime = param.delaySlideIn + 0.25f;
                        param.slideIn = true;
                    } else if (IsChallengeChangeTraining(index)) { // 表示されているが親が切り替わった対象
                        param.delaySlideIn = 0f;
                        waitPlateWidgetAnimTime = param.delaySlideIn + 0.25f;
                        param.slideIn = true;
                    } else { // 単に表示されているだけ
                        param.slideIn = false;
                    }
                    plateWidget.Setup(param, false);
                    go.SetActive(true);

                    // Rest plates always get the rest handler. Training plates get the training
                    // handler only without an accident, so in an accident only rest can be chosen.
                    if (ChallengeUtil.IsTrainingTypeRest(param.trainingOption.trainingType)) {
                        Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(plateWidget.buttonTopObj, OnPressRest, index);
                    } else if (!isAccident) {
                        Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(plateWidget.buttonTopObj, OnPressTraining, index);
                    }
                } else {
                    go.SetActive(false);
                }
            }

            //親が切り替わるイベントはクリアしておく
            Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining = ChallengeProxy.ChangeTraining.None;
            mainMode = Mode.Normal;
        }

        // Runs on both branches, but it reads repo.trainingMenu[0].
        LoadTutorial();
        // スピナー表示なら非表示にする
        if (bSpinner) {
            bSpinner = false;
            Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp(false);
        }
        mode = Mode.Wait;
    }

    private void LoadTutorial() {
        // チュートリアル済みの場合は何もしない
        if (Torravan.SingletonMono<TutorialProxy>.instance.IsTutorialFinished == true) {
            return;
        }

        Torravan.SingletonMono<TutorialProxy>.instance.IncrementChallengeNaviCount();

        // 画面が表示された瞬間のチュートリアルステップを調べる
        bool isTutorialStart = (Torravan.SingletonMono<TutorialProxy>.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.CHALLENGE_CHALLENGE_TRAINING_SELECT_START);

        // チーム練習か個人練習か調べる
        bool isRestTraining = ChallengeUtil.IsTrainingTypeRest(repo.trainingMenu[0].trainingType);
        UIWidget tutorialSelectPlate = isRestTraining ? topParam.tutorialSelectPlate2 : topParam.tutorialSelectPlate1;

        // チュートリアルステップが最初なら１番目、それ以外は２番目の指定地点にチュートリアルの説明領域を移動
        UIWidget boxArea = isTutorialStart ? topParam.tutorialBoxArea1 : topParam.tutorialBoxArea2;

        Torravan.SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(tutorialSelectPlate, null, boxArea);
    }

    /// <summary>
    /// 練習のインデックスをチェンジヌンバーに変換
    /// </summary>
    private int GetChallengeChangeTrainigIndex() {
        // Maps Index0..2 to 0..2. All, None and any other value give -1.
        switch (Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining) {
        case ChallengeProxy.ChangeTraining.Index0: return 0;
        case ChallengeProxy.ChangeTraining.Index1: return 1;
        case ChallengeProxy.ChangeTraining.Index2: return 2;
        }
        return -1;
    }
    /// <summary>
    /// チェンジナンバーを練習のインデックスにセットする
    /// </summary>
    private void SetChallengeChangeTrainingIndex(int index) {
        // Indexes outside 0..2, such as the initial -1, leave the proxy value unchanged.
        switch (index) {
        case 0: Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining = ChallengeProxy.ChangeTraining.Index0; break;
        case 1: Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining = ChallengeProxy.ChangeTraining.Index1; break;
        case 2: Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining = ChallengeProxy.ChangeTraining.Index2; break;
        }
    }
    /// <summary>
    /// チェンジナンバーの該当のものか返す
    /// </summary>
    private bool IsChallengeChangeTraining(int index) {
        // True only when the stored change matches this index. All and None give false for every
        // index, and All is checked separately in InitVisual.
        switch (Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining) {
        case ChallengeProxy.ChangeTraining.Index0: return (index == 0) ? true : false;
        case ChallengeProxy.ChangeTraining.Index1: return (index == 1) ? true : false;
        case ChallengeProxy.ChangeTraining.Index2: return (index == 2) ? true : false;
        }
        return false;
    }

    /// <summary>
    /// 出走なら真
    /// </summary>
    /// <returns></returns>
    bool IsMatchOfTurn(int turnNo) {
        return ChallengeUtil.IsMatchOfTurn(repo, turnNo);
    }

    /// <summary>
    /// ロードを設定する
    /// </summary>
    bool SetLoad(GameObject go, int day, bool forAddedDay = false) {
        // Days before 1 or after the schedule's total turns hide the slot and return false.
        if (day < 1) {
            go.SetActive(false);
            return false;
        }
        if (day > repo.turnSchedule.totalTurns) {
            go.SetActive(false);
            return false;
        }
        //既に設定されていたら何もしない
        if (go.activeSelf) {
            return false;
        }

        // 追加されたスケジュールかチェック
        bool isAdded = false;
        // Days past the story's base trainingTurns were added by a Day special, so training days
        // there get the added colors.
        if (day > nowStory.trainingTurns) {
            isAdded = true;
        }

        go.SetActive(true);

        UISprite sprite = go.GetComponent<UISprite>();

        Transform tr1 = go.transform.FindChild("Text");
        if (tr1 != null) {
            UILabel label = tr1.GetComponent<UILabel>();
            if (label != null) {
                label.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.TurnValue", day.ToString());
                if (isAdded) {
                    label.color = roadTextAddCol;
                }
            }
        }

        GameObject flag = null;
        Transform tr2 = go.transform.FindChild("Flag");
        if (tr2 != null) {
            flag = tr2.gameObject;
        }

        GameObject cone = null;
        Transform tr3 = go.transform.FindChild("Cone");
        if (tr3 != null) {
            cone = tr3.gameObject;
        }

        // Match days are red with the flag shown. Training days use the training or added color
        // and show the cone with the flag hidden.
        if (IsMatchOfTurn(day)) {
            if (sprite != null) {
                sprite.color = roadMatchCol;
            }
            if (flag != null) {
                flag.SetActive(true);
            }
        } else {
            if (sprite != null) {
                sprite.color = roadTrainingCol;
                if (isAdded) {
                    sprite.color = roadAddCol;
                }
            }
            if (flag != null) {
                flag.SetActive(false);
            }
            if (cone != null) {
                cone.SetActive(true);
            }
        }
        // Slots added by a Day special start invisible; UpdateDayAddRoad fades them in.
        if (forAddedDay) { // 追加になるのでアルファ値を０にしておく
            sprite.alpha = 0f;
        }
        // True means the slot was newly shown by this call.
        return true;
    }

    private void UpdateStatus(bool isFirst, int power) {
        // 一回目のみ初期化
        if (isFirst) {
            // The kadai id and player inventory id of the first selected challenge kadai are
            // logged.
            Torravan.DebugUtils.Log("===== CHALLENGE SELECT KADAI : " + Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[0].playerKadai.kadaiId + " =====");
            Torravan.DebugUtils.Log("===== CHALLENGE SELECT PlayerInvId : " + Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[0].playerKadai.player.inventoryId + " =====");

            Transform tr = topParam.ScheduleObj.transform;
            Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(tr.FindChild("IButton").gameObject, OnPressSpecialInfoButton, null);
            GameObject[] logList = topParam.roadObjs; //今後はここを見ていくようにする

            int dispDay = repo.turnSchedule.currentTurn;
            // The road starts two days before today. At turn 5 the ten slots show days 3 to 12; at
            // turn 1 the first two slots stay hidden and the third shows day 1.
            int offset = dispDay - 2; //今後２つ前から始まるようにする
            for (int index = 0; index < DISP_DAY; ++index, ++offset) {
                // Every slot is deactivated first so SetLoad's already-active check passes for
                // each valid day.
                logList[index].SetActive(false);
                if (offset <= 0) {
                    continue; //伏せる
                }
                SetLoad(logList[index], offset);
            }

            topParam.animCtrlToday.uiLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.TodayTitle", dispDay.ToString());

            // On day 1 the road is placed at x 0 and only the today label plays. On later days it
            // starts one road width to the right and eases back to x 0.
            if (dispDay == 1) {
                topParam.roadTopObj.transform.localPosition = new Vector3(0f, topParam.roadTopObj.transform.localPosition.y, topParam.roadTopObj.transform.localPosition.z);
                roadAnimMode = RoadAnimMode.Today;
            } else {
                roadAnimRate = 0f;
                roadAnimStartPos = new Vector3(topParam.roadOneWidth, topParam.roadTopObj.transform.localPosition.y, topParam.roadTopObj.transform.localPosition.z);
                roadAnimEndPos = new Vector3(0f, topParam.roadTopObj.transform.localPosition.y, topParam.roadTopObj.transform.localPosition.z);
                roadAnimMode = RoadAnimMode.Move;
                // Computed once so each frame only scales the delta by the eased rate.
                roadAnimDeltaPos = roadAnimEndPos - roadAnimStartPos;
                topParam.roadTopObj.transform.localPosition = roadAnimStartPos;
            }

            // 合計日数のセットアップ
            SetupDaySpecialInfo();

            // ヘッダーのゲージセットアップ
            headerGauge = topParam.headerGauge;
            {
                ChallengeProxy.ChallengeKadai challengeKadai = Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[0];
                var param = new ChallengeHeaderGauge.InitParam();
                param.accidentRatio = repo.accidentRatio;
                param.nowPower = repo.currentPower;
                param.maxPower = Torravan.SingletonMono<KadaiProxy>.instance.GetChallengeFullPower();
                param.ballNum = repo.balls;
                param.ticketNum = repo.tickets;
                param.player = challengeKadai.playerKadai.player;
                param.limitXp = challengeKadai.playerKadai.configKadaiItemRarity.xpToActivate;
                param.xp = ChallengeProxy.GetKadaiXpWithPsuedo(challengeKadai.playerKadai);
                param.playerKadai = challengeKadai.playerKadai;

                headerGauge.Setup(param);
            }

            // Exactly three HUD special buttons are looked up by name. No CSV hides all of them;
            // otherwise one button per CSV entry is shown, up to three.
            specialButtonObjs = new GameObject[3];
            Transform tr2 = topParam.SP_BtnObj.transform;
            for (int index = 0; index < specialButtonObjs.Length; ++index) {
                specialButtonObjs[index] = tr2.FindChild("ChallengeSpecialButton" + (index + 1)).gameObject;
            }

            // スペシャルボタンのセットアップ
            if (string.IsNullOrEmpty(nowStory.specialPatternCSV)) {
                for (int index = 0; index < specialButtonObjs.Length; ++index) {
                    specialButtonObjs[index].SetActive(false);
                }
            } else {
                List<int> list = ChallengeUtil.CsvToInt(nowStory.specialPatternCSV);
                if (list != null) {
                    for (int index = 0; index < specialButtonObjs.Length; ++index) {
                        if (index < list.Count) {
                            specialButtonObjs[index].SetActive(true);
                            ChallengeSpecialButton button = specialButtonObjs[index].GetComponent<ChallengeSpecialButton>();
                            Torravan.SimpleButtonUtility.GetOrCreate<Torravan.SimpleSpriteButton>(button.buttonTopObj, OnPressSpecial, button);

                            var param = new ChallengeSpecialButton.InitParam();
                            param.info = Torravan.SingletonMono<ChallengeProxy>.instance.GetChallengeSpecialInfo(list[index]);
                            // The boost status is attached only when a status exists at the same
                            // index as the CSV entry.
                            if (repo.challengeSpecialStatuses != null && index < repo.challengeSpecialStatuses.Count) {
                                param.boost = repo.challengeSpecialStatuses[index];
                            }
                            button.Setup(param);
                        } else {
                            specialButtonObjs[index].SetActive(false);
                        }
                    }
                }
            }

        } else { // パワーの変更
            // Later calls only move the gauge's power value; StaminaAnimation uses this each
            // frame.
            headerGauge.SetPower(power);
        }
    }

    private void SetupDaySpecialInfo() {
        Transform tr = topParam.ScheduleObj.transform;
        // Extra turns are the schedule total minus the story's base turns. Example: a total of 12
        // with 10 base turns shows 10 plus 2; with 0 or fewer extra turns only the total is shown.
        int addTurn = repo.turnSchedule.totalTurns - nowStory.trainingTurns;
        if (addTurn > 0) {
            tr.FindChild("BaseTitle").GetComponent<UILabel>().text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.TurnMaxValue2", nowStory.trainingTurns.ToString(), addTurn.ToString()); //合計日数
        } else {
            tr.FindChild("BaseTitle").GetComponent<UILabel>().text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.TurnMaxValue", repo.turnSchedule.totalTurns.ToString()); //合計日数
        }
    }

    /// <summary>
    /// Has no timed step, so WaitSpecialIconDay moves on in the first frame it runs.
    /// </summary>
    private bool UpdateDaySpecialInfo() {
        return true;
    }

    /// <summary>
    /// スペシャル休憩のセットアップ
    /// </summary>
    private void SetupRestSpecialInfo() {
        // Records the start power, the gap to full power and the accident ratio so the refill can
        // be drawn from these values, not from repo.
        startRestSpacialPower = repo.currentPower;
        deltaRestSpacialPower = Torravan.SingletonMono<KadaiProxy>.instance.GetChallengeFullPower() - startRestSpacialPower;
        startRestSpecialAccidentRatio = repo.accidentRatio;
        rateRestSpacialPower = 0f;
    }

    /// <summary>
    /// スペシャル休憩
    /// </summary>
    private bool UpdateRestSpecialInfo() {
        float delta = Time.deltaTime;
        if (delta > LIMIT_DELTA) {
            delta = LIMIT_DELTA;
        }
        // At 1 per second the refill takes about 1 s. The last frame sets full power and zero
        // accident exactly, so truncation cannot leave the gauge one point short.
        rateRestSpacialPower += delta * SPECIALICON_REST_SPEED;
        if (rateRestSpacialPower >= 1.0f) {
            rateRestSpacialPower = 1.0f;

            headerGauge.SetPower(Torravan.SingletonMono<KadaiProxy>.instance.GetChallengeFullPower());
            headerGauge.SetAccident(0);

            return true;
        }
        // Power rises linearly and the accident ratio falls linearly, both truncated to ints.
        var power = startRestSpacialPower + (int)(deltaRestSpacialPower * rateRestSpacialPower);
        headerGauge.SetPower(power);
        var accident = (int)(startRestSpecialAccidentRatio * (1.0f - rateRestSpacialPower));
        headerGauge.SetAccident(accident);

        return false;
    }

    /// <summary>
    /// スペシャルアイコン移動
    /// </summary>
    private bool UpdateMoveSpecialInfo() {
        // A null or empty list counts as finished. This also covers the match case where no free
        // slot was found and nothing was added.
        if (moveSpecialIconList == null) {
            return true;
        }
        if (moveSpecialIconList.Count <= 0) {
            return true;
        }
        float delta = Time.deltaTime;
        if (delta > LIMIT_DELTA) {
            delta = LIMIT_DELTA;
        }
        int endCount = 0;
        for (int index = 0; index < moveSpecialIconList.Count; ++index) {
            MoveSpecialIconInfo info = moveSpecialIconList[index];
            switch (info.mode) {
            // When the delay runs out, the icon snaps to its start position and scale so it does
            // not appear anywhere else before moving.
            case MoveSpecialIconMode.Wait:
                info.delay -= delta;
                if (info.delay <= 0f) {
                    info.delay = 0f;
                    info.mode = MoveSpecialIconMode.Move;
                    info.obj.transform.localPosition = info.srcPos;
                    info.obj.transform.localScale = info.srcScl;
                }
                break;
            case MoveSpecialIconMode.Move:
                info.rate += delta * specialIconSpeed;
                // On arrival the icon snaps to the exact target, hands a copy to the match slot or
                // the plate, and hides the flying object. easeOutExpo reaches only about 0.999 at
                // rate 1, so the snap is what places it exactly.
                if (info.rate > 1f) {
                    info.rate = 1f;
                    info.mode = MoveSpecialIconMode.End;
                    info.obj.transform.localPosition = info.dstPos;
                    info.obj.transform.localScale = info.dstScl;
                    if (info.plateIndex < 0) { // マッチ
                        topParam.specialIconMatchDispObjs[info.iconIndex].SetActive(true);
                        GameObject obj = NGUITools.AddChild(topParam.specialIconMatchDispObjs[info.iconIndex], info.obj);
                        // The copy under the match slot gets scale 1, 1, 0 whatever scale the
                        // flying icon had.
                        obj.transform.localScale = new Vector3(1, 1, 0);
                    } else {
                        trainingPlatewidgetTbl[info.plateIndex].SetSpecialIcon(info.iconIndex, info.obj);
                    }
                    info.obj.SetActive(false);
                } else {
                    float easeRate = easeOutExpo(0f, 1f, info.rate);
                    info.obj.transform.localPosition = info.srcPos + info.deltaPos * easeRate;
                    info.obj.transform.localScale = info.srcScl + info.deltaScl * easeRate;
                }
                break;
            case MoveSpecialIconMode.End:
                // An icon is counted as ended on the frame after it arrives, so the list finishes
                // one frame after the last arrival.
                ++endCount;
                break;
            }
        }
        // When every icon has ended, the flying objects are destroyed and the list is cleared.
        if (endCount == moveSpecialIconList.Count) {
            AllDeleteMoveSpecial();
            return true;
        }
        return false;
    }

    private void AllDeleteMoveSpecial() {
        if (moveSpecialIconList == null) {
            return;
        }
        if (moveSpecialIconList.Count <= 0) {
            return;
        }
        for (int index = 0; index < moveSpecialIconList.Count; ++index) {
            Destroy(moveSpecialIconList[index].obj);
        }
        // Set to null so a later UpdateMoveSpecialInfo call counts as finished at once.
        moveSpecialIconList = null;
    }

    /// <summary>
    /// スペシャルボタン（ＨＵＤ）が押された時
    /// </summary>
    private void OnPressSpecial(object param) {
        // Ignored while a special request is in flight, and also when the pressed special has no
        // reaction.
        if (bSpecialRquest) {
            return;
        }
        selectedSpecialButton = (ChallengeSpecialButton)param;

        iconReaction = ChallengeProxy.GetSpecialIconReaction(selectedSpecialButton.initParam.info);

        if (iconReaction == ChallengeProxy.SpecialIconReaction.None) {
            return; // 未対応なのでスルー
        }

        bSpecialRquest = true;

        // コリジョンマスクを有効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.On();

        // UseSpecial runs on the button before the request, and the request itself is sent by
        // UpdateScene on the next frame through WaitSpecialRequest.
        selectedSpecialButton.UseSpecial();

        mode = Mode.WaitSpecialRequest;
    }

    /// <summary>
    /// スペシャル要請
    /// </summary>
    private void RequestSpailButton() {
        // Sends only the condition id of the pressed button's boost, so this assumes the button
        // was set up with a status.
        dto.ChallengeStatusInDto request = new dto.ChallengeStatusInDto();

        request.activatedSpecials = new List<int>();
        request.activatedSpecials.Add(selectedSpecialButton.initParam.boost.conditionId);

        bSpecialCompleted = false;
        // Handlers are registered right before the request, so the response reaches the special
        // callbacks and not the earlier ones.
        Torravan.SingletonMono<ChallengeProxy>.instance.SetFailedCallback(FailedCallbackForSpecial);
        Torravan.SingletonMono<ChallengeProxy>.instance.SetCompleteCallback(RequestCompletedForSpecial);
        Torravan.SingletonMono<ChallengeProxy>.instance.RequestChallengeSpecial(request);

        mode = Mode.WaitSpecialRequestCompleted;
    }

    private void SetupMatchMoveSpecialIcon(ChallengeSpecialButton button) {
        // The list is created before the free-slot search, so with no free slot an empty list is
        // left and the move ends at once.
        moveSpecialIconList = new List<MoveSpecialIconInfo>();
        MoveSpecialIconInfo info = new MoveSpecialIconInfo();
        int targetIndex = GetFreeSpeicalIconInMatch();
        if (targetIndex < 0) {
            return;
        }
        GameObject targetObj = topParam.specialIconMatchMoveObjs[targetIndex];
        // Copies the button's icon and reparents it under topObj. Unity's parent setter keeps the
        // world position, so srcPos is read in topObj's local space.
        GameObject obj = NGUITools.AddChild(button.IconTopObj, button.IconWidgetObj);
        // 出走の親にぶら下げ
        obj.transform.parent = topParam.topObj.transform;
        info.mode = MoveSpecialIconMode.Wait;
        info.delay = 0f;
        info.obj = obj;
        info.targetObj = targetObj;
        info.plateIndex = -1;
        info.iconIndex = targetIndex;
        info.srcPos = obj.transform.localPosition;
        info.dstPos = targetObj.transform.localPosition;
        info.deltaPos = info.dstPos - info.srcPos;
        info.srcScl = obj.transform.localScale;
        info.dstScl = targetObj.transform.localScale;
        info.deltaScl = info.dstScl - info.srcScl;
        info.rate = 0f;
        moveSpecialIconList.Add(info);
    }

    /// <summary>
    /// Returns the first inactive match slot, or -1. Slots for pending specials were activated in
    /// InitVisual, so the search skips them.
    /// </summary>
    private int GetFreeSpeicalIconInMatch() {
        for (int i = 0; i < topParam.specialIconMatchDispObjs.Length; i++) {
            if (!topParam.specialIconMatchDispObjs[i].activeSelf) {
                return i;
            }
        }
        return -1;
    }

    private void SetupMoveSpecialIcon(ChallengeSpecialButton button) {
        moveSpecialIconList = new List<MoveSpecialIconInfo>();
        float delay = 0f;
        float deltaDelay = SPECIALICON_MOVE_DELAY;
        // Each plate that reports a free slot gets one flying icon. The delay grows by 0.1 s only
        // for icons actually created, so they leave at 0, 0.1 and 0.2 s.
        for (int index = 0; index < trainingPlatewidgetTbl.Length; ++index) {
            MoveSpecialIconInfo info = new MoveSpecialIconInfo();
            int targetIndex = trainingPlatewidgetTbl[index].GetSpecialIconIndex();
            if (targetIndex < 0) {
                continue;
            }
            GameObject targetObj = null;
            // Only plate indexes 0..2 map to slot arrays; any other index leaves targetObj null
            // and is skipped.
            switch (index) {
            case 0:
                targetObj = topParam.specialIcon1Objs[targetIndex];
                break;
            case 1:
                targetObj = topParam.specialIcon2Objs[targetIndex];
                break;
            case 2:
                targetObj = topParam.specialIcon3Objs[targetIndex];
                break;
            }
            if (targetObj == null) {
                continue;
            }
            GameObject obj = NGUITools.AddChild(button.IconTopObj, button.IconWidgetObj);
            // 練習プレートの親にぶら下げ
            obj.transform.parent = topParam.topObj.transform;
            info.mode = MoveSpecialIconMode.Wait;
            info.delay = delay;
            info.obj = obj;
            info.targetObj = targetObj;
            info.plateIndex = index;
            info.iconIndex = targetIndex;
            info.srcPos = obj.transform.localPosition;
            info.dstPos = targetObj.transform.localPosition;
            info.deltaPos = info.dstPos - info.srcPos;
            info.srcScl = obj.transform.localScale;
            info.dstScl = targetObj.transform.localScale;
            info.deltaScl = info.dstScl - info.srcScl;
            info.rate = 0f;
            moveSpecialIconList.Add(info);
            delay += deltaDelay;
        }
    }

    /// <summary>
    /// Returns start + (end - start) * (1 - 2^(-10 * value)). For example, value 0.5 gives 0.96875
    /// of the way, so most of the motion happens early.
    /// </summary>
    private float easeOutExpo(float start, float end, float value) {
        end -= start;
        return end * (-Mathf.Pow(2f, -10f * value) + 1) + start;
    }

    private void UpdateRoadAnim() {
        switch (roadAnimMode) {
        case RoadAnimMode.None:
            break;
        // Advances at 2 per second with capped delta. Past 1 it snaps to the end position and
        // switches to Today, which plays on the next call.
        case RoadAnimMode.Move:
            float delta = Time.deltaTime;
            if (delta > LIMIT_DELTA) {
                delta = LIMIT_DELTA;
            }
            roadAnimRate += delta * roadAnimSpeed;
            if (roadAnimRate > 1f) {
                roadAnimRate = 1f;
                roadAnimMode = RoadAnimMode.Today;
                topParam.roadTopObj.transform.localPosition = roadAnimEndPos;
            } else {
                float easeRate = easeOutExpo(0f, 1f, roadAnimRate);
                topParam.roadTopObj.transform.localPosition = roadAnimStartPos + roadAnimDeltaPos * easeRate;
            }
            break;
        case RoadAnimMode.Today:
            // Plays once, then End lets Intro2 hand over to mainMode.
            topParam.animCtrlToday.Play();
            roadAnimMode = RoadAnimMode.End;
            break;
        case RoadAnimMode.End:
            break;
        }
    }

    protected override bool UpdateScene() {

        switch (mode) {
            case Mode.Wait:
                if( bFadeInEnd ) {
                    mode = Mode.Intro1;
                }
                break;
            case Mode.Intro1:
            {
                // Counts down the plate slide-in wait so the road animation starts after the
                // plates have arrived.
                float delta = Time.deltaTime;
                if (delta > LIMIT_DELTA) {
                    delta = LIMIT_DELTA;
                }
                waitPlateWidgetAnimTime -= delta;
                if (waitPlateWidgetAnimTime <= 0f) {
                    mode = Mode.Intro2;
                }
            }
                break;
            case Mode.Intro2:
                UpdateRoadAnim();
                // The mask set in InitVisual is released only after the road and today animations
                // finish.
                if (roadAnimMode == RoadAnimMode.End) {
                    // コリジョンマスクを解除
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    mode = mainMode;
                }
                break;
            case Mode.MatchSelect:
                break;
            case Mode.Normal:
                break;
            case Mode.StaminaAnimation:
                // Uses raw Time.deltaTime, unlike the other animations. At 1 the mode moves to
                // WaitKadaiTraining, and this frame still draws the final value.
                staminaRate += Time.deltaTime * STAMINA_ANIME_SPEED;
                if (staminaRate >= 1.0f) {
                    mode = Mode.WaitKadaiTraining;
                    staminaRate = 1.0f;
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                }
                {
                    // Interpolates from preStamina by the negative delta. Example: 20 power and a
                    // cost of 30 gives delta -20, so the gauge goes 20 to 0.
                    float value = preStamina + (staminaDelta * staminaRate);
                    UpdateStatus(false, (int)value);
                }
                break;

            case Mode.WaitKadaiTraining:
                if (bCompletedForKadaiTraining) {
                    // コリジョンマスクを無効化
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    onTraining = false;
                    mode = Mode.End;
                    isFinish = true;
                    // Leaving the scene requires the training response, and the stamina animation
                    // must already have ended to get here.
                    nextSceneName = Torravan.SceneManager.SceneName.ChallengeTraining; // 自分で滑り込ませるのでNextSceneは自分に渡す
                }
                break;
            case Mode.WaitRestCompleted:
                // Leaves only when the rest response has arrived and the chosen plate's slide-out
                // has finished.
                if (bRestCompleted && trainingPlatewidgetTbl[selectedTrainingIndex].IsSlideEnd()) {
                    // コリジョンマスクを無効化
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    mode = Mode.End;
                    isFinish = true;
                    nextSceneName = Torravan.SceneManager.SceneName.ChallengeRest; // 自分で滑り込ませるのでNextSceneは自分に渡す
                }
                break;
            case Mode.WaitShuffle:
                if (bShuffleCompleted) {
                    // 説明の通り、一度全体を非表示に
                    Torravan.SingletonMono<ChallengeProxy>.instance.ChallengeChangeTraining = ChallengeProxy.ChangeTraining.All;
                    for (int index = 0; index < TRAINING_NUM; ++index) {
                        // Plates slide out in order with a 0.15 s pause first. Example: plate
                        // delays of 0.15, 0.275 and 0.4 s.
                        trainingPlatewidgetTbl[index].SlideOut(DELAY_SLIDE_OUT * index + SHUFFLE_DELAY);
                    }
                    mode = Mode.WaitShuffleSlide;
                }
                break;
            case Mode.WaitShuffleSlide:
                {
                    // Waits until every plate reports its slide has ended.
                    bool bPlateRq = true;
                    for (int index = 0; index < TRAINING_NUM; ++index) {
                        if (trainingPlatewidgetTbl[index].IsSlideEnd()) { } else {
                            bPlateRq = false;
                            break;
                        }
                    }
                    if (bPlateRq) {
                        // コリジョンマスクを無効化
                        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();

                        bShuffleRquest = false;
                        mode = Mode.End;
                        isFinish = true;
                        // After a shuffle the scene reloads itself, unless the next turn is the
                        // last, in which case it goes to the finish scene.
                        if (ChallengeUtil.IsNextLastTurn(repo)) {
                            nextSceneName = Torravan.SceneManager.SceneName.ChallengeTrainingFinish;
                        } else { // 自分で滑り込ませるのでNextSceneは自分に渡す
                            nextSceneName = Torravan.SceneManager.SceneName.ChallengeTrainingSelect;
                        }
                    }
                }
                break;
            case Mode.WaitSpecialRequest: // スペシャルアイコンボタンから移行
                // Sends the special request one frame after the press. RequestSpailButton already
                // sets the next mode; the line after it sets the same value.
                RequestSpailButton();
                mode = Mode.WaitSpecialRequestCompleted;
                break;
            case Mode.WaitSpecialRequestCompleted:
                // The callback sets the flag only for a challenge_status command. The reaction
                // chosen at press time then picks the animation: icon flight, refill, or day
                // extension.
                if (bSpecialCompleted) {
                    bSpecialRquest = false;
                    switch (iconReaction) {
                    case ChallengeProxy.SpecialIconReaction.None:
                        mode = Mode.Normal;
                        break;
                    case ChallengeProxy.SpecialIconReaction.Training:
                        // On match turns icons fly to the match panel; otherwise they fly to the
                        // plates.
                        if (ChallengeUtil.IsNowTurnMatch(repo)) {
                            SetupMatchMoveSpecialIcon(selectedSpecialButton);
                        } else {
                            SetupMoveSpecialIcon(selectedSpecialButton);
                        }
                        mode = Mode.WaitSpecialIconMove;
                        break;
                    case ChallengeProxy.SpecialIconReaction.Rest:
                        SetupRestSpecialInfo();
                        mode = Mode.WaitSpecialIconRest;
                        break;
                    case ChallengeProxy.SpecialIconReaction.Day:
                        mode = Mode.WaitSpecialIconDay;
                        break;
                    }
                }
                break;
            case Mode.WaitSpecialIconMove:
                if (UpdateMoveSpecialInfo()) {
                    // After the icons land, the updated report from the special response replaces
                    // repo, so buttons, header and plates are redrawn from it.
                    repo = Torravan.SingletonMono<ChallengeProxy>.instance.challengeStatusOutDto.report;
                    ResetupSpecialButtons();
                    ResetupHeader();
                    // Plates are only rebuilt on training turns, because trainingPlatewidgetTbl
                    // exists only then.
                    if (!ChallengeUtil.IsNowTurnMatch(repo)) {
                        ResetupChallengeTrainingSelectPlateWidget();
                    }
                    // コリジョンマスクを無効化
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    mode = Mode.Normal;
                }
                break;
            case Mode.WaitSpecialIconRest:
                // After the refill, the new report replaces repo and the header is rebuilt from
                // it.
                if (UpdateRestSpecialInfo()) {
                    repo = Torravan.SingletonMono<ChallengeProxy>.instance.challengeStatusOutDto.report;
                    ResetupSpecialButtons();
                    ResetupHeader();
                    // コリジョンマスクを無効化
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    mode = Mode.Normal;
                }
                break;
            case Mode.WaitSpecialIconDay:
                if (UpdateDaySpecialInfo()) {
                    // The new report may hold a larger schedule, so the day total is rewritten and
                    // any newly valid road slots fade in before returning to Normal.
                    repo = Torravan.SingletonMono<ChallengeProxy>.instance.challengeStatusOutDto.report;
                    SetupDaySpecialInfo();
                    ResetupSpecialButtons();
                    if (ResetupTurnSchedule()) {
                        addRoadRate = 0f;
                        mode = Mode.WaitSpecialIconDayAddRoad;
                    } else {
                        // コリジョンマスクを無効化
                        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                        mode = Mode.Normal;
                    }
                }
                break;
            case Mode.WaitSpecialIconDayAddRoad:
                if (UpdateDayAddRoad()) {
                    // コリジョンマスクを無効化
                    Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
                    mode = Mode.Normal;
                }
                break;
            case Mode.End:
                break;
        }
        // Returning true tells the base scene to finish; FinishScene then changes to
        // nextSceneName.
        return isFinish;
    }

    private bool UpdateDayAddRoad() {
        bool isEnd = false;
        float delta = Time.deltaTime;
        if (delta > LIMIT_DELTA) {
            delta = LIMIT_DELTA;
        }
        // Fades every collected slot together. At the end alpha is set to exactly 1 so the last
        // frame does not stop short.
        addRoadRate += delta * addRoadSpeed;
        if (addRoadRate >= 1f) {
            // addRoadList is not cleared after the fade, so slots collected by an earlier Day
            // special get alpha set again.
            for (int index = 0; index < addRoadList.Count; ++index) {
                UIWidget widget = addRoadList[index].GetComponent<UIWidget>();
                widget.alpha = 1f;
            }
            addRoadRate = 1f;
            isEnd = true;
        } else {
            for (int index = 0; index < addRoadList.Count; ++index) {
                UIWidget widget = addRoadList[index].GetComponent<UIWidget>();
                widget.alpha = addRoadRate;
            }
        }
        return isEnd;
    }

    /// <summary>
    /// Uses the same window as UpdateStatus, starting two days before today, but without hiding
    /// slots first. Only days that SetLoad newly shows, such as those opened by a larger total, are
    /// collected. Returns true when any were added.
    /// </summary>
    private bool ResetupTurnSchedule() {
        int dispDay = repo.turnSchedule.currentTurn;
        int offset = dispDay - 2;
        GameObject[] logList = topParam.roadObjs;
        for (int index = 0; index < DISP_DAY; ++index, ++offset) {
            if (offset <= 0) {
                continue; //伏せる
            }
            // Passes forAddedDay so new slots start at alpha 0 for the fade.
            if (SetLoad(logList[index], offset, true)) {
                if (addRoadList == null) {
                    addRoadList = new List<GameObject>();
                }
                addRoadList.Add(logList[index]);
            }
        }
        if (addRoadList != null && addRoadList.Count > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the same header parameters as the first UpdateStatus from the refreshed repo, but
    /// calls Resetup on the existing gauge.
    /// </summary>
    private void ResetupHeader() {
        ChallengeProxy.ChallengeKadai challengeKadai = Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[0];
        var param = new ChallengeHeaderGauge.InitParam();
        param.accidentRatio = repo.accidentRatio;
        param.nowPower = repo.currentPower;
        param.maxPower = Torravan.SingletonMono<KadaiProxy>.instance.GetChallengeFullPower();
        param.ballNum = repo.balls;
        param.ticketNum = repo.tickets;
        param.player = challengeKadai.playerKadai.player;
        param.limitXp = challengeKadai.playerKadai.configKadaiItemRarity.xpToActivate;
        param.xp = ChallengeProxy.GetKadaiXpWithPsuedo(challengeKadai.playerKadai);
        param.playerKadai = challengeKadai.playerKadai; // 突貫仕様
        headerGauge.Resetup(param);
    }

    /// <summary>
    /// Repeats InitVisual's pending-special extraction and plate setup from the refreshed repo,
    /// with slide-in off. Button handlers are not rebound.
    /// </summary>
    private void ResetupChallengeTrainingSelectPlateWidget() {
        // スペシャル出走分を取り出しておく
        var specialList = new List<int>();

        List<int> pattern = ChallengeUtil.CsvToInt(nowStory.specialPatternCSV);
        if (pattern != null) {
            for (int index = 0; index < pattern.Count; ++index) {
                if (repo.challengeSpecialStatuses != null && index < repo.challengeSpecialStatuses.Count) {
                    switch ((dto.BoostActiveType)repo.challengeSpecialStatuses[index].status) {
                        case dto.BoostActiveType.NONE:
                        case dto.BoostActiveType.DONE:
                        case dto.BoostActiveType.CAUGHT:
                        case dto.BoostActiveType.ACCIDENT:
                        case dto.BoostActiveType.LOCKED:
                        default:
                            break;
                        case dto.BoostActiveType.PENDING: // チーム練習スペシャル判定仕様変更対応
                            specialList.Add(pattern[index]);
                            break;
                    }
                }
            }
        }

        // アニメさせるかどうか（すでにアニメしている場合は再度アニメさせない）
        bool isAccident = repo.kadaiSelectedForTraining.recoveryCount > 0;

        for (int index = 0; index < TRAINING_NUM; ++index) {
            if (index < repo.trainingMenu.Count) {
                int id = repo.trainingMenu[index].id;

                var param = new ChallengeTrainingSelectPlateWidget.InitParam();
                param.trainingOption = repo.trainingMenu[index];
                param.trainingSettings = Torravan.SingletonMono<ChallengeProxy>.instance.GetConfigTrainingSettings(id);
                param.challengeSpecialStatuses = repo.challengeSpecialStatuses;
                param.bAccident = isAccident;
                param.recoveryCount = repo.kadaiSelectedForTraining.recoveryCount;
                param.level = repo.trainingMenu[index].trainingLevel;
                param.specialTbl = specialList;
                param.slideIn = false;
                // The second argument is true here and false in InitVisual.
                trainingPlatewidgetTbl[index].Setup(param, true);
            }
        }
    }

    private void ResetupSpecialButtons() {
        // Only visible buttons are updated, and only when a status exists at the same index.
        for (int index = 0; index < specialButtonObjs.Length; ++index) {
            if (specialButtonObjs[index].activeSelf) {
                ChallengeSpecialButton button = specialButtonObjs[index].GetComponent<ChallengeSpecialButton>();
                if (repo.challengeSpecialStatuses != null && index < repo.challengeSpecialStatuses.Count) {
                    button.SetBoostActive(repo.challengeSpecialStatuses[index]);
                }
            }
        }
    }

    /// <summary>
    /// シーン描画終了
    /// </summary>
    protected override void FinishedFadeInScene() { 
        // Releases Mode.Wait so the intro can start.
        bFadeInEnd = true;
    }

    /// <summary>
    /// シーン終了 続くシーンの演出(フェードアウト等)が始まる直前
    /// </summary>
    protected override void FinishScene() {
        // 画面遷移動画を再生させないシーンを追加
        bool isMoviePlay = nextSceneName != Torravan.SceneManager.SceneName.ChallengeRest &&
                           nextSceneName != Torravan.SceneManager.SceneName.ChallengeTrainingSelect &&
                           nextSceneName != Torravan.SceneManager.SceneName.ChallengeTraining;
        Torravan.SingletonMono<Torravan.SceneManager>.instance.ChangeScene(nextSceneName, isMoviePlay);
    }

    // チャレンジ中断ダイアログ
    void OnClickQuitDialog(object param) { // ボタン押された
        // The dialog passes the button position as a boxed int, so it is unboxed to int before the
        // enum cast.
        DialogYesNo.ButtonPosition position = (DialogYesNo.ButtonPosition)(int)param;
        switch (position) {
        case DialogYesNo.ButtonPosition.Right: // はい
            DialogBase.CurrentClose();
            // Home does not use the training manager, so it is destroyed before leaving.
            if (Torravan.SingletonMono<TrainingJuegoSceneManager>.instance != null) { //次の画面はTrainingJuegoを使わないので，とりあえず．
                TrainingJuegoSceneManager.Destroy();
            }
            isFinish = true;
            nextSceneName = Torravan.SceneManager.SceneName.Home;
            break;
        case DialogYesNo.ButtonPosition.Left: // いいえ
            break;
        }
    }

    /// <summary>
    /// 中断ボタンが押された
    /// </summary>
    void OnPressQuitButton(object param) {
        // The same handler is passed for both buttons, and the button position decides the
        // outcome.
        DialogYesNo.InitParam dialogParam = DialogYesNo.InitParam.Create(DialogBase.InitParam.defaultSize
            , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Training.Dialog.QuitTitle")
            , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Training.Dialog.QuitMessage")
            , OnClickQuitDialog, OnClickQuitDialog, null, null, "Normal", null);
        DialogYesNo.Create(gameObject, dialogParam);
    }

    /// <summary>
    /// シャッフルボタンが押された
    /// </summary>
    void OnPressShuffleButton(object param) {
        // A second press is ignored until the first shuffle fails or its slide-out finishes.
        if (bShuffleRquest == false) {
            // コリジョンマスクを有効化
            Torravan.SingletonMono<MenuCollisionMask>.instance.On();
            bShuffleRquest = true;
            bShuffleCompleted = false;
            Torravan.SingletonMono<ChallengeProxy>.instance.SetFailedCallback(FailedCallbackForShuffle);
            Torravan.SingletonMono<ChallengeProxy>.instance.SetCompleteCallback(RequestCompletedForShuffle);
            Torravan.SingletonMono<ChallengeProxy>.instance.RequestShuffleChallenge();
            mode = Mode.WaitShuffle;
        }
    }

    /// <summary>
    /// スペシャルガイド
    /// </summary>
    void OnPressSpecialInfoButton(object param) {
        ChallengeSpecialDialog.InitParam dialogParam = ChallengeSpecialDialog.InitParam.Create
            (Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.Dialog.SpeicalTitle"), nowStory.specialPatternCSV, OnClickDialogButton);

        ChallengeSpecialDialog.Create(gameObject, dialogParam);
    }

    /// <summary>
    /// 出走が押された
    /// </summary>
    void OnPressMatch(object param) {
        // Ignores presses once the scene is already leaving.
        if (isFinish) {
            return;
        }
        if (Torravan.SingletonMono<TrainingJuegoSceneManager>.instance != null) {
            TrainingJuegoSceneManager.Destroy();
        }
        // Stores the first match turn, story and current turn on MatchProxy as an exhibition match
        // for the match setting scene.
        Torravan.SingletonMono<MatchProxy>.instance.exhibitionMatchId = repo.matchTurns[0].id;
        Torravan.SingletonMono<MatchProxy>.instance.exhibitionStoryId = nowStory.id;
        Torravan.SingletonMono<MatchProxy>.instance.exhibitionTurnNo = repo.turnSchedule.currentTurn;
        Torravan.SingletonMono<MatchProxy>.instance.exhibitionOpponent = repo.matchTurns[0].opponent;
        Torravan.SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Exhibition;
        nextSceneName = Torravan.SceneManager.SceneName.MatchSetting;
        isFinish = true;
    }

    void OnPressRest(object param) {
        // The parameter is the plate index bound when the button was created.
        selectedTrainingIndex = (int)param;

        dto.TrainingOption action = repo.trainingMenu[selectedTrainingIndex];
        //最大スタミナの状態でチャレンジ休憩ボタンを押すとエラーになるため暫定処理（ER191）
        int maxStamina = Torravan.SingletonMono<KadaiProxy>.instance.GetChallengeFullPower();
        // At or above full power the rest request is not sent; a dialog is shown, and its OK
        // clears onTraining.
        if (repo.currentPower >= maxStamina) {
            DialogOk.InitParam dialogParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize
                , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.Dialog.FullStaminaTitle")
                , Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.Dialog.FullStaminaMessage")
                , OnClickDialogButton, null);
            DialogOk.Create(gameObject, dialogParam);
        } else {
            // The plate slides out while the request is pending; WaitRestCompleted waits for both
            // to finish.
            trainingPlatewidgetTbl[selectedTrainingIndex].SlideOut(0f);
            // コリジョンマスクを有効化
            Torravan.SingletonMono<MenuCollisionMask>.instance.On();

            dto.RestChallengeInDto request = new dto.RestChallengeInDto();
            request.storyId = nowStory.id;
            request.settingsId = action.id;
            Torravan.DebugUtils.Log("SEND REST CHALLENGE");
            Torravan.DebugUtils.Log("storyId=" + request.storyId);
            Torravan.DebugUtils.Log("settingsId=" + request.settingsId);
            Torravan.DebugUtils.Log("trainingType=" + action.trainingType);

            bRestCompleted = false;
            Torravan.SingletonMono<ChallengeProxy>.instance.SetFailedCallback(FailedCallbackForRestChallenge);
            Torravan.SingletonMono<ChallengeProxy>.instance.SetCompleteCallback(RequestCompletedForRestChallenge);
            Torravan.SingletonMono<ChallengeProxy>.instance.RequestRestChallenge(request);

            mode = Mode.WaitRestCompleted;
        }
    }

    /// <summary>
    /// 練習が押された
    /// </summary>
    void OnPressTraining(object param) {
        // onTraining blocks a second press from starting a second request.
        if (onTraining) {
            return;
        }
        onTraining = true;

        //「せっかく」のAPIのリクエストの瞬間に押せるのを防止
        selectedTrainingIndex = (int)param;

        dto.TrainingOption action = repo.trainingMenu[selectedTrainingIndex];

        if (!Torravan.SingletonMono<TutorialProxy>.instance.IsTutorialFinished) {
            Torravan.SingletonMono<TutorialHelper>.instance.HideAll();
        }

        // The plate slides out before the rest check, so a rest entry reaching OnPressRest slides
        // out there again.
        trainingPlatewidgetTbl[selectedTrainingIndex].SlideOut(0f);
        if (ChallengeUtil.IsTrainingTypeRest(action.trainingType)) {
            OnPressRest(param);
        } else {
            // スタミナ足りないときでも練習できるようにする
            // コリジョンマスクを有効化
            Torravan.SingletonMono<MenuCollisionMask>.instance.On();

            dto.KadaiTrainingInDto request = new dto.KadaiTrainingInDto();
            request.selectedKadai = Torravan.SingletonMono<ChallengeProxy>.instance.MakeKadaiSelectedForTrainingFromChallengeKadai(Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[0]);
            request.storyId = nowStory.id;
            request.turn = repo.turnSchedule.currentTurn;
            request.settingsId = action.id;

            Torravan.DebugUtils.Log("SEND KADAI TRAINING");
            Torravan.DebugUtils.Log("selectedKadai.kadaiSkillId=" + request.selectedKadai.kadaiSkillId);
            Torravan.DebugUtils.Log("selectedKadai.playerInvId=" + request.selectedKadai.playerInvId);
            Torravan.DebugUtils.Log("storyId=" + request.storyId);
            Torravan.DebugUtils.Log("settingsId=" + request.settingsId);
            Torravan.DebugUtils.Log("turn=" + request.turn);

            bCompletedForKadaiTraining = false;
            // The stamina countdown starts before the request is sent. The scene leaves only after
            // both the countdown and the response finish.
            StartStaminaAnimation(action.requiredPower); //!< スタミナアニメーションを先に実行

            Torravan.SingletonMono<ChallengeProxy>.instance.SetFailedCallback(FailedCallbackForKadaiTraining);
            Torravan.SingletonMono<ChallengeProxy>.instance.SetCompleteCallback(RequestCompletedForKadaiTraining);
            Torravan.SingletonMono<ChallengeProxy>.instance.RequestKadaiTraining(request);
            // training前の情報入れる．trainingJuego画像変更のため．
            Torravan.SingletonMono<ChallengeProxy>.instance.selectedTrainingOption = action;
        }

    }
    /// <summary>
    /// Progress of the stamina countdown from 0 to 1, advanced in StaminaAnimation.
    /// </summary>
    float staminaRate;
    /// <summary>
    /// Negative amount to subtract from preStamina over the countdown.
    /// </summary>
    float staminaDelta;
    int preStamina; //!<スタミナアニメーション前のスタミナ

    /// <summary>
    /// スタミナアニメーションを実行する
    /// </summary>
    /// <param name="usePower">要スタミナ</param>
    void StartStaminaAnimation(float usePower) {
        // コリジョンマスクを有効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.On();

        staminaRate = 0f;
        // The drop is capped at the current power so the gauge never goes below zero. Example:
        // cost 30 with 20 power gives a delta of -20.
        if (usePower > repo.currentPower) {
            staminaDelta = -repo.currentPower;
        } else {
            staminaDelta = -usePower;
        }
        preStamina = repo.currentPower;
        mode = Mode.StaminaAnimation;
    }

    /// <summary>
    /// エラー後のＯＫボタンを押された
    /// </summary>
    public void OnClickErrorDialogButton(object param) {
        // Hides the communication mark that may still be shown, then closes the dialog and
        // finishes the scene toward Title.
        Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp(false);

        DialogBase.CurrentClose();
        isFinish = true;
        nextSceneName = Torravan.SceneManager.SceneName.Title;
    }
    /// <summary>
    /// ダイアログのＯＫボタン
    /// </summary>
    public void OnClickDialogButton( object param ) {
        DialogBase.CurrentClose();
        // Also reopens training presses after the full-stamina dialog or the special guide dialog.
        onTraining = false;
    }

    // 以下はリクエスト生成時登録したコールバック

    /// <summary>
    /// チャレンジ情報要請完了
    /// </summary>
    public void RequestCompletedForChallengeStatus(HttpCommand command, dto.BaseDto result) {
        // Only the challenge_status command fills repo; other commands routed here are ignored.
        if (command == HttpCommand.challenge_status) {
            repo = Torravan.SingletonMono<ChallengeProxy>.instance.challengeStatusOutDto.report;
        }
    }
    /// <summary>
    /// チャレンジ休憩完了
    /// </summary>
    public void RequestCompletedForRestChallenge(HttpCommand command, dto.BaseDto result) {
        if (command == HttpCommand.rest_challenge) {
            bRestCompleted = true;
        }
    }
    /// <summary>
    /// シャッフル完了
    /// </summary>
    public void RequestCompletedForShuffle(HttpCommand command, dto.BaseDto result) {
        if (command == HttpCommand.challenge_shuffling) {
            bShuffleCompleted = true;
        }
    }
    public void RequestCompletedForSpecial(HttpCommand command, dto.BaseDto result) { 
        // The special request completes through a challenge_status command. The flag is what
        // WaitSpecialRequestCompleted polls.
        if (command == HttpCommand.challenge_status) {
            bSpecialCompleted = true;
        }
    }

    /// <summary>
    /// チャレンジ休憩失敗
    /// </summary>
    /// <param name="param"></param>
    public void FailedCallbackForRestChallenge(object param) {
        // コリジョンマスクを無効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
        onTraining = false;
    }
    /// <summary>
    /// 課題トレーニング失敗
    /// </summary>
    /// <param name="param"></param>
    public void FailedCallbackForKadaiTraining(object param) {
        // コリジョンマスクを無効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
        onTraining = false;
    }
    /// <summary>
    /// スペシャル失敗
    /// </summary>
    /// <param name="param"></param>
    public void FailedCallbackForSpecial(object param) {
        // コリジョンマスクを無効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
        // Lets the special buttons be pressed again and returns to Normal.
        bSpecialRquest = false;
        mode = Mode.Normal;
    }
    /// <summary>
    /// シャッフル失敗
    /// </summary>
    /// <param name="param"></param>
    public void FailedCallbackForShuffle(object param) {
        // コリジョンマスクを無効化
        Torravan.SingletonMono<MenuCollisionMask>.instance.Off();
        // Clears both shuffle flags so the button works again, and forces every plate to its
        // slide-end state.
        mode = Mode.Normal;
        bShuffleCompleted = false;
        bShuffleRquest = false;
        // 強制的に非表示にする
        for (int index = 0; index < TRAINING_NUM; ++index) {
            trainingPlatewidgetTbl[index].ForceSlideEnd();
        }
    }

    /// <summary>
    /// 課題トレーニング完了
    /// </summary>
    public void RequestCompletedForKadaiTraining(HttpCommand command, dto.BaseDto result) {
        if (command == HttpCommand.kadai_training) {
            dto.KadaiTrainingOutDto response = Torravan.SingletonMono<ChallengeProxy>.instance.kadaiTrainingOutDto;
            dto.EndTrainingReport trainingReport = response.endTrainingReport;

            // Stores the trained plate's index so the next load of this scene slides in only that
            // plate.
            SetChallengeChangeTrainingIndex(selectedTrainingIndex); //練習のインデックなのでちゃんとセットできるかテストする

            Torravan.DebugUtils.Log("RECEIVED KADAI TRAINING");
            Torravan.DebugUtils.Log("balls=" + trainingReport.balls);
            Torravan.DebugUtils.Log("successLevel=" + trainingReport.successLevel);
            Torravan.DebugUtils.Log("tickets=" + trainingReport.tickets);
            Torravan.DebugUtils.Log("trainee.kadaiSkillId=" + trainingReport.trainee.kadaiSkillId);
            Torravan.DebugUtils.Log("trainee.playerInvId=" + trainingReport.trainee.playerInvId);
            Torravan.DebugUtils.Log("trainingPts=" + trainingReport.trainingPts);

            // 経験値計算のためプレイヤー課題を取り出しておく
            int index = Torravan.SingletonMono<ChallengeProxy>.instance.GetChallengeKadaiBySkillIdAndPlayerInvId(trainingReport.trainee);
            Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai = Torravan.SingletonMono<ChallengeProxy>.instance.SelectedChallengeKadaiList[index];

            {
                KadaiProxy.PlayerKadai playerKadai = Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.playerKadai;
                // XP and achieved state are recorded before the update. The achieved state counts
                // pseudo XP, so XpCalc can compare before and after.
                Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preXp = ChallengeProxy.GetKadaiXpWithPsuedo(playerKadai);
                Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preAchieved = playerKadai.kadai.achieved || playerKadai.kadai.psuedoXpAchieved;
                playerKadai = ChallengeUtil.UpdatePlayerKadaiKadaiData(playerKadai); // ここではプレイヤー課題の更新
                int xp = ChallengeProxy.GetKadaiXpWithPsuedo(playerKadai);
                bool achieved = playerKadai.kadai.achieved;
                Torravan.DebugUtils.Log("XP: " + Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preXp + " -> " + xp);
                Torravan.DebugUtils.Log("Achieved: " + Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preAchieved + " -> " + achieved);
                // XpCalc gets the updated player kadai, the training points and the pre-update
                // values.
                Torravan.SingletonMono<ChallengeProxy>.instance.xpCalc = new ChallengeProxy.XpCalc(playerKadai, trainingReport.trainingPts, Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preXp, Torravan.SingletonMono<ChallengeProxy>.instance.TrainingChallengeKadai.preAchieved);
            }
            // Set last, so WaitKadaiTraining leaves only after the XP data is ready.
            bCompletedForKadaiTraining = true;
        }
    }
}
