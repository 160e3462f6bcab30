/*
 * Builds the pre-match sequence for a match scene, runs it frame by frame, and reports the result
 * when the match ends. Create adds the component, and Init hides the playback and skip buttons,
 * refreshes the deck, and creates the match managers under the "JuegoScene" child of the current
 * scene. UpdateScene advances a step machine: it waits for manager initialization, then shows the
 * advertisement and the starting lineup, then starts the scene. After each step, TapHandler turns
 * a mouse press into a skip request. FinishMatch reads both scores and either returns at once in
 * edit mode or sends the result over HTTP, and BackToPreviousScreen then sets isFinish.
 */
using UnityEngine;
using FOX3api;
using Torravan;
using NorroLin.UI;

namespace NorroLin
{
  /**
   * マッチ全体の管理
   */
  public class MatchManager : SingletonMono<MatchManager>
  {
    /// <summary>
    /// Steps of UpdateScene's state machine. Each Wait step only idles; it is left through a
    /// MatchUIManager completion callback, the isSkip flag, or TurnSummary progress.
    /// </summary>
    private enum Step
    {
      Init,           /* Temp:       初期化  */
      Advertise,      /* Temp:       広告表示  */
      WaitAdvertise,  /* Temp:       広告表示待ち  */
      StartingLineup, /* Temp:       スターティングラインナップ表示  */
      WaitStartingLineup,
      Start,          /* Temp:       コート遷移開始＆UI表示  */
      WaitSkip,       /* Temp:       スキップ待ち  */
      End             /* Temp:       終了  */
    }

    /// <summary>
    /// With no initializer this starts at Init, the enum's first value.
    /// </summary>
    private MatchManager.Step step;
    /// <summary>
    /// Set to true only by BackToPreviousScreen. That runs directly in edit mode, and otherwise
    /// from the HTTP completion callback.
    /// </summary>
    public bool isFinish = false;
    public GameObject juegoScene;
    /// <summary>
    /// Skip request set by TapHandler and never cleared here, so once set, every later step takes
    /// its skip branch.
    /// </summary>
    private bool isSkip = false;
    private MatchSpeedPlaybackButton playbackButton;
    private SimpleSpriteButton skipButton;

    /// <summary>
    /// Init is private and runs only from here, so a MatchManager added with AddComponent alone
    /// would have no buttons and no scene managers.
    /// </summary>
    public static MatchManager Create(GameObject go)
    {
      MatchManager mgr = go.AddComponent<MatchManager>();
      mgr.Init();
      return mgr;
    }

    private void Init()
    {
      bool isDispDebug = Config.systemConfig.isDebugDisp;
      GameObject obj2 = SingletonMono<SceneManager>.instance.GetNowSceneUI();

      // UIカメラ
      if (!GameConfig.norroLinConfig.isDispUI)
      {
        // FinishMatch re-enables this camera whichever way the match ends.
        Camera uiCamera = SingletonMono<UIManager>.instance.uiCamera.gameObject.GetComponent<Camera>();
        uiCamera.enabled = false;
      }

      // Passing false turns collision back on between these layer pairs, undoing any earlier
      // ignore setting for them.
      Physics.IgnoreLayerCollision(10, 10, false);

      Physics.IgnoreLayerCollision(17, 10, false);
      Physics.IgnoreLayerCollision(17, 12, false);

      // The buttons end up hidden; other code must call SetPlaybackButtonVisible or
      // SetSkipButtonVisible to show them.
      InitPlaySpeedButton();

      MatchWork matchWork = SingletonMono<MatchWork>.instance;
      matchWork.UpdateDeck();

      // JuegoScene生成
      GameObject nowSceneObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
      // If the current scene has no direct child named "JuegoScene", this is null and the
      // gameObject access below throws.
      Transform juegoSceneTransform = nowSceneObject.transform.FindChild("JuegoScene");

      transform.SetParent(gameObject.transform);
      // UpdateScene's Init step waits until the JuegoSceneManager and StadiumManager created here
      // report isInit.
      CreateJuegoSceneObject(juegoSceneTransform.gameObject);
      juegoScene = juegoSceneTransform.gameObject;

      // 演出管理クラス
      MatchSceneManager.Create(this.gameObject);
    }

    /// <summary>
    /// Adds the per-match managers to parent. ChallengeEffectManager is the one exception: it goes
    /// on this component's own GameObject.
    /// </summary>
    private void CreateJuegoSceneObject(GameObject parent)
    {
      // キャラクター
      PlayerModelManager.Create(parent);

      // スタジアム
      StadiumManager.Create(parent);

      StadiumDataManager.Create(parent);

      // 特殊ゲーム前後のエフェクト演出管理
      ChallengeEffectManager.Create(gameObject);

      // カメラ管理
      JuegoCameraManager.Create(parent);

      // フレームイベント管理
      FrameEventManager.Create(parent);

      // カメライベント管理
      CameraEventManager.Create(parent);

      // JuegoSceneManager
      JuegoSceneManager.Create(parent, null, null, false);
    }

    private void InitPlaySpeedButton()
    {
      GameObject nowSceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI();
      Transform playbackTrans = nowSceneUI.transform.FindChild("Playback");

      var buttonSpeedGO = playbackTrans.FindChild("ButtonSpeed").gameObject;
      // The button starts at the stored speed index, and OnClickPlayback writes later choices back
      // to the same property.
      int playSpeedIndex = SingletonMono<MatchProxy>.instance.MatchPlaySpeedIndex;
      playbackButton = MatchSpeedPlaybackButton.Create(buttonSpeedGO, playSpeedIndex, this.OnClickPlayback);

      var buttonSkipGO = playbackTrans.FindChild("ButtonSkip").gameObject;
      skipButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonSkipGO, OnClickSkip, null);
      SetPlaybackButtonVisible(false);
      SetSkipButtonVisible(false);
    }

    public void SetPlaybackButtonVisible(bool flag)
    {
      // Needs InitPlaySpeedButton to have run; before Init the button field is null.
      playbackButton.gameObject.SetActive(flag);
    }

    public void SetSkipButtonVisible(bool flag)
    {
      skipButton.gameObject.SetActive(flag);
    }

    public void SetSkipButtonEnabled(bool enabled)
    {
      skipButton.SetEnable(enabled, false);
    }

    /// <summary>
    /// Meant to be called every frame. TapHandler runs after the switch, so a tap seen now is acted
    /// on in the next call.
    /// </summary>
    public void UpdateScene()
    {
      switch (step)
      {
        case Step.Init:
          // 初期化待ち
          if (SingletonMono<JuegoSceneManager>.instance.isInit &&
              SingletonMono<StadiumManager>.instance.isInit)
          {
            // Once both managers are ready, the ball from JuegoSceneManager is handed to
            // StadiumManager and the advertisement starts on the next call.
            GameObject inst = SingletonMono<JuegoSceneManager>.instance.GetBall().gameObject;
            SingletonMono<StadiumManager>.instance.SetBall(inst.GetComponent<BallController>());
            step = Step.Advertise;
          }
          break;

        case Step.Advertise:
          var myClubName = SingletonMono<UserProxy>.instance.GetLocalClubName();
          MatchProxy mp = SingletonMono<MatchProxy>.instance;
          PublicUser op = mp.GetSelectOpponent();
          var opClubName = op != null ? op.name : string.Empty;
          // TapHandler ignores taps during Advertise and WaitAdvertise, so only this callback can
          // move the machine past the advertisement.
          SingletonMono<MatchUIManager>.instance.ShowAdvertise(myClubName, opClubName, () =>
          {
            step = Step.StartingLineup;
          });
          step = Step.WaitAdvertise;
          break;

        case Step.WaitAdvertise:
          break;

        case Step.StartingLineup:
          // A skip that arrives before the lineup is shown jumps straight to Start without
          // displaying it.
          if (isSkip == true)
          {
            step = Step.Start;
            break;
          }
          var myClubName1 = SingletonMono<UserProxy>.instance.GetLocalClubName();
          MatchProxy mp1 = SingletonMono<MatchProxy>.instance;
          PublicUser op1 = mp1.GetSelectOpponent();
          var opClubName1 = op1 != null ? op1.name : string.Empty;
          MatchWork mw = SingletonMono<MatchWork>.instance;
          var playerDatas = mw.matchPlayerData;
          SingletonMono<MatchUIManager>.instance.ShowPlayerList(myClubName1, opClubName1, playerDatas, () =>
          {
            step = Step.Start;
          });
          step = Step.WaitStartingLineup;
          break;

        case Step.WaitStartingLineup:
          if (isSkip == true)
          {
            // Skipping while the lineup is shown hides it and moves on without waiting for
            // ShowPlayerList's callback.
            SingletonMono<MatchUIManager>.instance.HidePlayerList();
            step = Step.Start;
          }
          break;

        case Step.Start:
          // Start always moves to End or WaitSkip within this same call, so ShowUI and StartScene
          // run once per match.
          ShowUI();
          SingletonMono<MatchSceneManager>.instance.StartScene();

          if (isSkip == true)
          {
            // A skip was already requested, so the scene is forced to transition and the machine
            // stops at End.
            SingletonMono<JuegoSceneManager>.instance.ForceTransition();
            step = Step.End;
          }
          else
          {
            step = Step.WaitSkip;
          }
          break;

        case Step.WaitSkip:
          // Until a TurnSummary instance exists, the machine stays in WaitSkip.
          if (SingletonMono<TurnSummary>.instance != null)
          {
            int num = SingletonMono<TurnSummary>.instance.currentScenario;
            // A currentScenario of 1 or more ends the machine. Below that, while isSkip is set,
            // ForceTransition is called again on every frame.
            if (num >= 1)
            {
              step = Step.End;
            }
            //JuegoScene内ですぐ終わる場合はフラグだけ立っているのでここで直接検知
            else 
            {
              if (isSkip == true)
              {
                SingletonMono<JuegoSceneManager>.instance.ForceTransition();
              }
            }
           
          }
          break;

        case Step.End:
          break;
      }

      TapHandler();
    }

    private void TapHandler()
    {
      // Taps are ignored until the tutorial is finished, and in edit play mode.
      if (!MatchTutorialManager.IsTutorialFinished() || SingletonMono<MatchWork>.instance.playeMode == MatchWork.PlayMode.Edit) return;

      if (Input.GetMouseButtonDown(0))
      {
        // Only StartingLineup, WaitStartingLineup, Start and WaitSkip turn a tap into a skip
        // request. Taps during initialization, the advertisement or End do nothing.
        switch (step)
        {
          case Step.Init:
            break;
          case Step.Advertise:
            break;
          case Step.WaitAdvertise:
            break;
          case Step.StartingLineup:
            isSkip = true;
            break;
          case Step.WaitStartingLineup:
            isSkip = true;
            break;
          case Step.Start:
            isSkip = true;
            break;
          case Step.WaitSkip:
            isSkip = true;
            break;
          case Step.End:
            break;
        }
      }
    }

    private void ShowUI()
    {
      var myClubName = SingletonMono<UserProxy>.instance.GetLocalClubName();
      var myDivisionId = SingletonMono<UserProxy>.instance.GetLocalDivisionId();
      MatchProxy mp = SingletonMono<MatchProxy>.instance;
      PublicUser op = mp.GetSelectOpponent();
      var opClubName = op != null ? op.name : string.Empty;
      // With no selected opponent, the footer gets division 0 for the opponent.
      var opDivisionId = op != null ? op.divisionId : 0;

      SingletonMono<MatchUIManager>.instance.InitMatchFooter(myClubName, myDivisionId, opClubName, opDivisionId);
    }

    private void OnClickPlayback(int speedIndex)
    {
      // A negative index is not stored but the speed is still reapplied. For example, -1 just
      // pushes MatchSceneManager's current speed to JuegoSceneManager again.
      if (0 <= speedIndex)
      {
        SingletonMono<MatchProxy>.instance.MatchPlaySpeedIndex = speedIndex;
      }
      float currentSpeed = SingletonMono<MatchSceneManager>.instance.GetMatchPlaySpeed();
      
      if (SingletonMono<MatchWork>.instance.playeMode == MatchWork.PlayMode.Edit)
      {
        // Edit mode always plays at speed 1, whatever index is stored.
        currentSpeed = 1f;
      }
      SingletonMono<JuegoSceneManager>.instance.speedPlayback = currentSpeed;
      SingletonMono<JuegoSceneManager>.instance.eventSpeedPlayback = currentSpeed;
    }

    private void OnClickSkip(object param)
    {
      // The skip button is disabled before the skip is forced.
      this.SetSkipButtonEnabled(false);
      SingletonMono<MatchSceneManager>.instance.ForceSkipJuegoScene();
    }

    private void DisableLightForCameras(Light light, Camera[] cameras)
    {
      // A null array adds nothing; otherwise each camera's GameObject gets a LightDisablerOnRender
      // that is given this light.
      if (cameras == null)
      {
        return;
      }

      int num = cameras.Length;
      for (int i = 0; i < num; i++)
      {
        Camera go = cameras [i];
        LightDisablerOnRender light_disabler_on_render = GameObjectHelper.TryAddComponent<LightDisablerOnRender> (go.gameObject);
        light_disabler_on_render.SetLight (light);
      }
    }

    private void SendHttpData(int homeScore, int awayScore, int homePkScore = 0, int awayPkScore = 0)
    {
      MatchProxy mp = SingletonMono<MatchProxy>.instance;

      // Every branch below except Pvp passes this local; Pvp passes MatchProxy.ResumeMode.ON
      // directly, which is the same value.
      MatchProxy.ResumeMode resumeMode = MatchProxy.ResumeMode.ON;

      // A copy of the chosen deck is stored as EndMatchCopy before any end-of-match request is
      // sent.
      SingletonMono<MatchProxy>.instance.EndMatchCopy = SingletonMono<DeckProxy>.instance.CloneDecks(SingletonMono<DeckProxy>.instance.GetChosenLocalDeck(SingletonMono<MatchProxy>.instance.ChosenDeckId));

      // PK scores are forwarded only for Pvp. A match type with no case sends nothing and never
      // calls BackToPreviousScreen, so isFinish stays false.
      switch (SingletonMono<MatchProxy>.instance.matchType)
      {
        case MatchProxy.MatchTypes.Exhibition:
          {
            mp.EndExhibitionDivisionMatch(homeScore, awayScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
               BackToPreviousScreen();
            }, resumeMode);
            break;
          }
        case MatchProxy.MatchTypes.QuestLeague:
          {
            mp.EndOfficialDivisionMatch(homeScore, awayScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
              BackToPreviousScreen();
            }, resumeMode);
            break;
          }
        case MatchProxy.MatchTypes.Friendly:
          {
            mp.EndFriendlyDivisionMatch(homeScore, awayScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
              BackToPreviousScreen();
            }, resumeMode);
            break;
          }
        case MatchProxy.MatchTypes.Special:
          {
            mp.EndSpecialDivisionMatch(homeScore, awayScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
              BackToPreviousScreen();
            }, resumeMode);
            break;
          }
        case MatchProxy.MatchTypes.Pvp:
          {
            mp.EndPvpLeagueMatch(homeScore, awayScore, homePkScore, awayPkScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
              BackToPreviousScreen();
            }, MatchProxy.ResumeMode.ON);
            break;
          }
        case MatchProxy.MatchTypes.Divergence:
          {
            mp.EndDivergenceMatch(homeScore, awayScore, delegate (HttpCommand endCommand, BaseDto endResult)
            {
              BackToPreviousScreen();
            }, resumeMode);
            break;
          }
        default:
          {
            break;
          }
      }
    }

    private void BackToPreviousScreen()
    {
      UIManager uiManager = SingletonMono<UIManager>.instance;
      // Sets the clear flags of the background and UI cameras: solid colour for the background,
      // nothing for the UI.
      uiManager.bgCamera.cachedCamera.clearFlags = CameraClearFlags.SolidColor;
      uiManager.uiCamera.cachedCamera.clearFlags = CameraClearFlags.Nothing;
      this.isFinish = true;
    }

    public void FinishMatch()
    {
      MatchSceneManager ms = SingletonMono<MatchSceneManager>.instance;
      int homeScore = ms.GetScore(MatchDef.Side.Home);
      int awayScore = ms.GetScore(MatchDef.Side.Away);

      // Edit mode sends no HTTP request and finishes right away.
      if (SingletonMono<MatchWork>.instance.playeMode == MatchWork.PlayMode.Edit)
      {
        BackToPreviousScreen();
      }
      else
      {
        // HTTP送信
        this.SendHttpData(homeScore, awayScore);
      }

      // Runs in both paths, turning the UI camera back on even if Init disabled it.
      Camera uiCamera = SingletonMono<UIManager>.instance.uiCamera.gameObject.GetComponent<Camera>();
      uiCamera.enabled = true;

      SingletonMono<SoundManager>.instance.FadeOutBgm(1.0f);
    }

    public void DispPlayTime(float totalPlayTime, string sceneName, float scenePlayTime)
    {
    }
  }

  public class MatchPlayerData
  {
    public ConfigPlayer configPlayer;
    public Player player;
  }

  public class MatchResident : SingletonMono<MatchResident>
  {
    public static MatchResident Create(GameObject go)
    {
      MatchResident mgr = go.AddComponent<MatchResident>();
      mgr.Init();
      return mgr;
    }

    private void Init()
    {
    }

    public void Prepare()
    {
    }
  }
}
