/*
 * Runs the post-match result scene: it reads the match proxy's end-of-match data, builds the score
 * display and one reward row for each reward kind present, and plays them in a fixed order once
 * the fade-in ends. m_Step records the current stage. The normal path is ShowScore, then the
 * ShowRewards coroutine, which waits on each row's completion callback in turn. A tap in
 * UpdateScene while no dialog is open stops those coroutines and starts SkipAnimations, which
 * walks the remaining steps at short intervals and pauses while a dialog is open. Both paths end
 * in OnShowReward, whose footer button picks the next scene and sets isFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MatchResult;
using FOX3api;
using Torravan;

public class SceneMatchResult : SceneTop<SceneMatchResult>
{
  /// <summary>
  /// タップ時の演出スキップ用Duration
  /// </summary>
  private const float SkipDurationTime = 0.075f;

  /// <summary>
  /// Order matters: SkipAnimations moves through these values in sequence, and UpdateScene accepts
  /// a skip tap for every value from Score to Footer.
  /// </summary>
  private enum Step
  {
    Init,
    Score,
    Exp,
    WaitExp,
    TrainingPoints,
    EventPoints,
    WaitEventPoints,
    Items,
    Players,
    Footer,
    Finish,
  }
  private Transform m_RewardRoot;
  private UIScrollView m_RewardScrollView;
  private UITable m_Table;
  private MatchResultScoreEffect m_ScoreEffect;
  private MatchResultScoreAnimation m_ScoreAnimation;
  private UserExp m_UserExp;
  private TrainingPoints m_TrainingPoints;
  private EventPoints m_EventPoints;
  private MatchResult.Items m_Items;
  private MatchResult.Players m_Players;

  private Step m_Step = Step.Init;
  /// <summary>
  /// Set on the first accepted tap so later taps do not restart the skip sequence.
  /// </summary>
  private bool m_IsSkip = false;

  protected override void InitScene()
  {
    GameObject goUI = SingletonMono<SceneManager>.instance.GetNowSceneUI();
    SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
    UIWidget _rewardWidget = goUI.transform.FindChild("MatchResultReward").GetComponent<UIWidget>();
    _rewardWidget.SetAnchor(SingletonMono<UIManager>.instance.uiCamera.gameObject);
    Transform _resultRoot = _rewardWidget.transform.FindChild("MatchResult");
    m_RewardRoot = _resultRoot.transform.FindChild("Reward");
    m_RewardScrollView = m_RewardRoot.FindChild("Scroll View").GetComponent<UIScrollView>();
    m_Table = m_RewardScrollView.transform.FindChild("Table").GetComponent<UITable>();

    // サーバーからのResult情報
    EndComMatchOutDto _result = GetEndMatchOutDto();

    // スコア表示
    var _myPK = _result.matchReport.userPK;
    var _opponentPK = _result.matchReport.opponentPK;
    // The PK values are passed as the PK scores, so MatchResultScore can decide the result of a
    // shoot-out.
    InitScoreModel(goUI, _result.matchReport.userScore, _result.matchReport.opponentScore, _myPK, _opponentPK);

    // 報酬関係
    InitRewardItems(_result.reward);

    // 初回は報酬は動的生成なので一旦非アクティブに
    m_RewardRoot.gameObject.SetActive(false);
  }

  private EndComMatchOutDto GetEndMatchOutDto()
  {
    // The as-cast leaves _result null for a friendly match; that case is rebuilt below into the
    // same shape.
    EndComMatchOutDto _result = SingletonMono<MatchProxy>.instance.EndMatchOutDto as EndComMatchOutDto;
    // フレンド対戦だった場合は依存してしまっているこの箇所を調整する
    if (SingletonMono<MatchProxy>.instance.EndMatchOutDto is EndFriendlyMatchOutDto)
    {
      // The report is assigned as is, while the reward is copied member by member by
      // JsonParser.CopyMember into a new PlayersAndItemsReward.
      var _friendlyResult = SingletonMono<MatchProxy>.instance.EndMatchOutDto as EndFriendlyMatchOutDto;
      _result = new EndComMatchOutDto();
      _result.matchReport = _friendlyResult.friendlyReward.matchReport;
      _result.reward = new PlayersAndItemsReward();
      JsonParser.CopyMember(_friendlyResult.friendlyReward.reward, _result.reward);
    }
    return _result;
  }

  private void InitScoreModel(GameObject ui, int homeScore, int awayScore, int homePkScore, int awayPkScore)
  {
    GameObject goStage = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
    var _score = new MatchResultScore(homeScore, awayScore, homePkScore, awayPkScore);
    m_ScoreEffect = MatchResultScoreEffect.Create(ui, _score.ToScoreResultTypeWithPk());
    m_ScoreAnimation = MatchResultScoreAnimation.Create(goStage, _score);

    // 得点数で比較して自分の方が高いなら勝ちパーティクル再生
    if (homeScore > awayScore)
    {
      CommonParticle.Create(ui, FOX3api.ConfigScreenEffectType.winParticle01);
    }
  }

  private void InitRewardItems(PlayersAndItemsReward reward)
  {
    if (reward == null)
    {
      reward = new PlayersAndItemsReward()
      {
        // AbstractMatchReport<BaseReward>.reward は nullable のため、
        // null の場合はここに入る。null だと獲得経験値の表示が動かないので、
        // デフォルト値を設定する
        experience = 10,
        trainingPoints = 20,
      };
    }

    // Creation order fixes the order of rows under m_Table; the exp and training rows are always
    // created, and the other three only when their lists are non-empty.
    InitUserExp(reward.experience);
    InitTrainingPoints(reward.trainingPoints);
    InitEventPoints(reward.eventPoints);
    InitItems(reward.items);
    InitPlayers(reward.configPlayerIds);
  }

  private void InitUserExp(int experience)
  {
    GameObject _prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchResult/Reward/UserExp.prefab");
    GameObject _itemRewardItem = NGUITools.AddChild(m_Table.gameObject, _prefab);
    // The before user comes from MatchProxy and the after user from GameWork; the level gap
    // between them sets the number of gauge segments.
    m_UserExp = UserExp.Create(_itemRewardItem, experience, SingletonMono<MatchProxy>.instance.PreviousFoxUser, SingletonMono<GameWork>.instance.FoxUser);
  }

  private void InitTrainingPoints(int trainingPoints)
  {
    GameObject _prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchResult/Reward/TrainingPoints.prefab");
    GameObject _itemRewardItem = NGUITools.AddChild(m_Table.gameObject, _prefab);
    m_TrainingPoints = TrainingPoints.Create(_itemRewardItem, trainingPoints);
  }

  private void InitEventPoints(List<FOX3api.EventPoint> eventPoints)
  {
    // イベント報酬があれば作る
    if (eventPoints != null && 0 < eventPoints.Count)
    {
      GameObject _prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchResult/Reward/EventPoints.prefab");
      GameObject _itemRewardItem = NGUITools.AddChild(m_Table.gameObject, _prefab);
      m_EventPoints = EventPoints.Create(_itemRewardItem, eventPoints);
    }
  }

  private void InitItems(List<int> items)
  {
    // アイテム報酬があれば作る
    if (items != null && 0 < items.Count)
    {
      GameObject _prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchResult/Reward/Items.prefab");
      GameObject _itemRewardItem = NGUITools.AddChild(m_Table.gameObject, _prefab);
      m_Items = MatchResult.Items.Create(_itemRewardItem, items);
    }
  }

  private void InitPlayers(List<PlayerReturnType> configPlayerIds)
  {
    // 選手報酬があれば作る
    if (configPlayerIds != null && 0 < configPlayerIds.Count)
    {
      GameObject _prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchResult/Reward/Players.prefab");
      GameObject _itemRewardItem = NGUITools.AddChild(m_Table.gameObject, _prefab);
      m_Players = MatchResult.Players.Create(_itemRewardItem, configPlayerIds);
    }
  }

  /// <summary>
  /// Scene start waits only on the player reward downloads; without a players row it can start at
  /// once.
  /// </summary>
  protected override bool IsFinishInitScene()
  {
    // 選手報酬表示クラスがnullの場合はダウンロード完了を待たない
    if (m_Players == null)
    {
      return true;
    }
    return m_Players.IsFinishedDownload();
  }

  protected override void FinishedFadeInScene()
  {
    // Rewards start only after the score animation reports completion.
    ShowScore(() =>
    {
      // スコア表示完了したら報酬表示
      StartCoroutine(ShowRewards());
    });
  }

  // スコア表示
  private void ShowScore(System.Action callback)
  {
    m_Step = Step.Score;

    // スコア演出再生
    m_ScoreEffect.PlayAnimation();

    // 得点も表示
    m_ScoreAnimation.ShowScore(
        0.2f,
        callback);
  }

  // 報酬テーブルの再配置
  private void Reposition()
  {
    // Called after each row starts so the table lays out rows that were just activated or resized.
    m_Table.Reposition();
    // カードが払いだされた時にスクロールすると、座標の計算がおかしくなるので、
    // 座標を初期化する
    m_RewardScrollView.ResetPosition();
  }

  // 報酬表示
  private IEnumerator ShowRewards()
  {
    // The root was hidden in InitScene so that no reward row shows before the score finishes.
    m_RewardRoot.gameObject.SetActive(true);

    yield return StartCoroutine(ShowUserExp());

    yield return StartCoroutine(ShowTrainingPoints());

    yield return StartCoroutine(ShowEventPoints());

    yield return StartCoroutine(ShowItems());

    yield return StartCoroutine(ShowPlayers());

    // Normal end; the skip path can also reach OnShowReward, which guards against a second run.
    OnShowReward();
  }

  // ユーザー経験値表示
  private IEnumerator ShowUserExp()
  {
    m_Step = Step.Exp;
    // Polls at each frame end until the callback sets the flag; a skip tap's StopAllCoroutines
    // ends this wait without it.
    bool isFinished = false;
    m_UserExp.Animate(() =>
        {
          isFinished = true;
        });
    Reposition();
    while (false == isFinished)
    {
      yield return new WaitForEndOfFrame();
    }
  }

  // トレーニングポイント表示
  private IEnumerator ShowTrainingPoints()
  {
    m_Step = Step.TrainingPoints;
    bool isFinished = false;
    m_TrainingPoints.Animate(() =>
        {
          isFinished = true;
        });
    Reposition();
    while (false == isFinished)
    {
      yield return new WaitForEndOfFrame();
    }
  }

  // イベント表示
  private IEnumerator ShowEventPoints()
  {
    // Absent rows leave m_Step on the previous stage; SkipAnimations handles the missing rows with
    // null checks.
    if (m_EventPoints != null)
    {
      m_Step = Step.EventPoints;
      bool isFinished = false;
      m_EventPoints.Show(() =>
      {
        isFinished = true;
      });
      Reposition();
      while (false == isFinished)
      {
        yield return new WaitForEndOfFrame();
      }
    }
  }

  // アイテム表示
  private IEnumerator ShowItems()
  {
    if (m_Items != null)
    {
      m_Step = Step.Items;
      bool isFinished = false;
      m_Items.Animate(() =>
          {
            isFinished = true;
          });
      Reposition();
      while (false == isFinished)
      {
        yield return new WaitForEndOfFrame();
      }
    }
  }

  // 選手表示
  private IEnumerator ShowPlayers()
  {
    if (m_Players != null)
    {
      m_Step = Step.Players;
      bool isFinished = false;
      m_Players.Animate(delegate ()
          {
            isFinished = true;
          });
      Reposition();
      while (false == isFinished)
      {
        yield return new WaitForEndOfFrame();
      }
    }
  }

  private IEnumerator SkipAnimations()
  {
    // Activates the reward root here because ShowRewards may have been stopped before it ran, e.g.
    // when the tap came during the score stage.
    m_RewardRoot.gameObject.SetActive(true);

    // フッターまで表示
    while (m_Step != Step.Finish)
    {
      // Each pass handles one step and then waits SkipDurationTime; Wait steps stay on the same
      // value each pass until the dialog closes.
      switch (m_Step)
      {
        case Step.Init:
          break;
        case Step.Score:
          // スコア関連の表示をスキップして、Expに進む
          m_ScoreAnimation.SkipAnimation();
          m_ScoreEffect.SkipAnimation();
          m_Step = Step.Exp;
          break;
        case Step.Exp:
          m_UserExp.SkipAnimation();
          Reposition();
          m_Step = Step.WaitExp;
          break;
        case Step.WaitExp:
          // UserExp opens its level-up dialog during its skip, so training points wait until that
          // dialog is closed.
          if (m_UserExp.IsShowingDialog == false)
          {
            m_Step = Step.TrainingPoints;
          }
          break;
        case Step.TrainingPoints:
          m_TrainingPoints.SkipAnimation();
          Reposition();
          m_Step = Step.EventPoints;
          break;
        case Step.EventPoints:
          if (m_EventPoints != null)
          {
            m_EventPoints.SkipAnimation();
            Reposition();
            m_Step = Step.WaitEventPoints;
          }
          else
          {
            m_Step = Step.Items;
          }
          break;
        case Step.WaitEventPoints:
          if ((m_EventPoints == null) || (m_EventPoints.IsShowingDialog == false))
          {
            m_Step = Step.Items;
          }
          break;
        case Step.Items:
          if (m_Items != null)
          {
            m_Items.SkipAnimation();
            Reposition();
          }
          m_Step = Step.Players;
          break;
        case Step.Players:
          if (m_Players != null)
          {
            m_Players.SkipAnimation();
            Reposition();
          }
          m_Step = Step.Footer;
          break;
        case Step.Footer:
          // Sets m_Step to Finish, which ends this loop after the wait below.
          OnShowReward();
          break;
        case Step.Finish:
          break;
      }
      yield return new WaitForSeconds(SkipDurationTime);
    }
  }

  // 報酬表示完了（あわせてフッター表示）
  private void OnShowReward()
  {
    // 複数回通ることがあるので抑える
    if (m_Step == Step.Finish)
    {
      return;
    }
    // Set before building the footer, so the skip loop ends and any later call returns without
    // creating a second footer.
    m_Step = Step.Finish;

    // フッター表示
    GameObject goUI = SingletonMono<SceneManager>.instance.GetNowSceneUI();
    WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
    options.nextButtonPressed = new WidgetCommonFooter.ButtonPressed(OnNextButtonPressed);
    WidgetCommonFooter footer = WidgetCommonFooter.Create(goUI, options);

    UIWidget _nextSceneButton = footer.GetNextButtonWidget();
    // Passes the next button to the tutorial helper so tutorial mode can point at it.
    SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(_nextSceneButton);
  }

  /// <summary>
  /// Combined check for every row that can open a dialog: the exp row always, and the event row
  /// when it exists.
  /// </summary>
  private bool IsShowingDialog()
  {
    if (m_UserExp.IsShowingDialog)
    {
      return true;
    }
    if ((m_EventPoints != null) && (m_EventPoints.IsShowingDialog))
    {
      return true;
    }
    return false;
  }

  protected override bool UpdateScene()
  {
    switch (m_Step)
    {
      case Step.Init:
        break;
      case Step.Score:
      case Step.Exp:
      case Step.WaitExp:
      case Step.TrainingPoints:
      case Step.EventPoints:
      case Step.WaitEventPoints:
      case Step.Items:
      case Step.Players:
      case Step.Footer:
        // ダイアログ表示中はタップが無効になるようにする
        if ((m_IsSkip == false) && (IsShowingDialog() == false) && Input.GetMouseButtonDown(0))
        {
          m_IsSkip = true;
          // StopAllCoroutines stops only coroutines on this scene component, such as ShowRewards
          // and the row waits; the rows' own animations are ended by their SkipAnimation calls.
          StopAllCoroutines();
          StartCoroutine(SkipAnimations());
        }
        break;
      case Step.Finish:
        break;
    }
    // isFinish is set by OnNextButtonPressed, so the scene keeps updating until the footer button
    // is pressed.
    return isFinish;
  }

  private void OnNextButtonPressed(object param)
  {
    // スコアエフェクトがバグるので非表示にする
    m_ScoreEffect.gameObject.SetActive(false);
    m_ScoreAnimation.gameObject.SetActive(false);

    // Tutorial finished goes to MatchResultFormation; at step HOME_CHALLENGE_1 it goes to Home
    // opened on the Match page; any other tutorial step goes to MatchTop.
    if (SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
    {
      nextSceneName = SceneManager.SceneName.MatchResultFormation;
    }
    else if (SingletonMono<TutorialProxy>.instance.CurrentStep == TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1)
    {
      SceneHome.nowPage = RendaLor.Page.Match;
      nextSceneName = SceneManager.SceneName.Home;
    }
    else
    {
      nextSceneName = SceneManager.SceneName.MatchTop;
    }

    isFinish = true;
  }

  protected override void FinishScene()
  {
    // Uses the nextSceneName chosen in OnNextButtonPressed.
    SingletonMono<SceneManager>.instance.ChangeScene(this.nextSceneName, true);
  }
}
