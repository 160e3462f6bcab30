/*
 * Runs the result screen after a challenge training. InitScene reads the finalized report and the
 * first pre-selected kadai, binds ball and ticket rewards to fixed item slots, and fills the kadai
 * widget and experience gauge. FinishedFadeInScene starts the kadai animation. UpdateScene then
 * steps through its modes: wait, let the kadai animation end, play the reward items with an
 * optional tap-to-skip, and finally enable the footer's OK button. Pressing that button sets
 * isFinish, after which FinishScene switches to the match top scene; destroying the scene clears
 * the proxy's challenge status.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;
using Menu;

public class SceneChallengeTrainingResult : SceneTop<SceneChallengeTrainingResult>
{
	/// <summary>
	/// Number of Item01 to Item10 slots in the layout. Rewards beyond this count get no widget.
	/// </summary>
	private const int REWARD_DISP_MAX = 10;

	private const int DISP_KADAI_WIDGET_MAX = 5;
	private const int REWARD_LIST_MAX = 5;					    // 報酬表示最大数はひとまず5
	private const float REWARD_LIST_DEALY_SEC = 0f;				// 報酬表示時のディレイは0秒

	private const float KADAI_WAIT_SEC = 1.0f;

	enum Mode
	{
		None,
		KadaiMaster,
		BallAndTicketReward,
		Normal,
	}

	/// <summary>
	/// One reward entry: ball entries leave ticket null, and ticket entries set it. The widget
	/// stays null for entries that got no slot.
	/// </summary>
	public class RewardInfo
	{
		public int ball = 0;
		public PlayerReward ticket;
		public ChallengeTrainingResultItem widget;
	}

	private Transform topTrans;
	private GameObject ui;
	private FinalizedChallengeReport finalRepo;

	private Mode mode = Mode.None;
	private WidgetCommonFooter footer;
	/// <summary>
	/// Counted down in UpdateScene before the kadai result is checked.
	/// </summary>
	private float kadaiWaitCount = KADAI_WAIT_SEC;

	private List<RewardInfo> rewardInfoList;
	private List<WidgetKadaiPlayerChallengeResult> kadaiList;

	/// <summary>
	/// For example, 100 XP including pseudo XP against an xpToActivate of 100 counts as achieved
	/// even when both flags are false.
	/// </summary>
	bool IsKadaiAchieved(KadaiProxy.PlayerKadai playerKadai)
	{
		// 個人習得済み
		if (playerKadai.kadai.achieved) {
			return true;
		}

		// pseudoXP分含めて個人習得済み
		if (playerKadai.kadai.psuedoXpAchieved) {
			return true;
		}

		// pseudo込みでXP値を越えていれば習得済み扱い
		int experience = ChallengeProxy.GetKadaiXpWithPsuedo(playerKadai);
		if (experience >= playerKadai.configKadaiItemRarity.xpToActivate) {
			return true;
		}

		return false;
	}

	protected override void InitScene()
	{
		SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

		ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		topTrans = ui.transform.FindChild("Top");

		// note:ボタンのセットアップ
		SetupFooter();

		// note:報酬獲得ディスプレイを初期化する
		// 終了レポートを取得
		if (SingletonMono<ChallengeProxy>.instance.finalizeChallengeOutDto != null) {
			finalRepo = SingletonMono<ChallengeProxy>.instance.finalizeChallengeOutDto.report;
		}

		// VS表示用
		rewardInfoList = new List<RewardInfo>();

		// ボール数を取得
		if (finalRepo != null && finalRepo.ballRewards != null) {
			// Balls are added before tickets, so they take the first slots.
			int ballMax = finalRepo.ballRewards.Count;
			for (int i = 0; i < ballMax; i++) {
				RewardInfo rewardInfo = new RewardInfo();
				rewardInfo.ball = finalRepo.ballRewards[i];
				rewardInfoList.Add(rewardInfo);
			}
		}

		// チケット数を取得
		if (finalRepo != null && finalRepo.ticketRewards != null) {
			int ticketMax = finalRepo.ticketRewards.Count;
			for (int i = 0; i < ticketMax; i++) {
				RewardInfo rewardInfo = new RewardInfo();
				rewardInfo.ticket = finalRepo.ticketRewards[i];
				rewardInfoList.Add(rewardInfo);
			}
		}

		// Item格納GameObjectを探す
		Transform itemParentT = topTrans.FindChild("Item");
		int rewardMax = rewardInfoList.Count;
		for (int i = 0; i < REWARD_DISP_MAX; i++) {
			// Slot names are one-based with two digits: i 0 gives "Item01" and i 9 gives "Item10".
			string str = string.Format("Item{0:00}", i + 1);
			Transform itemT = itemParentT.FindChild(str);
			if (i < rewardMax) {	// 最大表示限界まで詰める
				rewardInfoList[i].widget = itemT.GetComponent<ChallengeTrainingResultItem>();
				ChallengeTrainingResultItem.InitParam initParam = new ChallengeTrainingResultItem.InitParam();
				initParam.index = i;
				if (rewardInfoList[i].ticket == null) {
					initParam.ball = rewardInfoList[i].ball;
				} else {
					initParam.ticket = rewardInfoList[i].ticket;
				}
				// Items are staggered by 0.3 s each, so the fourth starts 0.9 s after the first.
				initParam.delay = 0.3f * i;
				rewardInfoList[i].widget.Setup(initParam);
			} else {
				itemT.gameObject.SetActive(false);
			}
		}

		// 課題達成状況ディスプレイの初期化
		// 報酬を得たキャラクターの課題
		ChallengeProxy.ChallengeKadai challengeKadai = SingletonMono<ChallengeProxy>.instance.PreSelectedChallengeKadaiList[0];
		bool IsMaster = IsKadaiAchieved(challengeKadai.playerKadai);

		kadaiList = new List<WidgetKadaiPlayerChallengeResult>();

		Transform kadaiData = topTrans.FindChild("Kadai/Data");
		WidgetKadaiPlayerChallengeResult widget = kadaiData.GetComponent<WidgetKadaiPlayerChallengeResult>();

		WidgetKadaiPlayerChallengeResult.InitParam initParamWidget = new WidgetKadaiPlayerChallengeResult.InitParam();
		initParamWidget.playerKadai = challengeKadai.playerKadai;
		initParamWidget.isDispMaster = true;
		initParamWidget.isMaster = IsMaster;
		initParamWidget.checkAchievedByXP = true;
		widget.Setup(initParamWidget);

		kadaiList.Add(widget);

		kadaiWaitCount = KADAI_WAIT_SEC;

		// 能力アイコン
		Transform attbTf = kadaiData.FindChild("AbilityIcon");
		if (attbTf != null) {
			UISprite sprite = attbTf.GetComponent<UISprite>();
			if (sprite != null) {
				string spriteStr = AbilityTypeSprite.ToSpriteName(challengeKadai.playerKadai.configKadaiItem.category);
				sprite.spriteName = spriteStr;
			}
		}

		// EXPディスプレイ初期化
		Transform expTf = topTrans.FindChild("Exp");
		if (expTf != null) {
			WidgetGaugeBar gaugeBar = expTf.GetComponent<WidgetGaugeBar>();
			gaugeBar.Max = challengeKadai.playerKadai.configKadaiItemRarity.xpToActivate;
			int experience;
			// A mastered kadai shows a full bar whatever its actual XP is.
			if (IsMaster) {
				experience = gaugeBar.Max;
			} else {
				experience = ChallengeProxy.GetKadaiXpWithPsuedo(challengeKadai.playerKadai);
			}
			gaugeBar.Setup(experience);

			// 現在値
			Transform nowTf = expTf.FindChild("LabelNow");
			if (nowTf != null) {
				UILabel nowLabel = nowTf.GetComponent<UILabel>();
				if (nowLabel != null) {
					nowLabel.text = experience.ToString();
				}
			}

			// 最大値
			Transform maxTf = expTf.FindChild("LabelMax");
			if (maxTf != null) {
				UILabel maxLabel = maxTf.GetComponent<UILabel>();
				if (maxLabel != null) {
					maxLabel.text = gaugeBar.Max.ToString();
				}
			}
		}

		TutorialHelper.instance.ProgressTutorialIfTutorialMode(footer.GetNextButtonWidget());

		mode = Mode.KadaiMaster;
	}

	private void SetupFooter()
	{
		WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options();
		footerOption.nextButtonPressed = OnNextButtonPressed;
		footerOption.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
		footer = WidgetCommonFooter.Create(ui, footerOption);
	}

	private void OnNextButtonPressed(object param)
	{
		// Only sets the flags; the scene change happens in FinishScene once UpdateScene returns
		// true.
		isFinish = true;
		nextSceneName = SceneManager.SceneName.MatchTop;
	}

	private bool bSkipBallAndTicket = false;

	// 報酬演出をスキップさせる
	private void SkipPlayBallAndTicket()
	{
		int rewardMax = rewardInfoList.Count;
		for (int i = 0; i < rewardMax; i++) {
			if (rewardInfoList[i].widget != null) {
				rewardInfoList[i].widget.SkipPlay();
			}
		}
	}

	// すべての報酬演出が終了してるかチェック
	private bool IsAllEndBallAndTicket()
	{
		int rewardMax = rewardInfoList.Count;
		for (int i = 0; i < rewardMax; i++) {
			if (rewardInfoList[i].widget != null && !rewardInfoList[i].widget.IsNormal()) {
				return false;
			}
		}

		return true;
	}

	// すべての課題演出が終了したかチェック
	private bool IsAllEndKadai()
	{
		int kadaiMax = kadaiList.Count;
		for (int i = 0; i < kadaiMax; i++) {
			if (!kadaiList[i].IsEnd()) {
				return false;
			}
		}
		return true;
	}

	protected override bool UpdateScene()
	{
		switch (mode) {
		case Mode.None:
			break;
		case Mode.KadaiMaster:	// 課題マスター演出
			// 課題表示が独立して動いてるので最後で分岐してる
			kadaiWaitCount -= Time.deltaTime;
			if (kadaiWaitCount <= 0f) {
				kadaiWaitCount = 0f;
				// With no rewards, the button is enabled right after the wait without checking the
				// kadai animation. Otherwise reward playback starts only once every kadai widget
				// reports IsEnd.
				if (rewardInfoList.Count <= 0) {
					footer.SetNextButtonState(true);
					mode = Mode.Normal;
				} else {
					if (IsAllEndKadai()) {
						int rewardMax = rewardInfoList.Count;
						for (int i = 0; i < rewardMax; i++) {
							if (rewardInfoList[i].widget != null) {
								rewardInfoList[i].widget.DelayPlay();
							}
						}
						mode = Mode.BallAndTicketReward;
					}
				}
			}
			break;
		case Mode.BallAndTicketReward:
			// The first screen press skips every reward animation, and the flag stops later
			// presses from skipping again. The frame of the press does not check for completion.
			if (!bSkipBallAndTicket && CommonUtils.IsScreenPressedAndPlay()) {
				SkipPlayBallAndTicket();
				bSkipBallAndTicket = true;
			} else {
				if (rewardInfoList.Count <= 0) {
					footer.SetNextButtonState(true);
					mode = Mode.Normal;
				} else {
					// Entries without a slot are ignored, so completion depends only on the items
					// actually shown.
					if (IsAllEndBallAndTicket()) {
						mode = Mode.Normal;
						footer.SetNextButtonState(true);
					}
				}
			}
			break;
		case Mode.Normal:
			break;
		}
		
		// Stays false until the OK button handler sets it.
		return isFinish;
	}

	protected override void FinishedFadeInScene()
	{
		// カットイン後の演出開始はこの中に記述

		// 課題演出開始
		int kadaiMax = kadaiList.Count;
		for (int i = 0; i < kadaiMax; i++) {
			kadaiList[i].StartMaster();
		}
	}

	protected override void FinishScene()
	{
		SceneManager.instance.ChangeScene(nextSceneName, true);
	}
	
	private void OnDestroy()
	{
		SingletonMono<ChallengeProxy>.instance.challengeStatusOutDto = null;
	}
}
