/*
 * Runs a match as a per-frame step machine that alternates between a played JuegoScene and a match
 * summary, one scenario at a time. Create adds the component and sets up sound, effects,
 * frame-event callbacks and the navi panel. Update then waits for JuegoSceneManager and
 * StadiumManager to report isInit before it starts the first scene. During play it counts goals,
 * and once JuegoSceneManager allows a transition or a skip is forced, it runs the transition in,
 * loop and out steps; callbacks from transitions and substitutions, and polling of downloads, move
 * step on. TurnSummary's currentScenario and maxScenario decide when FinishMatch is called and
 * step stays at End.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

namespace NorroLin
{
	public class MatchSceneManager : SingletonMono<MatchSceneManager> {
		/// <summary>
		/// TransitionInWait and TransitionOutWait are left only from the transition callbacks.
		/// TransitionLoopWait is left from a Substitute callback or from a finished download.
		/// </summary>
		private enum Step{
			Init,
			WaitSceneStart,
			StartScene,
			UpdateScene,
			TransitionIn,
			TransitionInWait,
			TransitionLoop,
			TransitionLoopWait,
			TransitionOut,
			TransitionOutWait,

			End
		}

		/// <summary>
		/// UpdateScene sets Summary when play ends, and the summary's finish callback sets
		/// JuegoScene.
		/// </summary>
		public enum TransitionTarget {
			JuegoScene,
			Summary
		}

		private Step step;
		public TransitionTarget transitionTarget = TransitionTarget.JuegoScene;
		/// <summary>
		/// Created only when a deck change needs extra scenes. While it is non-null the JuegoScene
		/// branch waits in TransitionLoopWait, and it is cleared once IsFinishDownload reports
		/// true.
		/// </summary>
		private JuegoSceneDownloader juegoSceneDownloader;
		/// <summary>
		/// Index into messageIds of the navi message now shown; StartNaviMessage sets it to 0 and
		/// each comment click advances it.
		/// </summary>
		private int messageCount;
		private List<int> messageIds;
		/// <summary>
		/// Set by ForceSkipJuegoScene and read by UpdateScene, which treats it like IsTransisionOK
		/// returning true.
		/// </summary>
		public bool isForceSkip {get; private set;}
		/// <summary>
		/// Becomes true when UpdateScene hands off to the summary, and false again in StartScene.
		/// </summary>
		public bool isTransition { get; private set;}

		/// <summary>
		/// False when no MatchManager exists; otherwise it follows whether juegoScene is active,
		/// which the TransitionLoop branches and ResetScene toggle.
		/// </summary>
		public bool isJuegoScene {
			get {
				if (SingletonMono<MatchManager>.instance != null) {
					if (SingletonMono<MatchManager>.instance.juegoScene.activeInHierarchy) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Switches to the summary camera as soon as juegoScene is deactivated.
		/// </summary>
		public Camera GetCurrentCamera () {
			if (isJuegoScene) {
				return SingletonMono<JuegoCameraManager>.instance.GetCamera();
			} else {
				return SingletonMono<MatchSummary.MatchSummaryCameraManager>.instance.GetCamera();
			}
		}

		/// <summary>
		/// Index 2 uses the table value, while indices 0 and 1 and any other index play at 1. For
		/// example, index 1 plays JuegoScene at 1 while GetSummaryPlaySpeed returns
		/// MatchPlaySpeeds[1].
		/// </summary>
		public float GetJuegoPlaySpeed () {
			int speedIndex = SingletonMono<MatchProxy>.instance.MatchPlaySpeedIndex;
			switch (speedIndex) {
			case 0:
			case 1:
				return 1f;
			case 2:
				return MatchProxy.MatchPlaySpeeds[speedIndex];
			}
			return 1f;
		}

		/// <summary>
		/// Reads MatchPlaySpeeds directly, so the index must lie within that array.
		/// </summary>
		public float GetSummaryPlaySpeed () {
			int speedIndex = SingletonMono<MatchProxy>.instance.MatchPlaySpeedIndex;
			return MatchProxy.MatchPlaySpeeds[speedIndex];
		}

		public float GetMatchPlaySpeed () {
			if (isJuegoScene) {
				return GetJuegoPlaySpeed ();
			} else {
				return GetSummaryPlaySpeed ();
			}
		}

		/// <summary>
		/// Returns the table value even when GetJuegoPlaySpeed plays at 1, so the label follows the
		/// summary speed.
		/// </summary>
		public float GetMatchPlaySpeedLabel () {
			int speedIndex = SingletonMono<MatchProxy>.instance.MatchPlaySpeedIndex;
			return MatchProxy.MatchPlaySpeeds[speedIndex];
		}

		/// <summary>
		/// Init runs right after AddComponent, so scores, sound, effects and callbacks are set
		/// before the component's first Update.
		/// </summary>
		public static MatchSceneManager Create(GameObject go){
			var instance = go.AddComponent<MatchSceneManager> ();
			instance.Init ();
			return instance;
		}

		private void Init(){

			// 自身のSceneUI取得
			GameObject sceneUi = SingletonMono<SceneManager>.instance.GetNowSceneUI();
			GameObject sceneGo = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();

			// The scene object must have this child, since .gameObject is read straight from the
			// lookup.
			GameObject directionalLight = sceneGo.transform.FindChild("Directional light").gameObject;
			directionalLight.SetActive(false);

			// Both keys are set here because GetScore, ShowScore and the goal counting index the
			// dictionary directly.
			score[MatchDef.Side.Home] = 0;
			score[MatchDef.Side.Away] = 0;
			SingletonMono<SoundManager>.instance.StopBgm(false);
			// Special matches get their own BGM, and Pvp shares one with every other type.
			switch (SingletonMono<MatchProxy>.instance.matchType) {
			case MatchProxy.MatchTypes.Pvp:
				SingletonMono<SoundManager>.instance.PlayBgm(SoundLabel.BGMLabel.BGM_0009);
				break;
			case MatchProxy.MatchTypes.Special:
				SingletonMono<SoundManager>.instance.PlayBgm(SoundLabel.BGMLabel.BGM_0008);
				break;
			default:
				SingletonMono<SoundManager>.instance.PlayBgm(SoundLabel.BGMLabel.BGM_0009);
				break;
			}

			// 各演出
			MatchKadaiEffectManager.Create (sceneGo);
			MatchSummary.MatchSummaryManager.Create(sceneGo);

			// Frame events from the played scene come back through CallbackEvent for navi messages
			// and through JuegoTriggerCallback for UI triggers.
			SingletonMono<FrameEventManager>.instance.SetCallbackEvent (CallbackEvent);
			SingletonMono<FrameEventManager>.instance.SetCallbackTrigger(JuegoTriggerCallback);

			// NAVIの追加
			var objNaviPanel = sceneUi.transform.FindChild ("NaviPanel").gameObject;

			SingletonMono<NaviProxy>.instance.CreateNaviList(FOX3api.ConfigScreenType.MATCH, false);

			var options = new Menu.MenuNavi.Options ();
			options.useCollisionMask = true;
			options.showInitilalCharacter = false;
			Menu.MenuNavi.Create(objNaviPanel, options, Menu.MenuNavi.Mode.Common);
			Menu.MenuNavi.instance.SetOnClickCommentCallback(OnClickComment);
			Menu.MenuNavi.instance.depth = 70;
		}
		/// <summary>
		/// Registers OnClickComment again when MenuNavi.instance exists; unlike Init, it skips a
		/// missing navi.
		/// </summary>
		public void SetNaviCallback(){
			if (Menu.MenuNavi.instance != null) {
				Menu.MenuNavi.instance.SetOnClickCommentCallback (OnClickComment);
			}
		}
		/// <summary>
		/// Steps through the ids set by StartNaviMessage one click at a time. After the last id it
		/// lifts the three pause types StartNaviMessage set and closes the navi. Example: with ids
		/// [a, b], the first click shows b (count 1), and the second click (count 2) unpauses and
		/// closes.
		/// </summary>
		private void OnClickComment()
		{
			// 送るべきメッセージが無い場合は抜ける
			if ((this.messageIds == null) || ((!this.IsTutorial()) && (SingletonMono<TutorialProxy>.instance.IsFiringMessage)))
			{
				return;
			}
			this.messageCount++;
			if (this.messageCount < this.messageIds.Count)
			{
				Menu.MenuNavi.instance.UpdateFromJuegoScene(this.messageIds[this.messageCount]);
				return;
			}
			SingletonMono<JuegoSceneManager>.instance.SetPause(false, JuegoSceneManager.PauseType.JuegoAnimation | JuegoSceneManager.PauseType.FrameEvent | JuegoSceneManager.PauseType.Effect);

			// NAVIは閉じる
			Menu.MenuNavi.instance.Close();
			Menu.MenuNavi.instance.SetCharaVisible(false);
		}
		/// <summary>
		/// Only MessageTrigger events with isDisp true open the navi. messageIds must hold at least
		/// one id, since index 0 is shown at once. The scene stays paused until OnClickComment runs
		/// past the last id.
		/// </summary>
		public void StartNaviMessage(EventJson.EventType eventType, List<int> messageIds, bool isDisp){
			if (!isDisp) {
				return;
			}
			if (eventType == EventJson.EventType.MessageTrigger) {

				// NAVIは開く
				Menu.MenuNavi.instance.SetCharaVisible(true);
				Menu.MenuNavi.instance.Open();
				this.messageCount = 0;
				this.messageIds = messageIds;
				Menu.MenuNavi.instance.UpdateFromJuegoScene(messageIds[0]);
				SingletonMono<JuegoSceneManager>.instance.SetPause(true, JuegoSceneManager.PauseType.JuegoAnimation | JuegoSceneManager.PauseType.FrameEvent | JuegoSceneManager.PauseType.Effect);
			}
		}

		/// <summary>
		/// Passes IsTutorial as isDisp, so event messages show only while the tutorial is
		/// unfinished or forced by config.
		/// </summary>
		private void CallbackEvent(EventJson.EventType eventType, EventJson eventJson){

			StartNaviMessage (eventType, eventJson.messageIds, this.IsTutorial ());
			
		}

		private void Update () {

			switch (step) {

			////////////////////////////////////
			// Init
			////////////////////////////////////
			case Step.Init:
				// Stays in Init until both managers report ready. ResetScene then starts the
				// current scenario's scene and moves to WaitSceneStart.
				if (SingletonMono<JuegoSceneManager>.instance.isInit) {
					if (SingletonMono<StadiumManager>.instance.isInit) {
						ResetScene ();
						isFirstPlay = true;
					}
				}
				break;

			////////////////////////////////////
			// WaitSceneStart
			////////////////////////////////////
			case Step.WaitSceneStart:
				
				// Keeps the scene updating while it waits. Nothing in this class leaves
				// WaitSceneStart except a call to the public StartScene.
				SingletonMono<JuegoSceneManager>.instance.UpdateScene ();
				break;

			////////////////////////////////////
			// StartScene
			////////////////////////////////////
			case Step.StartScene:
				
				StartScene ();
				break;

			////////////////////////////////////
			// UpdateScene
			////////////////////////////////////
			case Step.UpdateScene:
				
				UpdateScene ();
				break;

			////////////////////////////////////
			// TransitionIn
			////////////////////////////////////
			case Step.TransitionIn:

				SingletonMono<JuegoSceneManager>.instance.UpdateScene ();
				
				TransitionTypes transitionTypes = TransitionTypes.Middle;
				// Plays the Middle transition over one second, and its callback, not this frame,
				// picks the next step.
				SingletonMono<MatchTransitionManager>.instance.Play (transitionTypes, 1f,
					delegate() {

					// With DebugPlayListMenu overwriting, the current scenario's scene restarts
					// without advancing the scenario or showing a summary.
					if (SingletonMono<DebugPlayListMenu>.instance != null) {
						if (SingletonMono<DebugPlayListMenu>.instance.isOverWrite) {
							transitionTarget = TransitionTarget.JuegoScene;
							ResetScene ();
							step = Step.TransitionLoop;
							return;
						}
					}

						// When config skips summaries, the scenario advances here instead of in
						// the summary branch. Play then goes straight to the next scene, or the
						// match ends.
						if (GameConfig.norroLinConfig.isSkipMatchSummary) {
							// スキップ中はサマリー表示せずに次へ
							SingletonMono<TurnSummary>.instance.AdvanceScenario ();
							if (SingletonMono<TurnSummary>.instance.currentScenario < SingletonMono<TurnSummary>.instance.maxScenario) {
								transitionTarget = TransitionTarget.JuegoScene;
								ResetScene ();
							} else {
								SingletonMono<MatchManager>.instance.FinishMatch ();
								step = Step.End;
								return;
							}
							step = Step.TransitionLoop;
							return;
						}

					// The Summary target needs no setup here, since TransitionLoop does it.
					// JuegoScene starts the current scenario, or finishes the match when none
					// remain.
					switch (transitionTarget) {
					case TransitionTarget.Summary:
						break;
					default:
						
						if (SingletonMono<TurnSummary>.instance.currentScenario < SingletonMono<TurnSummary>.instance.maxScenario) {
							ResetScene ();
						} else {
							SingletonMono<MatchManager>.instance.FinishMatch ();
							step = Step.End;
							return;
						}
						break;
					}
					// This overrides the WaitSceneStart that ResetScene set, so TransitionLoop
					// runs first and TransitionOut later goes straight to UpdateScene.
					step = Step.TransitionLoop;
				});
				// Set after Play returns; only the callback above leaves TransitionInWait.
				step = Step.TransitionInWait;
				break;

			////////////////////////////////////
			// TransitionInWait
			////////////////////////////////////
			case Step.TransitionInWait:
				break;

			////////////////////////////////////
			// TransitionLoop
			////////////////////////////////////
			case Step.TransitionLoop:
				SingletonMono<MatchUIManager>.instance.HideKadaiCoach(true);
				SingletonMono<MatchKadaiEffectManager>.instance.Clear ();
				switch (transitionTarget) {
				case TransitionTarget.Summary://サマリー側

					// Setting変更
					SingletonMono<JuegoSceneManager>.instance.speedPlayback = SingletonMono<MatchSceneManager>.instance.GetSummaryPlaySpeed ();

					// Playback and skip buttons show only once the tutorial is finished, and skip
					// starts disabled either way.
					var isTutorialFinished = MatchTutorialManager.IsTutorialFinished ();
					SingletonMono<MatchManager>.instance.SetPlaybackButtonVisible(isTutorialFinished);
					SingletonMono<MatchManager>.instance.SetSkipButtonVisible (isTutorialFinished);
					SingletonMono<MatchManager>.instance.SetSkipButtonEnabled(false);

					// Pushes the current lighting so the JuegoScene branch can restore it with
					// PopLightSetting.
					EnvironmentLighting.PushLightSetting ();
					EnvironmentLighting.SetSummaryLighting ();

					SingletonMono<JuegoSceneManager>.instance.HideUI ();
					SingletonMono<MatchUIManager>.instance.SetVisibleFooter (true, false);

					// currentScenario advances once per summary pass, and reaching maxScenario
					// ends the match before anything is loaded.
					SingletonMono<TurnSummary>.instance.AdvanceScenario ();

					// サマリー終了チェック
					if (SingletonMono<TurnSummary>.instance.maxScenario <= SingletonMono<TurnSummary>.instance.currentScenario) {
						SingletonMono<MatchManager>.instance.FinishMatch ();
						step = Step.End;
						return;
					}
				
					// A scenario whose first turn data is empty has no summary to show, so target
					// flips to JuegoScene and step stays TransitionLoop. That overwrites
					// ResetScene's WaitSceneStart, and the next frame runs the JuegoScene branch.
					if (SingletonMono<TurnSummary>.instance.currentScenarioTurnData [0].IsEmpty ()) {
						transitionTarget = TransitionTarget.JuegoScene;
						ResetScene ();
						step = Step.TransitionLoop;
						break;
					}
					SingletonMono<JuegoSceneManager>.instance.EndScene ();
					if (SingletonMono<TurnSummary>.instance.currentScenario == 1) {
						//事前会話でBGMが変わりました
						SingletonMono<SoundManager>.instance.PlayBgm (SoundLabel.BGMLabel.BGM_0010);
					}

					RenderSettings.fog = false;
					// Deactivating juegoScene makes isJuegoScene false, so the camera and
					// GetMatchPlaySpeed switch to the summary.
					SingletonMono<MatchManager>.instance.juegoScene.SetActive (false);
					MatchTime tmpTime = SingletonMono<TurnSummary>.instance.currentScenarioTime;
					SingletonMono<MatchUIManager>.instance.SetTime (tmpTime.MatchPeriod, tmpTime);
					SingletonMono<MatchSummary.MatchSummaryManager>.instance.LoadObjects ();
					SingletonMono<MatchUIManager> .instance.HideAllPlayerInformation();
					SingletonMono<MatchUIManager>.instance.SetVisibleJuegoDebugUI (false);

					// With a changed deck, the substitution goes to the server first. Its response
					// rebuilds the summary and applies substitutions on both sides, and only the
					// Substitute callback moves on to TransitionOut.
					if (SingletonMono<MatchSummaryProxy>.instance.IsDeckChanged()) {

						// サマリー表示前に入れ替え実行
						var beforeSubs = SingletonMono<MatchSummaryProxy>.instance.LastSubstitutedPlayers;
						SingletonMono<MatchSummaryProxy>.instance.SetCompleteCallback (delegate(HttpCommand command, FOX3api.BaseDto result) {
							var dto = result as FOX3api.SubstitutePlayersOutDto;

							// 実行後、レスポンスでサマリー内容再生成
							var substitutedScenarioId = SingletonMono<TurnSummary> .instance.RecreateTurnSummary (dto);
							var opponentSubs = SingletonMono<TurnSummary> .instance.GetOpponentSubs ();

							// サマリー側のあれこれ変更
							SingletonMono<MatchSummary.MatchSummaryManager> .instance.Substitute (beforeSubs, opponentSubs, delegate () {
								step = Step.TransitionOut;
							});
							// 差し替え失敗する可能性があるので再生成
							SingletonMono<TurnSummary> .instance.RecreateTurnSummaryAfterDeckChange (substitutedScenarioId);

							// Juego再生用に追加でDLが必要なシーンあるかチェック
							if (juegoSceneDownloader == null) {
								// The downloader made here is what makes the next JuegoScene
								// branch wait for the downloads.
								juegoSceneDownloader = new JuegoSceneDownloader ();
							}
							StartCoroutine (juegoSceneDownloader.DownloadNeedScene (dto.scenarios));
						});

						// サマリー表示前に入れ替え情報送信
						var currentScenarioId = SingletonMono<TurnSummary> .instance.GetSubstitutedScenarioId ();
						// The handler is registered before sending, so it is in place when the
						// response arrives.
						SingletonMono<MatchSummaryProxy>.instance.SendSubsToServer (currentScenarioId);

						step = Step.TransitionLoopWait;
						break;

					} else {

						// Without a deck change, only opponent substitutions are applied, with
						// null for the player's before list. When there are none, the summary
						// starts at once.
						var opponentSubs = SingletonMono<TurnSummary> .instance.GetOpponentSubs ();
						if (opponentSubs != null) {
							SingletonMono<MatchSummary.MatchSummaryManager> .instance.Substitute (null, opponentSubs, delegate () {
								step = Step.TransitionOut;
							});
							step = Step.TransitionLoopWait;
							break;

						} else {
							step = Step.TransitionOut;
						}
					}

					break;

				case TransitionTarget.JuegoScene://ジュエゴ側

					// Playback and event speed both follow GetJuegoPlaySpeed, so indices 0 and 1
					// run at 1.
					float speedPlayback = SingletonMono<MatchSceneManager>.instance.GetJuegoPlaySpeed ();
					SingletonMono<JuegoSceneManager>.instance.speedPlayback = speedPlayback;
					SingletonMono<JuegoSceneManager>.instance.eventSpeedPlayback = speedPlayback;
					SingletonMono<MatchSummary.MatchSummaryManager>.instance.Clear ();
					SingletonMono<MatchManager>.instance.SetSkipButtonEnabled (false);

					EnvironmentLighting.PopLightSetting ();
					SingletonMono<MatchSummary.MatchSummaryManager>.instance.Hide ();
					SingletonMono<MatchManager>.instance.juegoScene.SetActive (true);
					SingletonMono<MatchUIManager>.instance.SetVisibleJuegoDebugUI (true);

					// 入れ替え用追加DLあるか
					if (juegoSceneDownloader == null) {
						// A pending downloader means a deck change requested scenes;
						// TransitionLoopWait polls it before play resumes.
						step = Step.TransitionOut;

						// 追加DL来てなければ、DL待つ
					} else {
						step = Step.TransitionLoopWait;
					}

					break;
				}
				break;

			////////////////////////////////////
			// TransitionLoopWait
			////////////////////////////////////
			case Step.TransitionLoopWait:
				// The Summary side waits for the Substitute callback. The JuegoScene side polls
				// the downloader and drops it when done, so the next loop does not wait again.
				switch (transitionTarget) {
				case TransitionTarget.Summary://サマリー側

					// DL中
					break;
				
				default://ジュエゴ側
				
					// ダウンロード完了したか
					if (juegoSceneDownloader.IsFinishDownload ()) {
						juegoSceneDownloader = null;
						step = Step.TransitionOut;
					}

					break;

				}
				break;

			////////////////////////////////////
			// TransitionOut
			////////////////////////////////////
			case Step.TransitionOut:
				// Ends the transition over one second. For Summary the callback starts the
				// summary, whose own finish callback sends step back to TransitionIn with target
				// JuegoScene.
				SingletonMono<MatchTransitionManager>.instance.Stop (1f,
					delegate() {
					switch (transitionTarget) {
					case TransitionTarget.Summary://サマリー側

						// サマリーシーン開始
						SingletonMono<MatchSummary.MatchSummaryManager>.instance.StartSummary(
							delegate() {
							isForceSkip = false;
							step = Step.TransitionIn;
							transitionTarget = TransitionTarget.JuegoScene;
						});

						break;

					default://ジュエゴ側

						// Resumes play of the scene that ResetScene started during TransitionIn.
						step = Step.UpdateScene;
						break;
					}
				});
				step = Step.TransitionOutWait;
				break;

			////////////////////////////////////
			// TransitionOutWait
			////////////////////////////////////
			case Step.TransitionOutWait:

				// 待つ
				break;

			////////////////////////////////////
			// End
			////////////////////////////////////
			case Step.End:
				// 終わり
				break;
			}
		}

		/// <summary>
		/// Clears the skip and transition flags so play starts fresh in UpdateScene.
		/// </summary>
		public void StartScene()
		{
			isForceSkip = false;
			isTransition = false;
			step = Step.UpdateScene;
		}

		/// <summary>
		/// Set when the Init step sees both managers ready; nothing in this class sets it back to
		/// false.
		/// </summary>
		public bool isFirstPlay;

		/// <summary>
		/// Side that scored last, which ShowScore passes to the UI.
		/// </summary>
		MatchDef.Side scoreSide;

		/// <summary>
		/// Goal count per side for the whole match. ResetScene does not clear it; only Init and
		/// ForceSetScore set it.
		/// </summary>
		Dictionary<MatchDef.Side, int> score = new Dictionary<MatchDef.Side, int>();
		public void ForceSetScore(int home , int away)
		{
			score [MatchDef.Side.Home] = home;
			score [MatchDef.Side.Away] = away;
		}
		/// <summary>
		/// Latch so a ball that stays in a goal over several frames counts once. It is cleared on
		/// transition and by ResetGoalAnim.
		/// </summary>
		bool isShowGoal;
		bool isShowScore;
		/// <summary>
		/// Seconds passed to both ShowGoal and ShowScore.
		/// </summary>
		readonly float goalPerfTime = 2.0f;

		public void ResetGoalAnim()
		{
			isShowGoal = false;
			isShowScore = false;
		}

		/// <summary>
		/// Advances the scene, counts goals, and hands off to the summary when the scene allows it
		/// or a skip is forced.
		/// </summary>
		private void UpdateScene () {

			SingletonMono<JuegoSceneManager>.instance.UpdateScene ();
			

			// ゴールのチェック
			bool goalHome = false;
			bool goalAway = false;

			// Goals are looked for only while a ball exists.
			if (SingletonMono<JuegoSceneManager>.instance.IsExistBall ()) {
				goalHome = SingletonMono<StadiumDataManager>.instance.IsInGoal (MatchDef.Side.Home);
				goalAway = SingletonMono<StadiumDataManager>.instance.IsInGoal (MatchDef.Side.Away);
			}

			if (goalHome == true || goalAway == true) {
				if (!isShowGoal) {
					// In Offense a ball in the Away goal scores for Home, and in any other phase
					// it scores for Away; the Home goal is the mirror case. If both goals report
					// true, the Home-goal branch runs second and its side is what stays in
					// scoreSide.
					MatchDef.MatchPhase phase = SingletonMono<JuegoSceneManager>.instance.currentScenePhase;
					switch (phase) {
					case MatchDef.MatchPhase.Offense:
						if (goalAway == true) {
							score [MatchDef.Side.Home]++;
							scoreSide = MatchDef.Side.Home;
						}
						if (goalHome == true) {
							score [MatchDef.Side.Away]++;
							scoreSide = MatchDef.Side.Away;
						}
						break;
					default:
						if (goalAway == true) {
							score [MatchDef.Side.Away]++;
							scoreSide = MatchDef.Side.Away;
						}
						if (goalHome == true) {
							score [MatchDef.Side.Home]++;
							scoreSide = MatchDef.Side.Home;
						}
						break;
					}
					if (goalHome == true || goalAway == true) {
						SingletonMono<SoundProxy>.instance.PlaySoundEffect (SoundLabel.SEEvent.Goal);
						isShowGoal = true;
						SingletonMono<MatchUIManager>.instance.ShowGoal(goalPerfTime, delegate() {});
					}
				}
			}


			bool isOK = SingletonMono<JuegoSceneManager>.instance.IsTransisionOK ();
			if (isOK || isForceSkip) {

				isForceSkip = false;
				isShowGoal = false;
				isShowScore = false;
				isTransition = true;
				transitionTarget = TransitionTarget.Summary;

				// サマリーに移る前に次のシーンをまとめて読み込む
				if (SingletonMono<TurnSummary>.instance.currentScenario + 1 < SingletonMono<TurnSummary>.instance.maxScenario) {
					
					// Loads the next scenario's focus scenes into a freshly reset cache before the
					// summary runs. Nothing is cached when this is the last scenario or it has no
					// sequence. Example: currentScenario 2 with maxScenario 4 caches scenario 3.
					FOX3api.FocusSequence sequence = SingletonMono<TurnSummary>.instance.GetScenarioFocusSequence (SingletonMono<TurnSummary>.instance.currentScenario + 1);
					if (sequence != null) {
						JuegoSceneManager.ResetSceneCache ();
						for (int i = 0; i < sequence.focusScenes.Count; i++) {
							var scene = sequence.focusScenes [i];
							string sceneName = scene.id.ToString ();

							JuegoSceneManager.SceneCache (sceneName);
						}
					}
				}

				step = Step.TransitionIn;
			}
		}

		/// <summary>
		/// Shows one score display at a time, and the UI's finish callback clears the flag. When
		/// both sides are at 0 or below, Home shows as 1 while the stored score is unchanged, so
		/// 0-0 displays as 1-0.
		/// </summary>
		public void ShowScore() {
			if (isShowScore) {
				return;
			}

			int home = score [MatchDef.Side.Home];
			int away = score [MatchDef.Side.Away];

			if (home <= 0 && away <= 0) {
				home = 1;
			}

			isShowScore = true;
			SingletonMono<MatchUIManager>.instance.ShowScore (scoreSide, home, away, goalPerfTime, delegate() {
				isShowScore = false;
			});
		}
			
		private static System.Action ko;

		private void ForceGoal(){
		}

		/// <summary>
		/// Only sets the flag. UpdateScene acts on it the next time it runs, which is only while
		/// step is UpdateScene.
		/// </summary>
		public void ForceSkipJuegoScene(){
			isForceSkip = true;
		}

		/// <summary>
		/// 現在のScenarioから、ジュエゴシーン開始する
		/// </summary>
		private void ResetScene(){

			//ジュエゴシーンではフォグかける
			RenderSettings.fog = true;


			// ジュエゴシーンリスト取得
			List<string> sceneList = SingletonMono<TurnSummary>.instance.currentJuegoSceneList;
			// Cut scenes come from currentJuegoSceneList, while the sequence only decides phase
			// and side. A null sequence sends the flow to the summary without starting a scene or
			// changing step.
			FOX3api.FocusSequence sequence = SingletonMono<TurnSummary>.instance.GetCurrentScenarioFocusSequence ();

			if (sequence == null) {

				transitionTarget = TransitionTarget.Summary;
				return;
			}

			List<ScenePlayData.CutScene> sceneInfo = new List<ScenePlayData.CutScene>();
			for (int i = 0; i < sceneList.Count; i++) {

				ScenePlayData.CutScene cutScene = new ScenePlayData.CutScene();
				cutScene.isUnique = false;
				cutScene.sceneName = sceneList[i];

				sceneInfo.Add(cutScene);
			}

			MatchDef.MatchPhase phase;
			bool isOpponent = false;
			MatchTime time = SingletonMono<TurnSummary>.instance.currentScenarioTime;
			// Phase and opponent flag depend on period. The USER side means Offense in both
			// halves, but in the second half the play belongs to the opponent. For example, second
			// period with OPPONENT gives Defense for the player.
			if (time.MatchPeriod == MatchDef.MatchPeriod.FirstHalf) {
				if (sequence.side == FOX3api.GoalSide.USER) {
					phase = MatchDef.MatchPhase.Offense;
				} else {
					phase = MatchDef.MatchPhase.Defense;
					isOpponent = true;
				}
			} else {
				if (sequence.side == FOX3api.GoalSide.USER) {
					phase = MatchDef.MatchPhase.Offense;
					isOpponent = true;
				} else {
					phase = MatchDef.MatchPhase.Defense;
				}
			}

			// A list holding just this one scene name plays with isOpponent false, whatever the
			// period and side.
			if (sceneInfo.Count == 1 && sceneInfo [0].sceneName == "103000004") {
				isOpponent = false;
			}


			ScenePlayData scenePlayData = new ScenePlayData(phase, isOpponent, sceneInfo);
			SingletonMono<MatchManager>.instance.juegoScene.SetActive (true);
			SingletonMono<JuegoSceneManager>.instance.StartScene(scenePlayData);

			// The TransitionIn and TransitionLoop callers overwrite this right after; only the
			// Init step keeps it.
			step = Step.WaitSceneStart;
		}
		/// <summary>
		/// Works only for Home and Away, since those are the only keys set.
		/// </summary>
		public int GetScore(MatchDef.Side side) {
			return score [side];
		}

		/// <summary>
		/// A forced tutorial in config takes precedence over TutorialProxy's finished flag.
		/// </summary>
		public bool IsTutorial()
		{
			if (GameConfig.norroLinConfig.isForceTutorial)
			{
				return true;
			}
			return !SingletonMono<TutorialProxy>.instance.IsTutorialFinished;
		}
		/// <summary>
		/// Handles UI triggers from frame events; other params fall through with no effect.
		/// </summary>
		private void JuegoTriggerCallback(EventJson.TriggerParam param,EventJson eventJson){
			Debug.Log ("JuegoTriggerCallback:param="+param);
			switch(param){
			case EventJson.TriggerParam.StartHalfTimeUI:
				SingletonMono<MatchUIManager>.instance.ShowHalfTime(score[MatchDef.Side.Home],score[MatchDef.Side.Away]);
				break;
			case EventJson.TriggerParam.DispNamePlate:
				MatchDef.TeamSide targetSide = MatchDef.TeamSide.Player;
				// Only the first id in juegoPlayerId is used. Nothing is shown when the player is
				// not found or its inventory id is not above 0.
				int targetId = eventJson.juegoPlayerId[0];
				JuegoSceneManager.JuegoPlayerLoadInfo targetPlayer = SingletonMono<JuegoSceneManager>.instance.SearchTargetPlayer (eventJson.phase,targetId);
				if (targetPlayer == null) {
					break;
				}
				// Comparing with MatchWork.mySide decides whether the player is looked up as
				// Player or Opponent.
				if (SingletonMono<MatchWork>.instance.mySide == targetPlayer.side) {
					targetSide = MatchDef.TeamSide.Player;
				} else {
					targetSide = MatchDef.TeamSide.Opponent;
				}
				int inventoryId = SingletonMono<JuegoSceneManager>.instance.GetInventoryIdFromJuegoPlayerId (targetSide,targetId);
				if (inventoryId > 0) {
					var targetPlayerData = SingletonMono<MatchWork>.instance.matchPlayerData [targetSide] [inventoryId];
					SingletonMono<MatchUIManager>.instance.ShowMatchUpPlayersName (targetPlayer.side, targetPlayerData.configPlayer.nameShort);
				}
				break;
			case EventJson.TriggerParam.HideFooter:
				SingletonMono<MatchUIManager>.instance.SetVisibleFooter (false);
				break;
			case EventJson.TriggerParam.DispFooter:
				SingletonMono<MatchUIManager>.instance.SetVisibleFooter (true);
				break;
			case EventJson.TriggerParam.StartTimer:
				SingletonMono<MatchUIManager>.instance.ContinueTime();
				break;
			}
		}
	}

}
