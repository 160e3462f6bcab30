/*
 * Drives the match top screen, which shows either the quest league page or the challenge category
 * page depending on MatchProxy.instance.matchType. InitScene builds the UI: two pages, a
 * left/right switch, a footer and a header, and asks for quest status. IsFinishInitScene then runs
 * one step of the initMode state machine per call: wait for quest status, request challenge
 * status, set up the pages, popups and tutorial, then wait for one more Update frame. Button and
 * dialog handlers set nextSceneName and isFinish, UpdateScene reports isFinish, and FinishScene
 * changes to the chosen scene.
 */
using UnityEngine;
using NorroLin;
using Torravan;
using RendaLor;
using FOX3api;

public class SceneMatchTop : SceneTop<SceneMatchTop>
{
	/// <summary>クエストを確認するオブジェクトの数</summary>
	private const int QUEST_OBJECT_NUM = 2;

	/// <summary>ローカルフレーム数(OnInitScene中のフレーム数も数える)</summary>
	private int localFrame = 0;

	/// <summary> UI Prefab </summary>
	private GameObject ui;

	///  各ページのGameObject。引数でアクセスしやすい配列を用意しました。
	public GameObject[] pageObjTbl;

	/// <summary> ヘッダー </summary>
	public Header.MenuHeader myMenuHeader;

	/// <summary>
	/// Set by CallHeadCoachChange, so that with the default once = true IsHeadCoachExpire returns
	/// false afterwards and the head coach change popup opens at most once per scene instance.
	/// </summary>
	bool bHeadCoachExpire;

	/// <summary> チュートリアルからの再初期化か</summary>
	private bool isTutorialLoaded = false;

	/// <summary> リーグ管理クラス </summary>
	MatchLeague matchLeague = null;

	/// <summary> チャレンジカテゴリ選択クラス </summary>
	private MatchChallengeCategorySelect matchChallengeCategorySelect = null;


	/// <summary> シーン状態enum </summary>
	private enum InitMode
	{
		//規定
		WaitQuestStatus,
		/// <summary>
		/// Left only through the challenge_status completion callback registered in
		/// WaitQuestStatus; until that callback runs, init stays in this state.
		/// </summary>
		WaitChallengeStatus,
		ReadyDatas,

		//終了
		End,
	}

	/// <summary> プレイヤ指示状態enum </summary>
	private enum Step
	{
		Init,       //初期化中
		Update,     //ユーザ待ちループ中
		End,		//終了中
	}

	InitMode initMode = InitMode.WaitQuestStatus;
	/// <summary>
	/// The localFrame value recorded on entering End; End completes only once Update has moved
	/// localFrame past it.
	/// </summary>
	int initPreLocalFrame;


	public SceneMatchTop()
	{ }

	public override void Start()
	{
		base.Start();
	}

	public override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// シーンの初期化処理終了かのチェック
	/// </summary>
	protected override bool IsFinishInitScene()
	{
		//データ取得待ち
		if (SceneDownload.IsMountFinishedForJuegoScenes == false)
			return false;

		bool bFinish = false;

		switch (initMode)
		{
			case InitMode.WaitQuestStatus:

				// completedQuestStatus relates to the request made in InitVisuals through
				// RequestQuestStatusIfNoneAvailable; until it is true, this state does nothing and
				// init stays unfinished.
				if (MatchProxy.instance.completedQuestStatus)
				{
					// ロード完了
					ChallengeProxy.instance.SetCompleteCallback(delegate(HttpCommand _command, BaseDto _result)
					{
						// The completion callback receives every command, so only challenge_status
						// moves init on to ReadyDatas.
						if (_command == HttpCommand.challenge_status)
						{
							initMode = InitMode.ReadyDatas;
						}
					});

					ChallengeProxy.instance.RequestChallengeStatus();

					// 待機
					initMode = InitMode.WaitChallengeStatus;
				}
				break;
			case InitMode.WaitChallengeStatus:
				// ロード完了待機
				break;
			case InitMode.ReadyDatas:

				// Only in Exhibition mode, and only one popup per pass: an expired head coach
				// comes first, then the kadai check, otherwise the continue dialog.
				if (MatchProxy.instance.matchType == MatchProxy.MatchTypes.Exhibition)
				{
					if (IsHeadCoachExpire())
					{
						CallHeadCoachChange();
					}
					else if (IsKadaiNoActive())
					{
						CallKadaiNoActive();
					}
					else
					{
						MakeContinueDialog();
					}
				}

				//画面データ初期化
				if (this.pageObjTbl != null)
				{
					//リーグ画面
					if (this.pageObjTbl[0] != null)
					{
						// Index 0 holds the league page and index 1 the challenge page, matching
						// the order filled in InitVisuals.
						matchLeague = this.pageObjTbl[0].GetComponent<MatchLeague>();

						if (matchLeague != null)
							matchLeague.Setup();
					}

					//チャレンジ画面
					if (this.pageObjTbl[1] != null)
					{
						matchChallengeCategorySelect = this.pageObjTbl[1].GetComponent<MatchChallengeCategorySelect>();

						if (matchChallengeCategorySelect != null)
						{
							// The story page is reset to 0 before Setup, so the category list is
							// set up starting from its first page.
							matchChallengeCategorySelect.storyNowPage = 0;
							matchChallengeCategorySelect.Setup();
						}

						// Runs after Setup because ChallengeMiniTutorialCheck reads
						// matchChallengeCategorySelect.hasUniqueAbility.
						ChallengeMiniTutorialCheck();
					}
				}

				// isTutorialLoaded limits tutorial progression to the first pass through
				// ReadyDatas in this instance.
				if (isTutorialLoaded == false)
				{
					switch (TutorialProxy.instance.CurrentStep)
					{
						case TutorialProxy.TUTORIAL_STEP.MATCH_TOP_1:
							TutorialHelper.instance.ProgressTutorialIfTutorialMode(
												matchLeague.GetGoButtonIcon(),
												null,
												myMenuHeader.GetTicketArea());
							break;
						case TutorialProxy.TUTORIAL_STEP.CHALLENGE_START_1:
							TutorialHelper.instance.ProgressTutorialIfTutorialMode(
												matchChallengeCategorySelect.tutorialHighlightArea,
												null,
												null);
							break;
						default:
							// When the tutorial is unfinished but at a step this screen does not
							// handle, a warning is logged and the league go button is highlighted
							// instead.
							if (TutorialProxy.instance.IsTutorialFinished == false)
							{
								DebugUtils.LogWarning(TutorialProxy.instance.CurrentStep
									+ " is not a supported step in match top tutorial");
								TutorialHelper.instance.ProgressTutorialIfTutorialMode(
										matchLeague.GetGoButtonIcon(),
										null,
										null);
							}
							break;
					}

					isTutorialLoaded = true;
				}

				// 「もうデータはロードされているから次の2つ目のステップへ
				initMode = InitMode.End;
				initPreLocalFrame = localFrame;

				break;
			case InitMode.End:
				//UpdateScene 一回のフレーム終了とみなす
				if (initPreLocalFrame != localFrame)
				{
					bFinish = true;
				}

				break;
		}
		return bFinish;
	}

	/// <summary>
	/// ミニチュートリアル起動チェック
	/// </summary>
	private void ChallengeMiniTutorialCheck()
	{
		// In quest league mode the challenge mini tutorial is never started.
		bool isQuestLeague = MatchProxy.instance.matchType == MatchProxy.MatchTypes.QuestLeague;
		if(isQuestLeague)
		{
			return;
		}

		// The mini tutorial starts only when the main tutorial is finished, the category page
		// reports a unique ability, and the challenge tutorial has not been finished yet.
		if (TutorialProxy.instance.IsTutorialFinished && matchChallengeCategorySelect.hasUniqueAbility && !TutorialProxy.instance.IsChallengeTutorialFinished)
		{
			// チュートリアル実行（ミニチュートリアルのみ）
			TutorialHelper.instance.ProgressChallengeTutorial();
		}
	}

	private void InitVisuals()
	{
		// クエストのステータスの取得
		MatchProxy.instance.RequestQuestStatusIfNoneAvailable();

		// Decides which page is visible first and which side of the switch starts selected.
		bool isQuestLeague = MatchProxy.instance.matchType == MatchProxy.MatchTypes.QuestLeague;

		// PrefabからUIを設置
		ui = SceneManager.instance.GetNowSceneUI();

		// The UI prefab is expected to have children named Panel and SwitchButtonParent, with
		// MatchLeague and MatchChallengeCategorySelect under Panel.
		Transform panelTrans = ui.transform.FindChild("Panel");

		// 各ページのGameObjectを取得、配列に格納。
		this.pageObjTbl = new GameObject[2];

		// 試合ページ
		Transform matchLeagueTransform = panelTrans.FindChild("MatchLeague");

		if (matchLeagueTransform != null)
		{
			this.pageObjTbl[0] = matchLeagueTransform.gameObject;
			// Exactly one of the two pages is active: the league page for QuestLeague and the
			// category page otherwise.
			this.pageObjTbl[0].SetActive(isQuestLeague);
		}

		// 試合選択ページ
		Transform matchChallengeCategorySelectTransform = panelTrans.FindChild("MatchChallengeCategorySelect");

		if (matchChallengeCategorySelectTransform != null)
		{
			this.pageObjTbl[1] = matchChallengeCategorySelectTransform.gameObject;
			this.pageObjTbl[1].SetActive(!isQuestLeague);
		}

		// 切替ボタンを作成
		Transform switchButtonAreaTransform = ui.transform.FindChild("SwitchButtonParent");

		// The left button stands for quest league and the right one for challenge;
		// IsRightButtonSelected mirrors the current matchType.
		WidgetCommonSwitchButton.Options switchButtonOption = new WidgetCommonSwitchButton.Options
		{
			LeftButtonSpriteName = "Icons_OfficialMatch",
			LeftButtonText = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.PlateName"),
			RightButtonSpriteName = "Icons_Challenge",
			RightButtonText = SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.CategorySelect.PlateNameNoMatch"),
			ToggleCallback = delegate(bool isRight)
			{
				// The toggle writes matchType first, so OnSelect and ChallengeMiniTutorialCheck
				// run under the newly chosen mode.
				if (!isRight)
				{
					MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
					matchLeague.OnSelect();
				}
				else
				{
					MatchProxy.instance.matchType = MatchProxy.MatchTypes.Exhibition;
					matchChallengeCategorySelect.OnSelect();

					// ミニチュートリアル起動チェック
					ChallengeMiniTutorialCheck();
				}

				// Page visibility is switched after the mode change, keeping exactly one page
				// active.
				this.pageObjTbl[0].SetActive(!isRight);
				this.pageObjTbl[1].SetActive(isRight);
			},
			IsRightButtonSelected = !isQuestLeague,
				};
		WidgetCommonSwitchButton.Create(switchButtonAreaTransform.gameObject, switchButtonOption);

		// フッター作成
		WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options { };
		footerOption.backType = WidgetCommonFooter.BackType.Big;
		footerOption.backButtonPressed = OnClickBack;

		WidgetCommonFooter.Create(ui, footerOption);

		// ヘッダー取得
		this.myMenuHeader = (Header.MenuHeader)Header.MenuHeader.ShowInGameObject(
												SceneManager.instance.GetNowSceneUI(),
												false);

		switch (MatchProxy.instance.matchType)
		{
			case MatchProxy.MatchTypes.QuestLeague:
			default:
				// 背景（default)
				SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common01.png");
				break;
			case MatchProxy.MatchTypes.Exhibition:
				// 背景（Challenge)
				SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common01.png");
				break;
		}
	}

	/// <summary>
	/// 戻るボタンを押した時に呼ばれます
	/// </summary>
	public void OnClickBack(object param)
	{
		// Back is accepted only once quest status has loaded; otherwise it is logged and the scene
		// stays.
		if (MatchProxy.instance.completedQuestStatus)
		{
			nextSceneName = SceneManager.SceneName.Home;
			isFinish = true;
		}
		else
		{
			DebugUtils.Log("Now Loading QuestStatus... Can't back");
		}
	}

	/// <summary>
	/// チャレンジ項目を選択した時に呼ばれます
	/// </summary>
	public void OnSelectChallenge(ConfigChallengeStory story)
	{
		// The chosen story is kept in MatchProxy so the kadai select scene can read it.
		MatchProxy.instance.selectedChallengeStory = story;
		nextSceneName = SceneManager.SceneName.ChallengeKadaiSelect;
		isFinish = true;
	}

	/// <summary>
	/// 真ん中を押した時に呼ばれます
	/// </summary>
	public void OnClickMiddle(object param)
	{
		// Clears both quest status flags before leaving, so completedQuestStatus stays false until
		// status is loaded again.
		if (MatchProxy.instance.completedQuestStatus)
		{
			// クエストステータスの取得済みフラグをクリア
			MatchProxy.instance.completedQuestStatus = false;
			MatchProxy.instance.isRequestQuestStatus = false;

			nextSceneName = SceneManager.SceneName.KadaiHeadCoach;
			isFinish = true;
		}
		else
		{
			DebugUtils.Log("Now Loading QuestStatus... Can't middle");
		}
	}

	/// <summary>
	/// 対戦ボタンを押した時に呼ばれます
	/// </summary>
	public void OnClickSubmit(object param)
	{
		// 対戦相手と試合内容を　キャッシュから破棄、再度よみだしをたのむ
		if (!isFinish && MatchProxy.instance.completedQuestStatus)
		{
			// ロード完了

			//// 対戦相手と試合内容 を　キャッシュから破棄、再度よみだしをたのむ
			PlayerModeCacheManager.instance.ClearCache(MatchDef.TeamSide.Opponent);
			// Each side's cached model is cleared and then rebuilt, opponent first and then
			// player, before moving to match settings.
			PlayerModeCacheManager.instance.StartCreateModel(MatchDef.TeamSide.Opponent);
			PlayerModeCacheManager.instance.ClearCache(MatchDef.TeamSide.Player);
			PlayerModeCacheManager.instance.StartCreateModel(MatchDef.TeamSide.Player);

			// Disabling the pressed button, together with the !isFinish check above, keeps
			// repeated taps from running this twice.
			SimpleButtonBase.current.SetEnable(false, false);

			nextSceneName = SceneManager.SceneName.MatchSetting;
			isFinish = true;
		}
		else
		{
			DebugUtils.Log("Now Loading QuestStatus... Can't submit");
		}
	}

	/// <summary>  	HCの設定がitemがない、少ないのでチェンジ画面へ行かす </summary>
	public void GotoChangeManager()
	{
		nextSceneName = SceneManager.SceneName.HeadCoachList;
		isFinish = true;
	}

	/// <summary> この画面を再読み込みする。 </summary>
	public void RestartScene()
	{
		nextSceneName = SceneManager.SceneName.MatchTop;
		isFinish = true;
	}

	//毎フレーム更新
	public override void Update()
	{
		// 基底クラスのUpdateを先に行う必要がある
		base.Update();

		localFrame++;
	}

	//画面の初期化
	protected override void InitScene()
	{
		InitVisuals();
	}

	/// <summary>
	/// With once = true, returns false after the popup has been shown once; with once = false, it
	/// always asks KadaiProxy.
	/// </summary>
	public bool IsHeadCoachExpire(bool once = true)
	{
		if (once && bHeadCoachExpire)
			return false;

		return KadaiProxy.instance.IsExpireCurrentHeadCoach();
	}

	public void CallHeadCoachChange()
	{
		bHeadCoachExpire = true;
		HeadCoachChange.InitParam initParam = new HeadCoachChange.InitParam();
		initParam.callback = CallbackHeadCoachChange;
		// The popup is attached to this scene object, and its result comes back through
		// CallbackHeadCoachChange.
		RendaLor.HeadCoachChange.Create(this.gameObject, initParam);
	}

	void CallbackHeadCoachChange(HeadCoachChange.ResultType resultType)
	{
		switch (resultType)
		{
			// Any result other than choosing the default coach goes to the head coach list;
			// choosing the default reloads MatchTop, so init runs again.
			case HeadCoachChange.ResultType.GotoSelectHeadCoach:
			default:
				GotoChangeManager();
				break;
			case HeadCoachChange.ResultType.SelectedDefaultHeadCoach:
				RestartScene();
				break;
		}
	}

	/// <summary>
	/// Returns false for either value of once.
	/// </summary>
	public bool IsKadaiNoActive(bool once = true)
	{
		return false;
	}

	public void CallKadaiNoActive()
	{
		KadaiNoActive.InitParam initParam = new KadaiNoActive.InitParam();
		initParam.callback = CallbackKadaiNoActive;
		RendaLor.KadaiNoActive.Create(this.gameObject, initParam);
	}

	void CallbackKadaiNoActive(KadaiNoActive.ResultType resultType)
	{
		switch (resultType)
		{
			// Any result but SelectNo switches to quest league and reloads the scene; SelectNo
			// acts like the back button, which still needs quest status to be loaded.
			case KadaiNoActive.ResultType.SelectLeague:
			default:
				MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
				RestartScene();
				break;
			case KadaiNoActive.ResultType.SelectNo:
				OnClickBack(null);
				break;
		}
	}

	protected override bool UpdateScene()
	{
		if (MatchProxy.instance != null && MatchProxy.instance.completedQuestStatus)
		{
			// ロード完了
		}
		return isFinish;
	}

	/// <summary> 画面の終了処理 </summary>
	protected override void FinishScene()
	{
		//ホームへの初期化極力避ける(ただし、Home 復帰は不可避)
		if (nextSceneName == SceneManager.SceneName.Home)
		{
			// The menu background is hidden only when returning Home.
			SingletonMono<Menu.MenuBG>.instance.Hide(true);
		}

		SceneManager.instance.ChangeScene(nextSceneName);
	}

	/// <summary> Challenge を継続する機能、つまり続きからのダイアログ </summary>
	public void MakeContinueDialog()
	{
		// bContinueDialog is set even when no dialog was made, so the check runs once until
		// RemakeContinueDialog clears it.
		if (bContinueDialog)
			return;

		ChallengeStatusReport report = ChallengeProxy.instance.challengeStatusOutDto.report;
		// A report with challengeId above 0 marks a challenge in progress; a null report or an id
		// of 0 shows nothing.
		if (report != null && report.challengeId > 0)		//continue
		{
			// While the main tutorial is unfinished, the ongoing challenge is discontinued without
			// asking.
			if (TutorialProxy.instance.IsTutorialFinished == false)
			{
				// チュートリアル中、Challengeを強制破棄
				DiscontinueChallenge();
			}
			else
			{
				// Both buttons call OnClickContinueDialog, which branches on the button position.
				DialogYesNo.InitParam initParam = DialogYesNo.InitParam.Create(
					DialogBase.InitParam.defaultSize,
					SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Dialog.ContinueTitle"),
					SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Dialog.ContinueMessage"),
					OnClickContinueDialog,
					OnClickContinueDialog);
				DialogYesNo.Create(this.gameObject, initParam);
			}
		}

		bContinueDialog = true;
	}

	/// <summary> Challenge を中断する機能、つまり勝手に削除のダイアログ </summary>
	public void MakeDeleteDialog()
	{
		ChallengeStatusReport report = ChallengeProxy.instance.challengeStatusOutDto.report;
		if (report != null && report.challengeId > 0)		//continue
		{
			DialogYesNo.InitParam initParam = DialogYesNo.InitParam.Create(
				DialogBase.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Dialog.DeleteTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.Dialog.DeleteMessage"),
				OnClickDeleteDialog,
				OnClickDeleteDialog);
			DialogYesNo.Create(this.gameObject, initParam);
		}
	}

	/// <summary>
	/// On failure only the communication mark is hidden; the challenge status is kept.
	/// </summary>
	public void FailedChallengeDiscontinue(object param)
	{
		CommMarkPanel.instance.SetDisp(false);
	}

	/// <summary>
	/// Other commands are ignored; on success the stored challenge status is dropped after the
	/// communication mark is hidden.
	/// </summary>
	public void RequestCompletedForChallengeDiscontinue(HttpCommand command, BaseDto result)
	{
		if (command == HttpCommand.discontinue_challenge)
		{
			CommMarkPanel.instance.SetDisp(false);

			ChallengeProxy.instance.challengeStatusOutDto = null;
		}
	}

	private void DiscontinueChallenge()
	{
		//DiscontinueChallengeAPI
		ChallengeProxy.instance.SetCompleteCallback(RequestCompletedForChallengeDiscontinue);
		ChallengeProxy.instance.SetFailedCallback(FailedChallengeDiscontinue);
		ChallengeProxy.instance.RequestDiscontinueChallenge();
	}

	/// <summary> Challenge を中断する機能、つまり勝手に削除の処理 </summary>
	void OnClickDeleteDialog(object param)
	{
		// The dialog passes the pressed button's position as param.
		DialogBase.ButtonPosition buttonPos = (DialogBase.ButtonPosition)param;
		switch (buttonPos)
		{
			// Right confirms the delete: the dialog closes, the communication mark is shown, and
			// the discontinue request starts; the mark is hidden again by
			// RequestCompletedForChallengeDiscontinue or FailedChallengeDiscontinue.
			case DialogBase.ButtonPosition.Right:
				//削除する
				//基礎はダイアログを押したときの共通処理
				DialogBase.CurrentClose();
				//通信中マーク有効
				CommMarkPanel.instance.SetDisp(true);
				DiscontinueChallenge();

				break;
			case DialogBase.ButtonPosition.Left:
			case DialogBase.ButtonPosition.Center:
			default:
				// Any other button closes the dialog and, through NoContinueGotoHome, sends the
				// player Home.
				DialogBase.currentDialog.Close(NoContinueGotoHome);
				break;
		}
	}

	private void NoContinueGotoHome(object param)
	{
		//連打防止
		if (isFinish)
			return;

		nextSceneName = Torravan.SceneManager.SceneName.Home;
		isFinish = true;
	}

	/// <summary>
	/// Guard flag for MakeContinueDialog, shared with RemakeContinueDialog.
	/// </summary>
	bool bContinueDialog;

	/// <summary> 続きからのダイアログを再作成 </summary>
	void RemakeContinueDialog(object param)
	{
		// Clearing the flag first is needed, or MakeContinueDialog would return at once.
		bContinueDialog = false;
		MakeContinueDialog();
	}

	void OnClickContinueDialog(object param)
	{
		DialogBase.ButtonPosition buttonPos = (DialogBase.ButtonPosition)param;
		switch (buttonPos)
		{
			case DialogBase.ButtonPosition.Right:
				//続きから
				DialogBase.CurrentClose();

				// Reads the saved report again so the player's kadai can be restored from it
				// before choosing the scene.
				ChallengeStatusReport report = ChallengeProxy.instance.challengeStatusOutDto.report;

				// サーバからデータ復元はこのタイミングでいいのか。
				ChallengeProxy.instance.ResumePlayerKadai(report);

				// A report past its last turn, or with pseudo kadai XP completed, goes to the
				// training finish scene; any other goes back to training select.
				if (ChallengeUtil.IsOverLastTurn(report) || report.pseudoKadaiXpCompleted)
				{
					nextSceneName = SceneManager.SceneName.ChallengeTrainingFinish;
				}
				else
				{
					// 続きの場合はTrainingSelect
					nextSceneName = SceneManager.SceneName.ChallengeTrainingSelect;
				}

				isFinish = true;
				break;
			// Declining to continue opens the delete confirmation instead of leaving.
			case DialogBase.ButtonPosition.Left:
			case DialogBase.ButtonPosition.Center:
			default:
				//勝手に削除
				MakeDeleteDialog();

				DialogBase.CurrentClose();

				break;
		}
	}
}
