/*
 * Drives the match-summary playback. Create builds the UI and 3D managers, LoadObjects runs the
 * one-time PreLoad and sets up the wide view, and StartSummary runs a chain of intro displays
 * before it enters WideSceneUpdate. Update works as a state machine. After one second of scaled
 * time in the wide view it zooms to follow the ball, then advances a turn each frame that nothing
 * is moving, and once the 3D manager reports it has finished, it shows the end telop and waits for
 * ChangeScene to call the finish callback. SetPause and ChangeStep together let an unpause resume
 * the step that was interrupted. Matchup callbacks from TurnSummary pause playback to show kadai
 * displays and resume through RestartSummary.
 */
using System.Collections;
using System.Collections.Generic;
using Torravan;
using UnityEngine;

namespace NorroLin.MatchSummary
{
	public class MatchSummaryManager : SingletonMono<MatchSummaryManager>
	{
		/// <summary>
		/// m_Step is the step Update acts on; m_LastStep holds the last step other than Init or
		/// Pause, which SetPause(false) returns to.
		/// </summary>
		private enum Step
		{
			Init,
			Pause,
			WideSceneUpdate,
			ZoomSceneUpdate,
			WaitForJuegoScene,
			Finish
		}

		/// <summary>
		/// Makes LoadObjects run PreLoad only on its first call for this component.
		/// </summary>
		private bool isLoaded;

		private MatchSummaryUIManager 			mUIManager = null;
		private PlayerMatchUpManager 			mMatchUpManager = null;
		private MatchSummary3DManager			m3DManager = null;
		private SummaryBallManager				mBallManager = null;
		private	SummaryPlayerManager			mPlayerManager = null;

		private System.Action 	m_OnFinishedCallback = null;
		private Step m_Step = Step.Init;
		private Step m_LastStep = Step.Init;

		/// <summary>
		/// Scaled seconds spent in WideSceneUpdate; LoadObjects resets it to 0.
		/// </summary>
		private float m_WideSceneTimer = 0.0f;

		public static MatchSummaryManager Create(GameObject go)
		{
			MatchSummaryManager component = go.AddComponent<MatchSummaryManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			// Both managers must exist before PreLoad, which calls PreLoad on each and attaches
			// further managers to them.
			GameObject sceneUI = Torravan.SingletonMono<Torravan.SceneManager>.instance.GetNowSceneUI();
			mUIManager = MatchSummaryUIManager.Create(sceneUI);
			m3DManager = MatchSummary3DManager.Create(this.gameObject);
		}

		/// <summary>
		/// Example: going from WideSceneUpdate to Pause stores WideSceneUpdate; going from Pause
		/// back to WideSceneUpdate stores nothing, so a later resume still finds WideSceneUpdate. A
		/// second SetPause(true) returns early here.
		/// </summary>
		private void ChangeStep(Step nextStep)
		{
			if (m_Step == nextStep) {
				// 同じステップなら何もしない
				return;
			}
			// Init and Pause are never stored, so m_LastStep stays Init until some other step has
			// been entered.
			if (m_Step != Step.Init && m_Step != Step.Pause) {
				// ポーズ中・初期化中は変更しない
				m_LastStep = m_Step;
			}
			m_Step = nextStep;
		}

		private void PreLoad()
		{
			isLoaded = true;

			// Runs before this load's assets are created, so only assets from earlier use can be
			// unloaded.
			Resources.UnloadUnusedAssets();

			// Material の初期化
			MatchSummaryPlayerMaterial.Create(this.gameObject);

			JuegoChanceGaugeManager.Creator(gameObject);

			mUIManager.PreLoad();
			m3DManager.PreLoad();

			// These are created after the two PreLoad calls because they attach to objects those
			// managers prepare, the UI Contents and the 3D manager's object.
			mMatchUpManager = PlayerMatchUpManager.Create(mUIManager.Contents.gameObject);
			mBallManager		= SummaryBallManager.Create(m3DManager.gameObject);
			mPlayerManager		= SummaryPlayerManager.Create(m3DManager.gameObject);
			GameObject prefab = BundleResource.Load<GameObject>(
				"Init/MatchBundles/MatchSummary/Prefabs/Player/MatchSummary_PlayerIcon.prefab");

			// ユーザー・相手のポジション別インベントリーを保存しておく.
			int firstScenario = SingletonMono<TurnSummary>.instance.GetInitialTurnScenarioIndex();
			// Both sides are built from the first turn of the initial scenario, so player icons
			// start at their opening positions.
			InitPlayers(MatchDef.TeamSide.Player, SingletonMono<MatchProxy>.instance.GetChosenDeck(), firstScenario, prefab);
			InitPlayers(MatchDef.TeamSide.Opponent, SingletonMono<MatchProxy>.instance.GetOpponentDeck(), firstScenario, prefab);

			// UI用背景・カメラ制御と連動
			mUIManager.OnPreShowSubstitutionScreen = () => 
			{
				SetPause(true,true);

				// 出場ユーザー選手の土台を非表示にしておく
				m3DManager.SetActiveOnSubstitution(false);
			};
			mUIManager.OnHideSubstitutionScreen = () =>
			{
				// 出場ユーザー選手の土台を表示する
				m3DManager.SetActiveOnSubstitution(true);

				SetPause(false,true);
			};
		}

		/// <summary>
		/// Builds one SummaryPlayer for each entry in the side's player info on turn 0 of the given
		/// scenario, parented to TurnSummary's player object at that position. On-field players and
		/// every deck substitute start at stamina 100.
		/// </summary>
		private void InitPlayers(MatchDef.TeamSide side, FOX3api.Deck deck, int firstScenario, GameObject prefab)
		{
			foreach (var pair in SingletonMono<TurnSummary>.instance.turnData[firstScenario][0].playerInfo[side])
			{
				TurnSummary.PlayerInfo info = pair.Value;
				Transform parent = SingletonMono<TurnSummary>.instance.playerData[side][info.positionId].player.transform;
				SummaryPlayer instance = SummaryPlayer.Create(prefab, parent, side, m3DManager.Camera);
				instance.InventoryId = info.InventoryId;
				instance.PositionId = info.positionId;
				instance.Stamina = 100;
				instance.SetSceneType(side, MatchSummarySceneTypes.Wide);
				mPlayerManager.AddPlayer(instance);
			}
			foreach(int inventoryId in deck.substitutesByInvId)
			{
				mPlayerManager.AddSubPlayer(side, inventoryId, 100);
			}
		}

		public void Clear()
		{
			// Resets the sub-managers and the TurnSummary and camera singletons, but leaves
			// isLoaded and m_Step as they are.
			mUIManager.Clear();
			m3DManager.Clear();
			mPlayerManager.Clear();

			SingletonMono<TurnSummary>.instance.Clear();
			SingletonMono<MatchSummaryCameraManager>.instance.Clear();
		}

		/// <summary>
		/// Pauses or resumes TurnSummary, the match UI clock and the 3D manager together;
		/// withCamera is passed only to the 3D manager.
		/// </summary>
		public void SetPause(bool isPause,bool withCamera=true) 
		{
			if (isPause) {
				SingletonMono<TurnSummary>.instance.SetPause(true);
				SingletonMono<MatchUIManager>.instance.StopTime();
				m3DManager.SetPause(true,withCamera);
				ChangeStep(Step.Pause);
			}else{
				SingletonMono<TurnSummary>.instance.SetPause(false);
				SingletonMono<MatchUIManager>.instance.ContinueTime();
				m3DManager.SetPause(false,withCamera);
				// Resumes the step stored by ChangeStep. If no step other than Init or Pause has
				// been entered yet, this returns to Init.
				ChangeStep(m_LastStep);
			}
		}

		public void LoadObjects()
		{
			if (!isLoaded) {
				PreLoad();
			}

			// Reset on every load so each summary waits a full second in the wide view before
			// zooming.
			m_WideSceneTimer = 0.0f;

			mBallManager.SetSceneType(MatchSummarySceneTypes.Wide);
			mPlayerManager.SetPlayersTexture(mUIManager.PlayerItemsTexture);

			MatchDef.TeamSide offense = SingletonMono<TurnSummary>.instance.GetCurrentTurnSide();
			mPlayerManager.SetSceneType(offense, MatchSummarySceneTypes.Wide);

			mUIManager.Show(m3DManager.Camera);
			m3DManager.Show();

			mMatchUpManager.SetScenarioCount(SingletonMono<TurnSummary>.instance.maxScenario);
			mMatchUpManager.Camera = m3DManager.Camera;
			// Each matchup reported by TurnSummary is routed to OnMatchUpCallback.
			SingletonMono<TurnSummary>.instance.SetCallback(OnMatchUpCallback);
		}

		/// <summary>
		/// 2D の選手アイコンを作成
		/// </summary>
		public void Create2DPlayerItems(System.Action completeCallback)
		{
			// Icon creation finishes later, so the texture is applied again in the callback, and
			// only then is completeCallback run.
			mUIManager.CreatePlayerItems(()=> {
				mPlayerManager.SetPlayersTexture(mUIManager.PlayerItemsTexture);
				if (null != completeCallback) {
					completeCallback();
				}
			});
		}

		public void StartSummary(System.Action callback)
		{
			m_OnFinishedCallback = callback;
			// Set directly, not through ChangeStep, so m_LastStep keeps its earlier value.
			m_Step = Step.Init;

			StartCoroutine(WaitForStart(0.5f));
		}

		private IEnumerator WaitForStart(float duration)
		{
			yield return new WaitForSeconds(duration);
			var  side  		  = SingletonMono<TurnSummary>.instance.GetCurrentTurnSide();
			// The Player side gives Offense and any other side gives Defense; the same mapping is
			// used for the end telop in Update.
			var  phase        = (side == MatchDef.TeamSide.Player) ? MatchDef.MatchPhase.Offense : MatchDef.MatchPhase.Defense;
			Dictionary<int, int> userPlayers = SingletonMono<MatchSummaryProxy>.instance.LastSubstitutedPlayers; // 出場選手(ユーザー)
			List<FOX3api.OpponentSub> opponentPlayers   = SingletonMono<TurnSummary>.instance.GetOpponentSubs();
			// Chain: substitutions, begin telop, ball-position effect, navigator check, group
			// kadai display, then the timeout button and WideSceneUpdate. Until the last step
			// Update stays in Init and reacts only to a force skip.
			mUIManager.ShowSubstitutions(userPlayers, opponentPlayers, ()=>
			{
				// ユーザー選手交替情報クリア
				SingletonMono<MatchSummaryProxy>.instance.ResetLastSubstitutedPlayers();
				// ユーザー・相手の選手交替の演出
				mUIManager.ShowSceneChangeBeginTelop(SingletonMono<TurnSummary>.instance.currentScenarioTime, phase,
					SingletonMono<TurnSummary>.instance.ball.transform,() => {
					SingletonMono<MatchManager>.instance.SetSkipButtonEnabled(true);
		
					m3DManager.ShowBallPositionEffect(()=> 
					{
						MatchTutorialManager.CheckNavigatorOnSummaryBegin(SingletonMono<TurnSummary>.instance.GetCurrentSceneNavigatorDetails(),()=>
						{
		
							// ここでチュートリアル開始
							mUIManager.ShowGroupKadai(SingletonMono<TurnSummary>.instance.GetGroupKadais(), ()=>
							{
								mUIManager.SetVisibleTimeoutButton(true);
								ChangeStep(Step.WideSceneUpdate);
							});
		
						});
					});
				});
			});
		}

		/// <summary>
		/// Called once, when the wide-view timer expires; switches the players of the current side
		/// and the ball to the Normal scene type and updates the match clock.
		/// </summary>
		private void ChangeCameraToFollowingBall()
		{
			m3DManager.Zoom();
			MatchDef.TeamSide side = SingletonMono<TurnSummary>.instance.GetCurrentTurnSide();
			mPlayerManager.SetSceneType(side, MatchSummarySceneTypes.Normal);
			SummaryBallManager.instance.SetSceneType(MatchSummarySceneTypes.Normal);
			MatchTime mt = SingletonMono<TurnSummary>.instance.currentScenarioTime;
			SingletonMono<MatchUIManager>.instance.SetTime(mt.MatchPeriod, mt, true);
		}

		/// <summary>
		/// Moves the matchup players, adds a marker unless the action is STEAL, then chains the
		/// kadai drop, progress, completion and invoke displays, ending in RestartSummary.
		/// </summary>
		private void OnMatchUpCallback(TurnSummary.MatchupData matchUpData)
		{
			int scenarioNo = matchUpData.scenarioNo;
			int turnNo = matchUpData.turnNo;

			DebugUtils.Log("OnMatchUpCallback:" + scenarioNo + " - " + turnNo);

			// 配置をターン開始前に変更
			SingletonMono<TurnSummary>.instance.MoveMatchupPlayer(matchUpData);

			// マッチアップマーカー
			bool success = matchUpData.IsSuccess;
			if (matchUpData.matchUp.action != FOX3api.PlayerActionType.STEAL) {

				// The marker is always anchored on the user team, whichever side is on offense
				// this turn.
				MatchDef.TeamSide defense = MatchDef.TeamSide.Player;
				int userPos = matchUpData.UserPlayerPositionId;
				int opponentPos = matchUpData.OpponentPlayerPositionId;
				Transform userNameRootTf = SingletonMono<TurnSummary>.instance.playerData[defense][userPos].player.transform;
                mMatchUpManager.AddMatchUp(scenarioNo, turnNo, defense, userPos, opponentPos, userNameRootTf,matchUpData.SuccessRate);
				mMatchUpManager.SetResult(scenarioNo, turnNo, userPos, opponentPos, success);
			}

			// 課題コンプ時の演出処理
			FOX3api.MatchUpDroppedKadai 		kadai = matchUpData.DroppedKadai;
			List<FOX3api.MatchUpUpgradedKadai>  upgradedKadais = matchUpData.UpgradedKadais;
			List<int> 							userKadaiIds = matchUpData.PlayerKadaiIds;
			List<int> 							opponentKadaiIds = matchUpData.OpponentKadaiIds;

			ShowKadaiDrop(matchUpData.UserPlayerPositionId, kadai,() =>
			{

				// ShowKadaiProgress takes no callback, so the completion chain starts right after
				// it.
				ShowKadaiProgress(matchUpData.UserPlayerPositionId, upgradedKadais);

				ShowKadaiComplete(matchUpData.UserPlayerPositionId, upgradedKadais,0,() =>
				{
					ShowKadaiInvoke(userKadaiIds, matchUpData.UserPlayerPositionId,
						opponentKadaiIds, matchUpData.OpponentPlayerPositionId,() =>
						{
							RestartSummary();
						});
				});
			});
		}

		/// <summary>
		/// A null kadai means nothing dropped, so the callback runs at once without pausing.
		/// </summary>
		private void ShowKadaiDrop(int positionId, FOX3api.MatchUpDroppedKadai kadai, System.Action callback)
		{
			if(kadai == null)
			{
				callback();
				return;
			}

			SetPause(true,true);
			
			SummaryPlayer      playerItem   = mPlayerManager.GetPlayerByPositionId(MatchDef.TeamSide.Player, positionId);
			mPlayerManager.ShowKadaiDrop(playerItem.InventoryId, kadai.kadaiId);

			SingletonMono<MatchUIManager>.instance.SetVisibleFooter(false, true);
			// The footer is hidden while the drop is shown; the first callback restores it and the
			// last one unpauses and continues the chain.
			SingletonMono<MatchUIManager>.instance.ShowSummaryKadaiDrop(kadai.kadaiId, playerItem.KadaiInvokeIconsRoot, 0.0f, ()=> 
			{
				FOX3api.Player 		   player = MatchDef.GetPlayer(MatchDef.TeamSide.Player, playerItem.InventoryId);
				FOX3api.ConfigKadaiItem  item = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadai.kadaiId);
				playerItem.ShowDropKadaiIcon(player, item);
			}, null, true, ()=> 
			{
				SingletonMono<MatchUIManager>.instance.SetVisibleFooter(true, true);
			},()=>
			{
				SetPause(false,true);
				callback();
			});

		}

		/// <summary>
		/// Only entries that are not achieved are shown as progress; achieved ones are handled by
		/// ShowKadaiComplete. A null list, an empty list or one with no unachieved entry does
		/// nothing.
		/// </summary>
		private void ShowKadaiProgress(int positionId, List<FOX3api.MatchUpUpgradedKadai> kadais)
		{
			if(kadais == null || kadais.Count == 0)
			{
				return;
			}

			List<int> progressKadaiIds = new List<int>();
			for(int i = 0,max = kadais.Count; i < max; ++i)
			{
				if(!kadais[i].achieved)
				{
					progressKadaiIds.Add(kadais[i].kadaiId);
				}
			}

			if(progressKadaiIds.Count == 0)
			{
				return;
			}

			SummaryPlayer 		playerItem   = mPlayerManager.GetPlayerByPositionId(MatchDef.TeamSide.Player, positionId);
			mPlayerManager.ShowKadaiProgress(playerItem.InventoryId, progressKadaiIds);
		}

		/// <summary>
		/// Recurses by index. Example: with [not achieved, achieved], index 0 is skipped, index 1
		/// pauses and shows the completion, and when it closes it unpauses and calls index 2, which
		/// runs callback.
		/// </summary>
		private void ShowKadaiComplete(int positionId, List<FOX3api.MatchUpUpgradedKadai> kadais, int index, System.Action callback)
		{
			if(kadais == null || kadais.Count <= index)
			{
				callback();
				return;
			}

			FOX3api.MatchUpUpgradedKadai kadai = kadais[index];
			if(!kadai.achieved)
			{
				ShowKadaiComplete(positionId, kadais, index + 1, callback);
				return;
			}

			SummaryPlayer      playerItem   = mPlayerManager.GetPlayerByPositionId(MatchDef.TeamSide.Player, positionId);
			FOX3api.Player 		   player = MatchDef.GetPlayer(MatchDef.TeamSide.Player, playerItem.InventoryId);
			SetPause(true,true);
			mPlayerManager.ShowKadaiCompletion(playerItem.InventoryId, kadai.kadaiId);

			// Kadai items that KadaiProxy reports as unique abilities are shown as UniqueAchieved;
			// all others are shown as OrderAchieved.
			KadaiItem.ShowType showType = (SingletonMono<KadaiProxy>.instance.IsUniqueAbility(player,kadai.kadaiId))
					? KadaiItem.ShowType.UniqueAchieved
					: KadaiItem.ShowType.OrderAchieved;

			SingletonMono<MatchUIManager>.instance.ShowSummaryKadaiComplete(kadai.kadaiId, showType, playerItem.KadaiInvokeIconsRoot, 0.0f, null, true, () =>
			{
				SingletonMono<MatchUIManager>.instance.SetVisibleFooter(true, true);
			}, ()=>
			{
				SetPause(false,true);
				ShowKadaiComplete(positionId, kadais, index + 1, callback);
			});

			// The footer is hidden after the completion display starts and shown again by its
			// first callback.
			SingletonMono<MatchUIManager>.instance.SetVisibleFooter(false, true);
		}

		/// <summary>
		/// With both lists null the callback runs at once. Otherwise only one side is shown, the
		/// user side whenever its list is present, and the pause set here stays until the callback
		/// reaches RestartSummary.
		/// </summary>
		private void ShowKadaiInvoke(List<int> userKadaiIds, int userPositionId, List<int> opponentKadaiIds, int opponentPositionId, System.Action callback)
		{
			if(userKadaiIds == null && opponentKadaiIds == null)
			{
				callback();
				return;
			}

			SetPause(true,true);

			if(userKadaiIds != null)
			{
				mPlayerManager.ShowKadaiInvoke(MatchDef.TeamSide.Player, userPositionId, userKadaiIds, callback);
			}else if(opponentKadaiIds != null)
			{
				mPlayerManager.ShowKadaiInvoke(MatchDef.TeamSide.Opponent, opponentPositionId, opponentKadaiIds, callback);

			}
		}

		/// <summary>
		/// Does nothing once Hide or ChangeScene has set Finish, so a late callback cannot unpause
		/// a finished summary.
		/// </summary>
		private void RestartSummary()
		{
			if(m_Step == Step.Finish)
			{
				return;
			}

			mPlayerManager.HideAllKadaiIcons();

			SetPause(false,true);
		}

		/// <summary>
		/// Skips the frame while TurnSummary or the camera is still moving. Otherwise it advances
		/// the turn, pauses, and draws the main action line, whose completion unpauses, updates the
		/// chance gauge and runs OnTurnEnd.
		/// </summary>
		private void NextTurn()
		{
			if (SingletonMono<TurnSummary>.instance.IsMove() ||  m3DManager.IsMoving()) {
				return;
			}

			// 次のターンへ
			SingletonMono<TurnSummary>.instance.AdvanceTurn();

			SetPause(true,false);

			TurnSummary.TurnData[] scenarioTurnData = SingletonMono<TurnSummary>.instance.currentScenarioTurnData;
			
			TurnSummary.TurnData currentTurnData = scenarioTurnData[SingletonMono<TurnSummary>.instance.currentTurn];
			
			// Read before the camera and lines start, so the main line begins where the ball ended
			// the previous turn.
			Vector3 summaryBallLocalPosition = SingletonMono<TurnSummary>.instance.ball.transform.localPosition;
			TurnSummary.BallInfo ballInfo = scenarioTurnData[SingletonMono<TurnSummary>.instance.currentTurn].ballInfo;
			// On a steal the ball line ends at stealPos instead of pos.
			Vector3 nextBallPos =  ballInfo.isSteal ? ballInfo.stealPos : ballInfo.pos;
			MatchDef.TeamSide offenseSide = SingletonMono<TurnSummary>.instance.GetCurrentTurnSide();
			MatchDef.TeamSide defenseSide = MatchDef.GetOtherTeamSide(offenseSide);

			// 課題コンプ演出を非表示する
			mPlayerManager.HideAllKadaiIcons();

			// 線を消す
			m3DManager.CleanAllLines();

			// マッチアップ情報を取得
			MatchUpTarget.PlayersData players = MatchUpTarget.FindMatchUpPlayers(currentTurnData, offenseSide);

			// ターン開始時に行う処理
			OnTurnStart(currentTurnData);

			m3DManager.MoveCamera(SingletonMono<TurnSummary>.instance.ball.transform, nextBallPos, null);
			
			FOX3api.PlayerActionType activePlayerAcition = players.ActivePlayer.status.active.action;
			m3DManager.DrawActionLine(offenseSide, activePlayerAcition, summaryBallLocalPosition,
				nextBallPos, () =>
			{
				// 攻撃側メイン選手の仕事
				SetPause(false, false);
				m3DManager.CleanAllLines();
				int chanceGauge = SingletonMono<TurnSummary>.instance.GetCurrentChanceGaugeRate(offenseSide);
				SingletonMono<JuegoChanceGaugeManager>.instance.SetJuegoPercentage(offenseSide, players.ActivePlayer.InventoryId, chanceGauge);
				
				// ターン終了時に攻撃側の選手のスタミナ更新
				OnTurnEnd(currentTurnData);
			});

			// サポート選手のアニメーション
			TurnSummary.TurnData prev = scenarioTurnData[SingletonMono<TurnSummary>.instance.currentTurn - 1];

			// 自チームのサポート選手
			int supportCount = players.ActiveSupportPlayers.Count;
			for(int i = 0; i < supportCount; ++i)
			{
				TurnSummary.PlayerInfo player = players.ActiveSupportPlayers[i];
				FOX3api.PlayerActionType supportAcition = player.status.matchUp.action;

				// Each support line runs from the supporter's previous position to the previous
				// position of the defender it targets.
				Vector3 startPos = prev.playerInfo[offenseSide][player.positionId].pos;
				Vector3 endPos = prev.playerInfo[defenseSide][player.status.matchUp.target].pos;
				m3DManager.DrawActionLine(offenseSide, supportAcition, startPos, endPos, () =>
				{
					// 攻撃側のサポートが終わっても特に何も処理していない
				});

				// ラインを引いた人の円グラフを進める
				int chanceSupportGauge = SingletonMono<TurnSummary>.instance.GetCurrentChanceGaugeRate(offenseSide);
				SingletonMono<JuegoChanceGaugeManager>.instance.SetJuegoPercentage(offenseSide, player.InventoryId, chanceSupportGauge);

			}

			// 相手チームのサポート選手
			int matchUpCount = players.MatchUpPlayers.Count;
			for(int i = 0; i < matchUpCount; ++i)
			{
				TurnSummary.PlayerInfo player = players.MatchUpPlayers[i];
				FOX3api.PlayerActionType matchUpAcition = player.status.matchUp.action;

				// Each defender's line runs from its previous position to its position on this
				// turn.
				Vector3 startPos = prev.playerInfo[defenseSide][player.positionId].pos;
				Vector3 endPos = player.pos;
				m3DManager.DrawActionLine(defenseSide, matchUpAcition, startPos, endPos, () =>
				{
				
				});

				// ラインを引いた人の円グラフを進める
				int chanceMatchUpGauge = SingletonMono<TurnSummary>.instance.GetCurrentChanceGaugeRate(defenseSide);
				SingletonMono<JuegoChanceGaugeManager>.instance.SetJuegoPercentage(defenseSide, player.InventoryId, chanceMatchUpGauge);
			}

		}

		private void OnTurnStart(TurnSummary.TurnData  turnData)
		{
			MatchTutorialManager.CheckNavigatorOnSummaryTurnStart(turnData.navigatorDetailIds, turnData, null);
		}

		private void OnTurnEnd(TurnSummary.TurnData turnData)
		{
			// Stamina is taken from this turn's player info once the main action line has
			// finished.
			mPlayerManager.SetAllPlayersStamina(turnData.playerInfo);
			MatchTutorialManager.CheckNavigatorOnSummaryTurnEnd(turnData.navigatorDetailIds, turnData, null);
			SummaryBallManager.instance.HideEffect();
		}

		public int GetPlayerStamina(MatchDef.TeamSide side, int inventoryId)
		{
			return mPlayerManager.GetStaminaByInventoryId(side, inventoryId);
		}

		/// <summary>
		/// 選手交替を行う
		/// </summary>
		/// <param name="userSubs">ユーザーの選手交替一覧 key:OutInventoryId value:InInventoryId</param>
		/// <param name="opponentSubs">相手の選手交替一覧</param>
		public void Substitute(Dictionary<int, int> 	  userSubs,
							   List<FOX3api.OpponentSub>  opponentSubs,
							   System.Action              completeCallback)
		{
			if(userSubs != null)
			{
				foreach(var pair in userSubs)
				{
					int outInventoryId = pair.Key;
					int inInventoryId = pair.Value;
					mPlayerManager.Substitute(MatchDef.TeamSide.Player, outInventoryId, inInventoryId);
				}
			}

			if(opponentSubs != null)
			{
				SingletonMono<MatchSummaryProxy>.instance.ReplaceOpponentDeckSubstitutePlayers(opponentSubs);

				int subsCount = opponentSubs.Count;
				for(int i = 0; i < subsCount; ++i)
				{
					int inInventoryId = opponentSubs[i].inInvId;
					int outInventoryId = opponentSubs[i].outInvId;
					mPlayerManager.Substitute(MatchDef.TeamSide.Opponent, inInventoryId, outInventoryId);
				}
			}

			// プレイヤーアイコンを更新
			SingletonMono<MatchSummaryManager>.instance.Create2DPlayerItems(completeCallback);

			//　交体alertから離脱
			SingletonMono<MatchUIManager>.instance.SetSubstitutionPlayers(null);
		}

		public void Hide()
		{
			// Finish stops Update from acting and makes RestartSummary do nothing.
			ChangeStep(Step.Finish);
			mUIManager.Hide();
			m3DManager.Hide();
		}

		private void ChangeScene()
		{
			// ここ来たときには演出もほぼ終わっているので complete sequence は飛ばしてしまう
			if (m_OnFinishedCallback != null) {
				// The finish callback runs before the step changes to Finish.
				m_OnFinishedCallback();
			}
			ChangeStep(Step.Finish);
		}

		private void Update()
		{
			switch(m_Step)
			{
			case Step.Init:
				if (MatchSceneManager.instance.isForceSkip) {
					ChangeScene();
				}
				break;
			case Step.Pause:
				if (MatchSceneManager.instance.isForceSkip) {
					ChangeScene();
				}
				break;
			case Step.WideSceneUpdate:
				if (MatchSceneManager.instance.isForceSkip) {
					ChangeScene();
				}else{
					// Example: with speedPlayback 2 the timer reaches 1.0 after 0.5 real seconds.
					float timeScale = SingletonMono<JuegoSceneManager>.instance.speedPlayback;
					m_WideSceneTimer += Time.deltaTime * timeScale;
					if (m_WideSceneTimer >= 1.0f) {
						// ベクトルの補間を始める場所をクリアしておく
						SingletonMono<MatchSummaryCameraManager>.instance.InitLookat();
						ChangeCameraToFollowingBall();
						ChangeStep(Step.ZoomSceneUpdate);
					}
				}
				break;
			case Step.ZoomSceneUpdate:

				if(MatchSceneManager.instance.isForceSkip)
				{
					ChangeScene();
				}else{
					// ターンがあればターンサマリーのターンを進める
					if (SingletonMono<TurnSummary>.instance.IsFinishTurn() == false && !SingletonMono<TurnSummary>.instance.IsMove()
						&& !mUIManager.IsShowingSubstitutionScreen() && !m3DManager.IsMoving()) {
						NextTurn();
					}

					// ターンサマリーが終わったら (交代時はターンサマリーが止まっている)
					if (m3DManager.IsFinished() && !mUIManager.IsShowingSubstitutionScreen())
					{
						// チーム情報
						MatchDef.TeamSide side = SingletonMono<TurnSummary>.instance.GetLastTurnSide();

						var  phase = (side == MatchDef.TeamSide.Player) ? MatchDef.MatchPhase.Offense : MatchDef.MatchPhase.Defense;

						mUIManager.ShowSceneChangeEndTelop(phase, SingletonMono<JuegoChanceGaugeManager>.instance.ChanceGauge.transform,SingletonMono<TurnSummary>.instance.ball.transform,() => {
							mUIManager.Fade();
							m3DManager.ZoomForJuegoScene(SingletonMono<TurnSummary>.instance.ball.transform.localPosition, ChangeScene);
						});
						// Moving to WaitForJuegoScene makes this block run only once; ChangeScene
						// is called after the juego zoom has finished.
						ChangeStep(Step.WaitForJuegoScene);
					}
				}
				break;
			// This step ignores force skip and ends only through the ZoomForJuegoScene callback.
			case Step.WaitForJuegoScene:
				break;
			case Step.Finish:
				break;
			}
		}
	}
}
