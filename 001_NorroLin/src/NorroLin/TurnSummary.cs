/*
 * Builds per-turn snapshots of ball and player positions from the server's simulation scenarios
 * and plays them back by tweening scene objects with iTween. Create attaches the component, and
 * Init builds the object tree and calls CreateTurnSummary, which fills turnData from MatchProxy's
 * StartMatchOutDto or, without it, from random moves. Each scenario is built in two passes: every
 * turn is read into TurnData, then defenders are pulled onto the ball path and players sharing a
 * grid block are spread apart. AdvanceTurn starts the tweens and enters the Move step, which
 * Update leaves once the completion flags for the ball and 22 players are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;
using Pathfinding.Serialization.JsonFx;
using NorroLin.MatchSummary;

namespace NorroLin {
	/// <summary>
	/// Singleton MonoBehaviour; currentScenario and currentTurn index into turnData and select what
	/// playback and the getters below read.
	/// </summary>
	public class TurnSummary : SingletonMono<TurnSummary> {
		//プレイヤーindex範囲
		const int maxPositionId = 30;
		/// <summary>
		/// Bounds and padding for the shadow distance that UpdateShadowDistance sets each frame, in
		/// camera depth units.
		/// </summary>
		const float minShadowDistance = 10.0f;
		const float maxShadowDistance = 150.0f;
		const float marginShadowDistance = 5.0f;

		/// <summary>
		/// Signature of the handler stored by Create or SetCallback and invoked through Callback.
		/// </summary>
		public delegate void CallbackMatchup(MatchupData matchupData);

		/// <summary>
		/// One server matchup attached to the PlayerInfo whose status carried it. SetMatchupData
		/// fills only the id of that player's side and leaves the other at -1; the properties below
		/// re-express the matchup from the user's side of the turn.
		/// </summary>
		[System.Serializable]
		public class MatchupData {
			public MatchUp matchUp;
		    public TurnData turnData;
			public int scenarioNo;
			public int turnNo;
			public int playerPositionId = -1;
			public int opponentPositionId = -1;
            /// <summary>
            /// When the user attacks, Shoot gives the stored user id and any other action gives
            /// matchUp.target; when the opponent attacks the choice flips. E.g. the user attacking
            /// with Dribble returns target.
            /// </summary>
            public int UserPlayerPositionId {
                get {
                    if (turnData.teamSide == MatchDef.TeamSide.Player) {
                        if (matchUp.action == PlayerActionType.Shoot) {
                            return playerPositionId;
                        } else {
                            return matchUp.target;
                        }
                    }
                    else {
                        if (matchUp.action == PlayerActionType.Shoot) {
                            return matchUp.target;
                        } else {
                            return playerPositionId;
                        }
                    }
                }
            }
            /// <summary>
            /// Mirror of UserPlayerPositionId with the roles swapped: the opponent attacking with
            /// Shoot gives opponentPositionId, any other action gives target, and when the user
            /// attacks the choice flips.
            /// </summary>
            public int OpponentPlayerPositionId {
                get {
                    if (turnData.teamSide == MatchDef.TeamSide.Opponent) {
                        if (matchUp.action == PlayerActionType.Shoot) {
                            return opponentPositionId;
                        } else {
                            return matchUp.target;
                        }
                    }
                    else {
                        if (matchUp.action == PlayerActionType.Shoot) {
                            return matchUp.target;
                        } else {
                            return opponentPositionId;
                        }
                    }
                }
            }
            /// <summary>
            /// Offense kadai ids when the user attacks, defense ones otherwise; an empty list is
            /// reported as null, so callers only need the null check.
            /// </summary>
            public List<int> PlayerKadaiIds {
                get {
                    var src = turnData.teamSide == MatchDef.TeamSide.Player ?
                        matchUp.offKadaiIds : matchUp.defKadaiIds;
                    if (src == null || src.Count == 0) {
                        return null;
                    }
                    return src;
                }
            }
            /// <summary>
            /// Same choice seen from the opponent: offense ids when the opponent attacks, defense
            /// ids otherwise, with empty reported as null.
            /// </summary>
            public List<int> OpponentKadaiIds {
                get {
                    var src = turnData.teamSide == MatchDef.TeamSide.Opponent ?
                        matchUp.offKadaiIds : matchUp.defKadaiIds;
                    if (src == null || src.Count == 0) {
                        return null;
                    }
                    return src;
                }
            }
            /// <summary>
            /// Success is measured for the user, so a Fail outcome counts as success when the
            /// opponent attacked.
            /// </summary>
            public bool IsSuccess {
                get {
                    if (turnData.teamSide == MatchDef.TeamSide.Player) {
						return matchUp.outcome == Outcome.Success;
                    } else {
						return matchUp.outcome == Outcome.Fail;
                    }
                }
            }
            /// <summary>
            /// Rate from the user's side; with the opponent attacking, a stored 30 becomes 70.
            /// </summary>
            public int SuccessRate {
                get {
                    if (turnData.teamSide == MatchDef.TeamSide.Player) {
                        return matchUp.successRate;
                    } else {
                        return 100 - matchUp.successRate;
                    }
                }
            }
            /// <summary>
            /// Only reported when the user attacks; null otherwise.
            /// </summary>
            public MatchUpDroppedKadai DroppedKadai {
                get { return turnData.teamSide == MatchDef.TeamSide.Player ? matchUp.matchUpDroppedKadai : null; }
            }
            /// <summary>
            /// Null when the opponent attacks or when the list is missing or empty.
            /// </summary>
            public List<MatchUpUpgradedKadai> UpgradedKadais {
                get {
                    var src = turnData.teamSide == MatchDef.TeamSide.Player ? matchUp.matchUpUpgradedKadais : null;
                    if (src == null || src.Count == 0) {
                        return null;
                    }
                    return src;
                }
            }
		}

        /// <summary>
        /// Per-player snapshot for one turn: grid-derived position, server status and matchup, and
        /// the tween duration AdvanceTurnPlayer uses.
        /// </summary>
        [System.Serializable]
        public class PlayerInfo {
            public MatchDef.TeamSide teamSide;
            public int positionId;
            /// <summary>
            /// Lazily resolved: when the backing field holds -1, the id is looked up in the chosen
            /// deck for the user side or the opponent deck otherwise, and cached. The field starts
            /// at 0, so the lookup only runs after the setter has stored -1, as the turn builders
            /// do.
            /// </summary>
            public int InventoryId {
                get {
					if (inventoryId == -1) {
						Deck deck;
						if (teamSide == MatchDef.TeamSide.Player) {
							deck = MatchProxy.instance.GetChosenDeck();
						}
						else {
							deck = MatchProxy.instance.GetOpponentDeck();
						}
						inventoryId = DeckProxy.instance.GetInventoryIdByPositionId(deck, positionId);
					}
                    return inventoryId;
                }
				set {
					inventoryId = value;
				}
            }
            int inventoryId;

            /// <summary>
            /// Local position under the team parent; set to a block center, then shifted by the
            /// overlap, defense and same-block adjustments.
            /// </summary>
            public Vector3 pos;
            public int staminaPercentage;

            public PlayerStatus status;
            public string statusJson;

			/// <summary>
			/// Set by AdjustSameBlock once the player's block has been handled, so
			/// AdjustmentPlayerPosition and AdjustSameBlock skip it afterwards.
			/// </summary>
			public bool isAdjust;

			[SerializeField]
			public List<Vector3> markPlayerPos;

			/// <summary>
			/// Tween duration in seconds; starts at turnTime and is shortened for defenders moved
			/// by the defense adjustment.
			/// </summary>
			public float moveTime;
			public MatchupData matchupData;
			public string matchupJson;
			public bool isBallHolder;     //ボールを保持しているか？

			/// <summary>
			/// Serializes the current status and, when present, the matchup into the JSON string
			/// fields with JsonFx.
			/// </summary>
			public void CloneServerData() {
				this.statusJson = JsonWriter.Serialize(status);
				if (this.matchupData != null) {
					this.matchupJson = JsonWriter.Serialize(matchupData.matchUp);
				}
			}
        }
		/// <summary>
		/// Snapshot of one turn: attacking side, ball, both teams' players keyed by position id,
		/// gauge and navigator ids; time is filled only on turn 0 of a scenario.
		/// </summary>
		[System.Serializable]
		public class TurnData {
		    public MatchDef.TeamSide teamSide;
            public BallInfo ballInfo;
			[SerializeField]
			public Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerInfo>> playerInfo;
            public Gauge chanceGauge;
            public List<int> navigatorDetailIds;
            public MatchTime time;

			/// <summary>
			/// Indexed as [4 - x][4 - z] by the large-grid cell, so the first row belongs to the
			/// cells with the largest x.
			/// </summary>
			readonly int[][] startAreaNoTable = {
				new int[] { 4, 10, 18, 25, 30 },
				new int[] { 3, 9, 17, 24, 29 },
				new int[] { 2, 8, 16, 23, 28 },
				new int[] { 1, 7, 15, 22, 27 },
				new int[] { 31, 6, 14, 21, 32 },
			};

			/// <summary>
			/// Ball at the origin falls in large cell (2, 2), which reads startAreaNoTable[2][2]
			/// and gives 16.
			/// </summary>
			public int GetStartAreaNo() {
				VectorInt2 p = GetLargeBlockVectorInt2(this.ballInfo.pos);
				int areaNo = startAreaNoTable[(largeDivX - 1) - p.x][(largeDivZ - 1) - p.z];
				return areaNo;
			}

			/// <summary>
			/// Only the user side is checked; placeholder turns built for scenarios without turns
			/// have empty dictionaries and so report empty.
			/// </summary>
			public bool IsEmpty() {
				if (this.playerInfo[MatchDef.TeamSide.Player].Count == 0) {
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Scene object for one position id and its SummaryPlayer component, created once in Init
		/// and reused across turns and scenarios.
		/// </summary>
		public class PlayerData {
			public GameObject player;
			public SummaryPlayer summaryPlayer;
		}

		/// <summary>
		/// isSteal and stealPos are set by the defense adjustment when a matchup ends in Fail, and
		/// the next turn starts its defender path from stealPos.
		/// </summary>
		public class BallInfo {
			public Vector3 pos;
			public PlayerActionType param;
			public bool isSteal;
			public Vector3 stealPos;
		}

		/// <summary>
		/// Integer grid cell; x counts columns along the field's x axis and z counts rows along its
		/// z axis.
		/// </summary>
		public class VectorInt2 {
			public int x;
			public int z;
 
			public VectorInt2() {}

			public VectorInt2(int x, int z) {
				this.x = x;
				this.z = z;
			}
		}

		/// <summary>
		/// Only Move has behavior: Update returns it to Update when every tween reports completion,
		/// and IsMove reports it.
		/// </summary>
		enum Step {
			Init,
			Update,
			Move,
			End
		}

		/// <summary>
		/// Keyed by team side, then position id 0 to 29; filled in Init.
		/// </summary>
		public Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerData>> playerData = new Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerData>>();
		/// <summary>
		/// Parent objects per side; SetPause pauses tweens on these and their children.
		/// </summary>
		Dictionary<MatchDef.TeamSide, GameObject> playerParent = new Dictionary<MatchDef.TeamSide, GameObject>();
		/// <summary>
		/// Keyed by scenario number; each array holds one TurnData per turn. Keys are list indexes
		/// when built from StartMatchOutDto and scenario ids when rebuilt by RecreateTurnSummary.
		/// </summary>
		public Dictionary<int, TurnData[]> turnData = new Dictionary<int, TurnData[]>();

		/// <summary>
		/// Raw server scenarios under the same keys as turnData; read for focus sequences, group
		/// kadais and opponent subs, and for rebuilding after a deck change.
		/// </summary>
		Dictionary<int, SimulationScenario> simulationScenarios = new Dictionary<int, SimulationScenario>();

		Step step;
		/// <summary>
		/// Turn count of the random fallback built by CreateTurnSummary.
		/// </summary>
		readonly int turnNum = 10;

		/// <summary>
		/// Field extent in local units; positions run from -52.4 to 52.4 on x and -33.9 to 33.9 on
		/// z around the summary object.
		/// </summary>
		static readonly Vector3 fieldSize = new Vector3(104.8f, 0f, 67.8f);
		/// <summary>
		/// Distance a defender keeps from the ends of the ball path in the defense adjustment, and
		/// the radius used by IsInAreaMarkArea.
		/// </summary>
		public readonly float defenseInterval = 3f;
		/// <summary>
		/// Overlap thresholds: two icons overlap when their x differ by less than 1 and their z by
		/// less than 3.
		/// </summary>
		public readonly Vector3 playerIconSize = new Vector3(1f, 0f, 3f);

		/// <summary>
		/// Eleven formation positions for the user side; ResetPos negates x and z for the opponent.
		/// </summary>
		static readonly Vector3[] defaultPos = {
			new Vector3(-48.7f, 0f, 0f),

			new Vector3(-37.6f, 0f, -26.4f),
			new Vector3(-37.6f, 0f, -10.9f),
			new Vector3(-37.6f, 0f,  10.9f),
			new Vector3(-37.6f, 0f,  26.4f),

			new Vector3(-23.5f, 0f, -18f),
			new Vector3(-23.5f, 0f, 0f),
			new Vector3(-23.5f, 0f, 18f),

			new Vector3(-7.7f, 0f, -16.8f),
			new Vector3(-7.7f, 0f,  0f),
			new Vector3(-7.7f, 0f,  16.8f),


		};

        /// <summary>
        /// Players per side in the random fallback; matches the defaultPos count.
        /// </summary>
        static readonly int playerNum = 11;

        //よこ
        static readonly int divX = 15;
        //たて
        static readonly int divZ = 15;

        /// <summary>
        /// About 6.987 units per cell on x and 4.52 on z for the 15 by 15 grid.
        /// </summary>
        static float blockSizeX = fieldSize.x / divX;
        static float blockSizeZ = fieldSize.z / divZ;

        //よこ
        static readonly int largeDivX = 5;
        //たて
        static readonly int largeDivZ = 5;
        /// <summary>
        /// About 20.96 units per large cell on x and 13.56 on z.
        /// </summary>
        static float largeBlockSizeX = fieldSize.x / largeDivX;
        static float largeBlockSizeZ = fieldSize.z / largeDivX;


        /// <summary>
        /// 0 once currentScenario has no entry, e.g. after AdvanceScenario moves one past the last
        /// scenario.
        /// </summary>
        public int maxTurn {
            get {
                if (!turnData.ContainsKey(currentScenario)) { return 0; }
                return turnData[currentScenario].Length;
            }
        }

        /// <summary>
        /// Number of scenario entries; AdvanceScenario treats currentScenario as running from 0 to
        /// this count minus 1.
        /// </summary>
        public int maxScenario {
            get {
                return turnData.Keys.Count;
            }
        }


        public TurnData[] currentScenarioTurnData {
            get {
                return turnData[currentScenario];

            }
        }

        /// <summary>
        /// Match time is stored only on turn 0 of each scenario.
        /// </summary>
        public MatchTime currentScenarioTime {
            get {
                return turnData[currentScenario][0].time;
            }
        }

        /// <summary>
        /// Ids of the current scenario's focus scenes as strings; empty when the scenario has no
        /// focus sequence.
        /// </summary>
        public List<string> currentJuegoSceneList {
            get {
                var list = new List<string>();
                var focusSequence = TurnSummary.instance.GetCurrentScenarioFocusSequence();
                if (focusSequence != null) {
                    for (int i = 0; i < focusSequence.focusScenes.Count; i++) {
                        list.Add(focusSequence.focusScenes[i].id.ToString());
                    }
                }
                return list;
            }
        }

		/// <summary>
		/// iTween ease name for player moves and short ball moves; turnTime is the base duration of
		/// one turn in seconds.
		/// </summary>
		readonly string easeType = "easeOutQuad";
		public readonly float turnTime = 1.2f;

		/// <summary>
		/// Completion flags per side and position id, set through SetPlayerMoveFinish; Update
		/// counts the true values while in the Move step.
		/// </summary>
		Dictionary<MatchDef.TeamSide, Dictionary<int, bool>> isPlayerMoveFinish = new Dictionary<MatchDef.TeamSide, Dictionary<int, bool>>();

		bool isBallMoveFinish;

		GameObject turnSummaryObject;
		public GameObject ball;

		/// <summary>
		/// Playback cursor: the turn index inside turnData[currentScenario].
		/// </summary>
		public int currentTurn;

        public int currentScenario;

		CallbackMatchup callback;

		/// <summary>
		/// 生成
		/// </summary>
		public static TurnSummary Create(GameObject go, GameObject parent, CallbackMatchup callback = null) {
			// Adds the component to go and initializes it at once, so the turn data is built
			// before Create returns.
			var component = go.AddComponent<TurnSummary>();
			component.Init(parent, callback);
			return component;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Init(GameObject parent, CallbackMatchup callback) {
			this.callback = callback;

			// The current scene's object becomes the parent when no parent is passed.
			var sceneObject = SceneManager.instance.GetNowSceneGameObject();

			var summaryObject = new GameObject("TurnSummaryObject");
			if (parent != null) {
				summaryObject.transform.SetParent(parent.transform);
				summaryObject.transform.localPosition = Vector3.zero;
			} else {
				summaryObject.transform.SetParent(sceneObject.transform);
				summaryObject.transform.localPosition = Vector3.zero;
			}
			turnSummaryObject = summaryObject;

			var player = new GameObject("Player");
			this.playerParent[MatchDef.TeamSide.Player] = player;
			{
				var go = player;
				go.transform.SetParent(summaryObject.transform);
				go.transform.localPosition = Vector3.zero;
			}
			var oppo = new GameObject("Opponent");
			this.playerParent[MatchDef.TeamSide.Opponent] = oppo;
			{
				var go = oppo;
				go.transform.SetParent(summaryObject.transform);
				go.transform.localPosition = Vector3.zero;
			}


			// Each side gets maxPositionId inactive objects named by two-digit position id;
			// CopyTurnData and the recreate methods activate the ones in use. The loop indexes
			// playerParent for every TeamSide value, so each value needs a parent created above.
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				this.playerData[teamSide] = new Dictionary<int, PlayerData>();
				GameObject parentObject = this.playerParent[teamSide];
				Dictionary<int, PlayerData> dict = this.playerData[teamSide];
				for (int i = 0; i < maxPositionId; i++) {
					GameObject go = new GameObject();
					go.name = i.ToString("d2");
					go.transform.SetParent(parentObject.transform);
					// Snaps the new object to the center of the grid cell holding its current
					// local position.
					go.transform.localPosition = GetBlockCenter(go.transform.localPosition);
					PlayerData pData = new PlayerData();
					pData.player = go;
					go.SetActive(false);
					dict[i] = pData;
					pData.summaryPlayer = SummaryPlayer.Create(go);
				}
			}


			var ball = new GameObject("Ball");
			ball.transform.SetParent(summaryObject.transform);
			ball.transform.localPosition = Vector3.zero;
			SummaryBall.Create(ball);
			this.ball = ball;

			// The flag dictionaries must exist before Update runs the Move step.
			this.InitMoveFinish();
			// Builds turnData from the server result when present, otherwise from random data.
			CreateTurnSummary(true);

			step = Step.Update;
		}

		/// <summary>
		/// Stops ball and player tweens and returns to the Update step, so AdvanceTurn is no longer
		/// blocked waiting for completion flags.
		/// </summary>
		public void Clear() {
			iTween.Stop(this.ball);
			foreach (var kvPair in playerData) {
				foreach (var kv in kvPair.Value) {
					PlayerData player = kv.Value;
					if (null != player) {
						iTween.Stop(player.player);
					}
				}
			}
			step = Step.Update;
		}

		/// <summary>
		/// Moves the whole summary tree under another parent and recenters it there.
		/// </summary>
		public void ChangeParent(Transform parent) {
			this.turnSummaryObject.transform.parent = parent;
            turnSummaryObject.transform.localPosition = Vector3.zero;
		}

		public void SetCallback(CallbackMatchup callback) {
			this.callback = callback;
		}

		/// <summary>
		/// Creates the flag dictionaries; ClearMoveFinish only empties them for each new turn.
		/// </summary>
		void InitMoveFinish() {
			isPlayerMoveFinish[MatchDef.TeamSide.Player] = new Dictionary<int, bool>();
			isPlayerMoveFinish[MatchDef.TeamSide.Opponent] = new Dictionary<int, bool>();
			isBallMoveFinish = false;
		}

		void ClearMoveFinish() {
			isPlayerMoveFinish[MatchDef.TeamSide.Player].Clear();
			isPlayerMoveFinish[MatchDef.TeamSide.Opponent].Clear();
			isBallMoveFinish = false;
		}

		/// <summary>
		/// Update needs 22 true entries here plus the ball flag to leave the Move step.
		/// </summary>
		public void SetPlayerMoveFinish(MatchDef.TeamSide teamSide, int positionId, bool flag) {
			isPlayerMoveFinish[teamSide][positionId] = flag;
		}

		public void SetBallMoveFinish(bool flag) {
			isBallMoveFinish = flag;
		}

        /// <summary>
        /// Hides every player object, shows only the position ids present in each side's deck, then
        /// rebuilds scenario firstIndex from the cached server scenario and restores its match
        /// time; simulationScenarios must hold firstIndex.
        /// </summary>
        public void RecreateTurnSummaryAfterDeckChange(int firstIndex) {
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				foreach (var kv in playerData[teamSide]) {
					var playerData = kv.Value;
					playerData.player.SetActive(false);
				}

				Deck deck = null;
				if (teamSide == MatchDef.TeamSide.Player) {
					deck = MatchProxy.instance.GetChosenDeck();
				}
				else {
					deck = MatchProxy.instance.GetOpponentDeck();
				}
				Dictionary<int, int> positions = DeckProxy.instance.ConvertPlayerPositionIdToInvIds(deck);
				foreach (var posPair in positions) {
					int positionId = posPair.Key;
					playerData[teamSide][positionId].player.SetActive(true);
				}
			}

            {
                var ss = this.simulationScenarios[firstIndex];
                CreateTurnSummaryFromServer(firstIndex, ss);
                this.turnData[firstIndex][0].time = ConvertMatchTime(ss.time);
            }
        }

		/// <summary>
		/// リスタート時、サーバからの返信でターンデータを作り直す
		/// </summary>
        public int RecreateTurnSummary(SubstitutePlayersOutDto dto) {
			// Returns the id of the first scenario in dto, which is also the scenario whose turn 0
			// the objects are snapped to.
			int newScenarioOffset = -1;
			int maxId = 0;
            // Each scenario is stored under its own id; the first id becomes the offset and the
            // last one the bound used when pruning below.
            for (int sc = 0; sc < dto.scenarios.Count; sc++) {
				SimulationScenario ss = dto.scenarios[sc];
				int key = ss.id;
				if (newScenarioOffset < 0) {
					newScenarioOffset = key;
				}

				{
                    int turnSummaryKey = key;
                    CreateTurnSummaryFromServer(turnSummaryKey, ss);
                    //時間設定
                    this.turnData[turnSummaryKey][0].time = ConvertMatchTime(ss.time);

                    //rail_cameraのデータ更新
                    simulationScenarios[turnSummaryKey] = ss;

					maxId = turnSummaryKey;
                }
            }

			//差分を削除
			while (true) {
				// Removes entries with consecutive keys above the last rebuilt id. E.g. with keys
				// 0 to 7 and dto ids 3 to 5, keys 6 and 7 are removed and the loop stops at 8.
				maxId++;
				if (this.turnData.ContainsKey(maxId)) {
					this.turnData.Remove(maxId);
					this.simulationScenarios.Remove(maxId);
				}
				else {
					break;
				}
			}

			//先頭のプレイヤー位置に設定
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				// Objects for positions absent from the new first turn keep their current
				// position.
				Dictionary<int, PlayerData> map = this.playerData[teamSide];
				Dictionary<int, PlayerInfo> infos = this.turnData[newScenarioOffset][0].playerInfo[teamSide];
				for (int i = 0; i < maxPositionId; i++) {
					GameObject go = map[i].player;
					if (infos.ContainsKey(i)) {
						go.transform.localPosition = infos[i].pos;

						SummaryPlayer summaryPlayer = map[i].summaryPlayer;
						summaryPlayer.SetCurrentPlayerInfo(infos[i]);
						summaryPlayer.UpdateScenarioTurn();
					}
				}
			}
			this.ball.transform.localPosition = turnData[newScenarioOffset][0].ballInfo.pos;


			// For each user position whose id changed, the SummaryPlayer child of the old
			// position's object gets the new id and is queued to move under the new position's
			// object.
			Dictionary<int, int> oldToNewMap = MatchSummaryProxy.instance.OldPositionsToNewPositions;
			Dictionary<int, PlayerData> map1 = this.playerData[MatchDef.TeamSide.Player];
			Dictionary<Transform, Transform> movedPlayerPairs = new Dictionary<Transform, Transform>();
			foreach (KeyValuePair<int, int> changedPair in oldToNewMap)
			{
				int old = changedPair.Key;
				int new_ = changedPair.Value;
				if (old != new_)
				{
					Transform oldTr = map1[old].player.transform;
					Transform newTr = map1[new_].player.transform;

					DebugUtils.Log("formation changed: old " + old + " => new " + new_);
					global::NorroLin.MatchSummary.SummaryPlayer summaryPlayer = oldTr.transform.GetChild(0).GetComponent<global::NorroLin.MatchSummary.SummaryPlayer>();
					summaryPlayer.PositionId = new_;
					movedPlayerPairs.Add(summaryPlayer.transform, newTr);
				}
			}
			// Reparenting runs only after all pairs are collected, so every GetChild(0) above read
			// its child before any child moved. Local position, rotation and scale are restored
			// after SetParent so the child keeps its offset under the new parent.
			foreach (KeyValuePair<Transform,Transform> movePair in movedPlayerPairs) 
			{
				Transform from = movePair.Key;
				Transform to = movePair.Value;

				var localPosition = from.transform.localPosition;
				var localRotation = from.transform.localRotation;
				var localScale = from.transform.localScale;

				from.SetParent(to);
				from.transform.localPosition = localPosition;
				from.transform.localRotation = localRotation;
				from.transform.localScale = localScale;
			}
            return newScenarioOffset;
        }

		/// <summary>
		/// Each frame applies the playback speed to iTween's global time scale, leaves the Move
		/// step when the ball and 22 players are flagged finished, and refreshes the shadow
		/// distance.
		/// </summary>
		void Update() {
			if (!!JuegoSceneManager.instance) {
				iTween.SetTimeScale(JuegoSceneManager.instance.speedPlayback);
			}
			switch (step) {
				case Step.Init:
					break;
				case Step.Update:
					break;
				case Step.Move:
					int count = 0;
					foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
						foreach (var kv in isPlayerMoveFinish[teamSide]) {
							if (kv.Value) {
								count++;
							}
						}
					}
					// 22 is the count of true player flags across both sides; until it is reached,
					// IsMove keeps AdvanceTurn from starting another turn.
					if (isBallMoveFinish == true && count == 22) {
						step = Step.Update;
					}
					break;
				case Step.End:
					break;
			}

			UpdateShadowDistance();

		}

		/// <summary>
		/// Draws the 15 by 15 grid lines with Debug.DrawLine, offset by the summary object's world
		/// position.
		/// </summary>
		void DrawDebugLine() {
			Color color = Color.green;

			Vector3 offset = this.turnSummaryObject.transform.position;

			for (int i = 0; i <= divX; i++) {
				Vector3 start = new Vector3();
				Vector3 end = new Vector3();
				start.x = -fieldSize.x * 0.5f + (blockSizeX * i);
				start.z = -fieldSize.z * 0.5f;
				end.x = start.x;
				end.z = fieldSize.z * 0.5f;
				Debug.DrawLine(start + offset, end + offset, color);

			}
			for (int i = 0; i <= divZ; i++) {
				Vector3 start = new Vector3();
				Vector3 end = new Vector3();
				start.x = -fieldSize.x * 0.5f;
				start.z = -fieldSize.z * 0.5f + (blockSizeZ * i);
				end.x = fieldSize.x * 0.5f;
				end.z = start.z;
				Debug.DrawLine(start + offset, end + offset, color);
			}
		}


		#region Init

		/// <summary>
		/// Turn 0 of the random fallback: ball at the origin block, the 11 default positions
		/// snapped to block centers, opponent positions negated on x and z; scene objects are moved
		/// to match.
		/// </summary>
		void ResetPos(TurnData td) {
			td.ballInfo = new BallInfo();
			ball.transform.localPosition = GetBlockCenter(td.ballInfo.pos);
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				for (int i = 0; i < playerNum; i++) {
					PlayerData player = playerData[teamSide][i];
					td.playerInfo[teamSide][i] = new PlayerInfo();
					if (teamSide == MatchDef.TeamSide.Player) {
						td.playerInfo[teamSide][i].pos = GetBlockCenter(defaultPos[i]);
					} else {
						Vector3 pos = defaultPos[i];
						pos.x = -pos.x;
						pos.z = -pos.z;
						td.playerInfo[teamSide][i].pos = GetBlockCenter(pos);
					}
					player.player.transform.localPosition = td.playerInfo[teamSide][i].pos;				
					player.summaryPlayer.SetCurrentPlayerInfo(td.playerInfo[teamSide][i]);
				}
			}
		}

		/// <summary>
		/// Caches scenarios keyed by list index, matching the keys
		/// CreateTurnSummaryFromServer(bool) uses for turnData.
		/// </summary>
		void CreateJuegoSceneList(StartMatchOutDto smod) {
            this.simulationScenarios.Clear();
            for (int i = 0; i < smod.scenarios.Count; i++) {
                var ss = smod.scenarios[i];

                simulationScenarios[i] = ss;
            }
		}
        public FocusSequence GetCurrentScenarioFocusSequence() {
			FocusSequence sequence =
				GetScenarioFocusSequence (currentScenario);
			return sequence;
        }
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when scenarioNo has no cached
        /// scenario.
        /// </summary>
        public FocusSequence GetScenarioFocusSequence(int scenarioNo) {
            return simulationScenarios[scenarioNo].focusSequence;
        }

		/// <summary>
		/// Builds one scenario from the StartMatchOutDto held by MatchProxy, taking the scenario at
		/// list index scenarioNo.
		/// </summary>
		void CreateTurnSummaryFromServer(int scenarioNo) {
			BaseDto dto = MatchProxy.instance.StartMatchOutDto;
			StartMatchOutDto smod = (StartMatchOutDto)dto;
            var ss = smod.scenarios[scenarioNo];
			CreateTurnSummaryFromServer(scenarioNo, ss);
		}
		
		/// <summary>
		/// Creates the turn's TurnData and one PlayerInfo per server status. The array slot must
		/// already exist, and turn turnNo - 1 must already be built because the overlap check reads
		/// it.
		/// </summary>
		void CreateInitialPlayerPosition(int scenarioNo, int turnNo, SimulationScenario ss ) {
			var st = ss.turns[turnNo];
			TurnData td = new TurnData();
			turnData[scenarioNo][turnNo] = td;
			//攻め側
            if (st.side == GoalSide.USER) {
                td.teamSide = MatchDef.TeamSide.Player;
            }
            else {
                td.teamSide = MatchDef.TeamSide.Opponent;
            }
			td.playerInfo = new Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerInfo>>();
			td.playerInfo[MatchDef.TeamSide.Player] = new Dictionary<int, PlayerInfo>();
			td.playerInfo[MatchDef.TeamSide.Opponent] = new Dictionary<int, PlayerInfo>();

			//プレイヤー、敵
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> playerInfos = td.playerInfo[teamSide];
				Dictionary<int, PlayerStatus> playerStatuses = null;
				if (teamSide == MatchDef.TeamSide.Player) {
					playerStatuses = st.userPlayerStatuses;
				}
				else {
					playerStatuses = st.opponentPlayerStatuses;
				}
				foreach (var kv in playerStatuses) {
					int positionId = kv.Key;
					PlayerStatus status = kv.Value;
					PlayerInfo info = new PlayerInfo();
					playerInfos[positionId] = info;
					info.teamSide = teamSide;
					info.isBallHolder = false;
					info.positionId = positionId;
					info.InventoryId = -1;
					info.status = status;
					info.moveTime = this.turnTime;
					info.staminaPercentage = status.staminaPercentage;
					// Server status y selects the grid column on x and status x the row on z.
					VectorInt2 vi = new VectorInt2(status.y, status.x);
					info.pos = GetVector3(vi);

					// Each player is compared only with players added to this turn before it,
					// since the dictionary is filled in this same loop.
					info.pos = AdjustmentInitialPlayerPosition(teamSide, positionId, scenarioNo, turnNo);
				}
			}
		}

		/// <summary>
		/// On turn 0 the grid position is kept. Otherwise each overlapping player within one block
		/// (by server x and y) pushes this player back along its move from the previous turn
		/// through CalcOverlapOffset, and several pushes add up. The result is written into the
		/// PlayerInfo and also returned.
		/// </summary>
		Vector3 AdjustmentInitialPlayerPosition(MatchDef.TeamSide myTeamSide, int myPositionId, int scenarioNo, int turnNo) {
			TurnData td = turnData[scenarioNo][turnNo];
			Dictionary<int, PlayerInfo> playerInfo = td.playerInfo[myTeamSide];
			if (turnNo == 0) {
				return playerInfo[myPositionId].pos;
			}
			TurnData prevTd = turnData[scenarioNo][turnNo - 1];

			var curr = playerInfo[myPositionId];//現在
			
			//バッティング判定
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> currentPlayerInfo;//現在
				currentPlayerInfo = td.playerInfo[teamSide];
				foreach (var kv in currentPlayerInfo) {
					int positionId = kv.Key;
					//同じIDのプレイヤー同士の判定はしない
					if (teamSide == myTeamSide && positionId == myPositionId) {
						continue;
					}
					//ひとつづれのブロックかの判定
					if (System.Math.Abs(curr.status.x - kv.Value.status.x) > 1 || System.Math.Abs(curr.status.y - kv.Value.status.y) > 1) {
						continue;
					}

					//バッティング判定
					var res = IsOverlapIcon(curr.pos, kv.Value.pos);
					if (!res) {
						continue;
					}

					var offset = CalcOverlapOffset(prevTd.playerInfo[myTeamSide][myPositionId].pos, curr.pos, kv.Value.pos);
					curr.pos += offset;
				}
			}

			return playerInfo[myPositionId].pos;
		}


		/// <summary>
		/// E.g. (0,0,0) and (0.8,0,2.5) overlap; (0,0,0) and (1,0,0) do not, because the x test is
		/// strict.
		/// </summary>
		bool IsOverlapIcon(Vector3 pos0, Vector3 pos1) {
			if (Mathf.Abs(pos0.x - pos1.x) < playerIconSize.x) {
				if (Mathf.Abs(pos0.z - pos1.z) < playerIconSize.z) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first other player of either side whose icon overlaps this one in the turn,
		/// or null; on turn 0 it returns the player itself. Unlike AdjustmentInitialPlayerPosition
		/// it has no one-block filter.
		/// </summary>
		PlayerInfo GetOverlapPlayer(MatchDef.TeamSide myTeamSide, int myPositionId, int scenarioNo, int turnNo) {
			TurnData td = turnData[scenarioNo][turnNo];
			Dictionary<int, PlayerInfo> playerInfo = td.playerInfo[myTeamSide];
			if (turnNo == 0) {
				return playerInfo[myPositionId];
			}
			var curr = playerInfo[myPositionId];//現在

			//バッティング判定
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> currentPlayerInfo;//現在
				currentPlayerInfo = td.playerInfo[teamSide];
				foreach (var kv in currentPlayerInfo) {
					int positionId = kv.Key;
					//同じIDのプレイヤー同士の判定はしない
					if (teamSide == myTeamSide && positionId == myPositionId) {
						continue;
					}

					//バッティング判定
					var res = IsOverlapIcon(curr.pos, kv.Value.pos);
					if (!res) {
						continue;
					}
					return kv.Value;
				}
			}
			return null;
		}



		/// <summary>
		/// Starts from the vector back toward the previous position; when the icons overlap, each
		/// axis becomes the penetration depth, signed like that backward vector. E.g. prev (0,0,0),
		/// current (2,0,1), other (2.5,0,2): backward (-2,0,-1), gaps 0.5 and 1 give depths 0.5 and
		/// 2, so the offset is (-0.5,0,-2). Without overlap the full backward vector is returned.
		/// </summary>
		Vector3 CalcOverlapOffset(Vector3 myPrevPos, Vector3 myCurrentPos, Vector3 moveTargetPos) {
			//移動ベクトルの計算
			Vector3 vec = myPrevPos - myCurrentPos;
			vec.y = 0;
			Vector3 offset = vec;

			//ターゲットとのオーバーラップ判定
			vec = myCurrentPos - moveTargetPos;
			vec.y = 0;

			//プレイヤーアイコンのサイズから相手を突き抜けている距離を計算
			float overX = Mathf.Abs(vec.x) - playerIconSize.x;
			float overZ = Mathf.Abs(vec.z) - playerIconSize.z;
			if (overX < 0 && overZ < 0) {
				if (offset.x >= 0) {
					offset.x = -overX;
				}
				else {
					offset.x = overX;
				}
				if (offset.z >= 0) {
					offset.z = -overZ;
				}
				else {
					offset.z = overZ;
				}
			}

			return offset;
		}

		/// <summary>
		/// Reads each status's active action to place the ball. The ball stays at the origin when
		/// no status has an active action, and with several the last one read wins. Matchups are
		/// attached to the acting player's PlayerInfo.
		/// </summary>
		void CreateInitialBallPosition(int scenarioNo, int turnNo, SimulationScenario ss) {
			var st = ss.turns[turnNo];
			TurnData td = turnData[scenarioNo][turnNo];

			//攻撃側
			if (st.side == GoalSide.USER) {
				td.teamSide = MatchDef.TeamSide.Player;
			}
			else {
				td.teamSide = MatchDef.TeamSide.Opponent;
			}
		    td.chanceGauge = st.gauge;
			td.ballInfo = new BallInfo();

			MatchDef.TeamSide ballHolderTeamSide = MatchDef.TeamSide.Player;
			int ballHolderPositionId = -1;
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> playerInfos = td.playerInfo[teamSide];
				Dictionary<int, PlayerStatus> playerStatuses = null;
				if (teamSide == MatchDef.TeamSide.Player) {
					playerStatuses = st.userPlayerStatuses;
				}
				else {
					playerStatuses = st.opponentPlayerStatuses;
				}
				foreach (var kv in playerStatuses) {
					int positionId = kv.Key;
					PlayerStatus status = kv.Value;

					// The PlayerInfo comes from CreateInitialPlayerPosition; its fields are
					// written again here.
					PlayerInfo info = playerInfos[positionId];
					info.isBallHolder = false;
					info.positionId = positionId;
					info.InventoryId = -1;
					info.status = status;
					info.moveTime = this.turnTime;
					info.staminaPercentage = status.staminaPercentage;
					VectorInt2 vi = new VectorInt2(status.y, status.x);
					if (status.active != null) {
						switch (status.active.action) {
							// A passer holds the ball, which is placed at the passer's block.
							case PlayerActionType.Pass:
								td.ballInfo.param = status.active.action;
								td.ballInfo.pos = GetVector3(vi);
								info.isBallHolder = true;
								break;
							// For OnestepSteal the ball goes to the target's block, the target
							// being looked up among the same side's statuses; Dribble and Guard
							// keep the ball with the acting player.
							case PlayerActionType.OnestepSteal:
							case PlayerActionType.Dribble:
							case PlayerActionType.Guard:
								td.ballInfo.param = status.active.action;;
								td.ballInfo.pos = GetVector3(vi);
								if (status.active.action == PlayerActionType.OnestepSteal) {
									int targetPositionId = status.active.target;
									VectorInt2 tvi = new VectorInt2(playerStatuses[targetPositionId].y, playerStatuses[targetPositionId].x);
									td.ballInfo.pos = GetVector3(tvi);

									ballHolderTeamSide = teamSide;
									ballHolderPositionId = targetPositionId;
								}
								else {
									info.isBallHolder = true;
								}
								break;
						}
					}
					if (status.matchUp != null) {
						SetMatchupData(scenarioNo, turnNo, teamSide, td, status.matchUp, info);
					}
				}
			}
			// A steal target is marked after the loop, because the loop resets isBallHolder on
			// every player it visits and could clear a flag set earlier.
			if (ballHolderPositionId >= 0) {
				Dictionary<int, PlayerInfo> playerInfos = td.playerInfo[ballHolderTeamSide];
				playerInfos[ballHolderPositionId].isBallHolder = true;
			}
		}

		/// <summary>
		/// Replaces turnData[scenarioNo]. A scenario without turns gets one placeholder turn with
		/// empty player dictionaries, which IsEmpty reports, carrying the scenario's navigator ids.
		/// </summary>
		void CreateTurnSummaryFromServer(int scenarioNo, SimulationScenario ss) {
		    if (ss.turns == null || ss.turns.Count == 0) {
				//これは通常通らない
		        turnData[scenarioNo] = new TurnData[1];
		        var nullTurnData = new TurnData ();
		        nullTurnData.ballInfo = new BallInfo ();
		        nullTurnData.playerInfo =
		            new Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerInfo>> ();
		        nullTurnData.playerInfo[MatchDef.TeamSide.Player] = new Dictionary<int, PlayerInfo>();
		        nullTurnData.playerInfo[MatchDef.TeamSide.Opponent] = new Dictionary<int, PlayerInfo>();
                if (ss.navigatorDetailIds != null) {
                    nullTurnData.navigatorDetailIds =
                        ServerMasterData.CsvToInt(ss.navigatorDetailIds);
                }
                turnData[scenarioNo][0] = nullTurnData;
		        return;
		    }

			// The first pass builds the turns in order, since each turn's overlap check reads the
			// one before.
			int serverTurnNum = ss.turns.Count;
			turnData[scenarioNo] = new TurnData[serverTurnNum];

			for (int turnNo = 0; turnNo < ss.turns.Count; turnNo++) {
				CreateInitialPlayerPosition(scenarioNo, turnNo, ss);//位置、サーバーデータ記憶
				CreateInitialBallPosition(scenarioNo, turnNo, ss);//位置、サーバーデータ記憶

			    if (ss.turns[turnNo].navigatorDetailIds != null) {
			        turnData[scenarioNo][turnNo].navigatorDetailIds =
			            ServerMasterData.CsvToInt(ss.turns[turnNo].navigatorDetailIds);
                }
			}

			//攻撃防御プレイヤー位置調整
			for (int turnNo = 0; turnNo < ss.turns.Count; turnNo++) {
				AdjustmentDefensePlayerPosition(scenarioNo, turnNo);
				AdjustmentPlayerPosition(scenarioNo, turnNo);
			}

		}

		/// <summary>
		/// Returns false without a StartMatchOutDto, and also when its scenario list is null, after
		/// turnData has already been cleared. On success every scenario is built by list index,
		/// times and the scenario cache are set, and the objects snap to scenario 0, turn 0.
		/// </summary>
		public bool CreateTurnSummaryFromServer(bool isAddHalfTimeScene) {
			BaseDto dto = MatchProxy.instance.StartMatchOutDto;
			if (dto == null) {
				return false;
			}
			StartMatchOutDto smod = (StartMatchOutDto)dto;
			this.turnData.Clear();
			if (smod.scenarios == null) {
				return false;
			}
			for (int scenarioNo = 0; scenarioNo < smod.scenarios.Count; scenarioNo++) {
				CreateTurnSummaryFromServer(scenarioNo);
			}
			CreateTimeSetting(smod);
			CreateJuegoSceneList(smod);
			CopyTurnData(0, 0);
			this.currentTurn = 0;
			this.currentScenario = 0;
			this.step = Step.Update;
			return true;
		}


		/// <summary>
		/// The TurnData is shared by reference, so the MatchupData properties read the turn's
		/// attacking side.
		/// </summary>
		void SetMatchupData(int scenarioNo, int turnNo, MatchDef.TeamSide teamSide, TurnData turnData, MatchUp matchup, PlayerInfo info) {
			MatchupData md = new MatchupData();
			md.scenarioNo = scenarioNo;
			md.turnNo = turnNo;
			if (teamSide == MatchDef.TeamSide.Player) {
				md.playerPositionId = info.positionId;
			}
			else {
				md.opponentPositionId = info.positionId;
			}
			info.matchupData = md;
			info.matchupData.matchUp = matchup;
			info.matchupData.turnData = turnData;
		}


		//共通の時間データを各試行パートの先頭に設定
		void CreateTimeSetting(StartMatchOutDto smod) {
			foreach(var kv in this.turnData) {
				int key = kv.Key;
				TurnData[] timeData = kv.Value;
				TurnData td = timeData[0];
                int second = smod.scenarios[key].time;
				td.time = ConvertMatchTime(second);
			}
		}

		/// <summary>
		/// Below 2700 seconds maps to period 0 and from 2700 on to period 1; e.g. 3000 gives period
		/// 1 with 3000 passed as the total.
		/// </summary>
		MatchTime ConvertMatchTime(int second) {
			MatchTime time;
			time = new MatchTime();
			MatchDef.MatchPeriod matchPeriod = (MatchDef.MatchPeriod)(second < 2700 ? 0 : 1);
			time.SetTotalSecond(matchPeriod, second);
            return time;
		}


        //ターン数が可変に対応する
		public void CreateTurnSummary(bool isAddHalfTimeScene) {
		    //サーバーデータがあれば優先
		    if (CreateTurnSummaryFromServer(isAddHalfTimeScene)) {
				return;
		    }

            // Fallback when there is no server data: one scenario of turnNum turns, turn 0 from
            // ResetPos and each later turn a random step from the one before.
            this.turnData.Clear();
			this.turnData[0] = new TurnData[this.turnNum];
			for (int turnNo = 0; turnNo < this.turnNum; turnNo++) {
				TurnData td = new TurnData();
				td.ballInfo = new BallInfo();
				td.playerInfo = new Dictionary<MatchDef.TeamSide, Dictionary<int, PlayerInfo>>();
				td.playerInfo[MatchDef.TeamSide.Player] = new Dictionary<int, PlayerInfo>();
				td.playerInfo[MatchDef.TeamSide.Opponent] = new Dictionary<int, PlayerInfo>();

				if (turnNo == 0) {
					ResetPos(td);
				} else {
					TurnData preTd = this.turnData[0][turnNo - 1];
					RandomMove(td, preTd);
				}
	
				this.turnData[0][turnNo] = td;
			}
		    this.currentTurn = 0;
		    this.currentScenario = 0;
			this.step = Step.Update;
		}

		/// <summary>
		/// The ball moves up to 14 units and each player up to 7 units per axis from the previous
		/// turn, then snaps to a block center; GetBlockVectorInt2 clamps, so positions stay on the
		/// field.
		/// </summary>
		void RandomMove(TurnData td, TurnData prevTd) {

			var range = 14.0f;
			float xOff = Random.Range(-range, range);
			float zOff = Random.Range(-range, range);
			Vector3 moveBall = new Vector3(xOff, 0f, zOff);

			td.ballInfo = new BallInfo();
			td.ballInfo.pos = prevTd.ballInfo.pos + moveBall;
			td.ballInfo.pos = GetBlockCenter(td.ballInfo.pos);

			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				for (int i = 0; i < playerNum; i++) {
					float range2 = 7.0f;
					float xOff2 = Random.Range(-range2, range2);
					float zOff2 = Random.Range(-range2, range2);
					Vector3 movePos = new Vector3(xOff2, 0f, zOff2);

					td.playerInfo[teamSide][i] = new PlayerInfo();
					td.playerInfo[teamSide][i].pos = prevTd.playerInfo[teamSide][i].pos + movePos;
					td.playerInfo[teamSide][i].pos = GetBlockCenter(td.playerInfo[teamSide][i].pos);
				}
			}
		}
#endregion

        //Scenario +１し、Turnを0に戻す。ただしScenarioの最終値(maxScenario)を超えない事
        public bool AdvanceScenario() {
            // Unpauses and snaps objects to turn 0 of the next scenario. With 3 scenarios and
            // currentScenario 2 it sets 3 and returns false, and later calls keep 3; when key 3 is
            // absent, maxTurn returns 0 and IsFinishTurn returns true.
            if (currentScenario < maxScenario - 1) {
				SetPause(false);
                currentTurn = 0;
                currentScenario++;
				this.CopyTurnData(currentScenario, currentTurn);

                return true;
            } else {
                if (currentScenario < maxScenario) {
                    currentScenario++;
                }
                return false;
            }
        }

#region Method


		/// <summary>
		/// The threshold is 30% of the field's z size, 20.34 units.
		/// </summary>
		public bool IsGrounderPass(float length) {
			if (length < fieldSize.z * 0.3f) {
				return true;
			}
			return false;
		}

#region Ball

		/// <summary>
		/// Tweens from the ball's current local position. At 20.34 units or more, unless the action
		/// is Guard, the ball follows a three-point path raised to y 5 at the midpoint with linear
		/// easing; shorter moves use easeOutQuad. iTween sends OnComplete and OnUpdate messages to
		/// the ball object, the update carrying the whole displacement.
		/// </summary>
		void AdvanceTurnBall(TurnData prevTd, TurnData td) {
			Hashtable ht = new Hashtable();
			float dist = (ball.transform.localPosition - td.ballInfo.pos).magnitude;
			if (!IsGrounderPass(dist) && td.ballInfo.param != PlayerActionType.Guard) {
				List<Vector3> nodes = new List<Vector3>();
				//開始地点
				nodes.Add(ball.transform.localPosition);
				//中継地点
				Vector3 sample = (td.ballInfo.pos + ball.transform.localPosition) * 0.5f;
				sample.y = 5.0f;
				nodes.Add(sample);
				//到着地点
				nodes.Add(td.ballInfo.pos);
				Vector3[] path = nodes.ToArray();
				ht.Add ("path", path);
				ht.Add ("time", turnTime);
				ht.Add ("easetype", "linear");
				ht.Add ("movetopath", false);
			}
			else {
				ht.Add ("position", td.ballInfo.pos);
				ht.Add ("easetype", easeType);
				ht.Add ("time", turnTime);
			}

			ht.Add ("islocal", true);
			ht.Add ("oncomplete", "OnComplete");
			ht.Add ("oncompletetarget", ball);
			ht.Add ("oncompleteparams", "test");
			ht.Add ("onupdate", "OnUpdate");
			ht.Add ("onupdatetarget", ball);
			ht.Add ("onupdateparams", td.ballInfo.pos - ball.transform.localPosition);
			iTween.MoveTo(ball, ht);
		}
#endregion
#region Player

		/// <summary>
		/// Each player with data this turn tweens to its pos over its own moveTime, and its matchup
		/// data, if any, is passed to OnComplete on the player's object. SummaryPlayer receives the
		/// new info as the tween starts.
		/// </summary>
		void AdvanceTurnPlayer(MatchDef.TeamSide teamSide, TurnData prevTd, TurnData td) {
			foreach (var kv in td.playerInfo[teamSide]) {
				PlayerInfo info = kv.Value;
				PlayerData playerData = this.playerData[teamSide][info.positionId];//mapにkeyがあるかチェック
				Hashtable ht = new Hashtable();
				ht.Add ("position", info.pos);
				ht.Add ("isLocal", true);
				ht.Add ("easetype", easeType);
				ht.Add ("time", info.moveTime);
				MatchupData md = td.playerInfo[teamSide][kv.Key].matchupData;
				ht.Add("oncomplete", "OnComplete");
				ht.Add("oncompletetarget", playerData.player);
				if (md != null) {
					ht.Add("oncompleteparams", md);
				} else {
					ht.Add("oncompleteparams", "dummy");
				}
				iTween.MoveTo(playerData.player, ht);
				playerData.summaryPlayer.SetCurrentPlayerInfo(info);
			}
		}

		/// <summary>
		/// True when targetPos lies closer than defenseInterval, 3 units, to any mark position.
		/// </summary>
		bool IsInAreaMarkArea(List<Vector3> markPlayerPos, Vector3 targetPos) {
			foreach (Vector3 markPos in markPlayerPos) {
				float distance =(markPos - targetPos).magnitude;
				if (distance < defenseInterval) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Rotates targetPos about basePos by angleY around the vertical axis until it leaves every
		/// mark area, at most 6 times; after 6 rotations the last position is returned even if
		/// still inside. E.g. angleY 60 tries up to a full turn.
		/// </summary>
		Vector3 SearchMoveTargetCandidate(Vector3 basePos, List<Vector3> markPlayerPos, Vector3 targetPos, float angleY) {
			for (int i = 0; i < 6; i++) {
				if (IsInAreaMarkArea(markPlayerPos, targetPos)) {
					Vector3 vec = targetPos - basePos;
					Quaternion rotate = Quaternion.Euler(new Vector3(0.0f, angleY, 0.0f));
					vec = rotate * vec;
					targetPos = basePos + vec;
				}
				else {
					break;
				}
			}
			return targetPos;
		}
#endregion

		/// <summary>
		/// Returns false on the last turn and while a move or pause is in progress. Otherwise it
		/// resets the completion flags, starts ball and player tweens toward the next turn and
		/// enters Move until Update sees all flags.
		/// </summary>
		public bool AdvanceTurn() {
			if (currentTurn >= turnData[currentScenario].Length - 1) {
				return false;
			}
			if (IsMove()) {
				return false;
			}
			ClearMoveFinish();
			TurnData prevTd = turnData[currentScenario][currentTurn];
			currentTurn++;
			TurnData td = turnData[currentScenario][currentTurn];
			AdvanceTurnBall(prevTd, td);
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				AdvanceTurnPlayer(teamSide, prevTd, td);
			}
			step = Step.Move;
			return true;
		}


#region Adjustment Defense

		/// <summary>
		/// Projects point onto the segment and clamps to its ends. E.g. segment (0,0,0)-(10,0,0)
		/// and point (4,0,3): cos is 0.8, projection length 4, result (4,0,0); a point behind the
		/// start gives the start. A zero-length segment, or a point equal to lineStart, returns
		/// lineStart.
		/// </summary>
		Vector3 CalcClosestPoint(Vector3 lineStart, Vector3 lineEnd, Vector3 point) {
			Vector3 result = (lineStart + lineEnd) * 0.5f;
			Vector3 toPoint = point - lineStart;
			Vector3 line = lineEnd - lineStart;
			if (toPoint.magnitude == 0 || line.magnitude == 0) {
				return lineStart;
			}
			float cos = Vector3.Dot(toPoint, line) / (toPoint.magnitude * line.magnitude);
			Vector3 projection = toPoint.magnitude * cos * line.normalized;
			if (cos < 0) {
				result = lineStart;
			} else if (projection.magnitude > line.magnitude) {
				result = lineEnd;
			} else {
				result = lineStart + projection;
			}
			return result;
		}

		/// <summary>
		/// Each player whose status has a matchup is moved onto the ball path, from the previous
		/// ball spot (or previous steal point) to this turn's ball position, and its moveTime is
		/// shortened so it arrives when the eased ball tween passes that spot. Turn 0 keeps server
		/// positions.
		/// </summary>
		void AdjustmentDefensePlayerPosition(int scenarioNo, int turnNo) {
			TurnData td = this.turnData[scenarioNo][turnNo];
			if (turnNo == 0) {
				//初ターンは調整しない
				return;
			}
			TurnData prevTd = this.turnData[scenarioNo][turnNo - 1];
			
			//プレイヤー、敵
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> currentPlayerInfo;//現在
				currentPlayerInfo = td.playerInfo[teamSide];
				Dictionary<int, PlayerInfo> prevPlayerInfo;//１ターン前
				prevPlayerInfo = prevTd.playerInfo[teamSide];
				
				foreach (var kv in currentPlayerInfo) {
					int positionId = kv.Key;
					MatchUp matchup = currentPlayerInfo[positionId].status.matchUp;
					if (matchup != null) {
						Vector3 defenderPrevPos = prevTd.ballInfo.pos;
						if (prevTd.ballInfo.isSteal) {
							defenderPrevPos = prevTd.ballInfo.stealPos;
						}
						Vector3 targetPos = td.ballInfo.pos;
						//攻撃 (オプション or ドリブル(マーク)
						switch (matchup.action) {
							// On paths over 6 units, optPos lies 3 units after the start and
							// advPos 3 units before the end. E.g. ball (0,0,0) to (10,0,0) with
							// the player previously at (5,0,4) takes the grounder branch: newPos
							// (5,0,0), percent about 0.29, moveTime about 0.35 s. Lofted paths
							// snap to whichever of optPos and advPos is nearer; paths of 6 or less
							// use the midpoint.
							case PlayerActionType.KadaiMatch:
								//ドリブル(マーク)なら止まるように位置を調整
								Vector3 vec = targetPos - defenderPrevPos;
								float dist = vec.magnitude;
								float percent = 1.0f;
								Vector3 newPos = defenderPrevPos;
								if (dist > defenseInterval * 2) {
									//opt対象、移動先（adv)
									Vector3 vOpt = targetPos - defenderPrevPos;
									Vector3 optPos = (vOpt.normalized * defenseInterval) + defenderPrevPos;
									Vector3 advPos = (-vOpt.normalized * defenseInterval) + targetPos;
									if (IsGrounderPass(vOpt.magnitude)) {
										newPos = CalcClosestPoint(optPos, advPos, prevPlayerInfo[positionId].pos);
										percent = iTweenPercent(defenderPrevPos, targetPos, newPos);
									} else {
										Vector3 dList = prevPlayerInfo[positionId].pos - optPos;
										float s = dList.magnitude;
										Vector3 dAdv = prevPlayerInfo[positionId].pos - advPos;
										float l = dAdv.magnitude;
										if (s < l) {
											newPos = optPos;
										}else {
											newPos = advPos;
										}
										percent = iTweenLinerPercent(defenderPrevPos, targetPos, newPos);
									}
								}else {
									newPos = (targetPos + defenderPrevPos) * 0.5f;
									percent = iTweenPercent(defenderPrevPos, targetPos, newPos);
								}
								currentPlayerInfo[positionId].pos = newPos;
								currentPlayerInfo[positionId].moveTime = this.turnTime * percent;
								// A Fail outcome marks the ball as stolen at the defender's spot,
								// and the defender is pushed off the first icon it overlaps.
								if (matchup.outcome == Outcome.Fail) {
									td.ballInfo.isSteal = true;
									td.ballInfo.stealPos = newPos;
										PlayerInfo currentPlayerInfoWithSamePositionId;
										currentPlayerInfoWithSamePositionId = GetOverlapPlayer(teamSide, positionId, scenarioNo, turnNo);
										if (currentPlayerInfoWithSamePositionId != null) {
											var offset = CalcOverlapOffset(prevPlayerInfo[positionId].pos, currentPlayerInfo[positionId].pos, currentPlayerInfoWithSamePositionId.pos);
											currentPlayerInfo[positionId].pos += offset;
										}
								}
								break;
							// The defender goes to the point of the whole ball path nearest its
							// previous position.
							case PlayerActionType.Feint:
								//wall
								Vector3 putPos = CalcClosestPoint(defenderPrevPos, targetPos, prevPlayerInfo[positionId].pos);
								float putPercent = 1.0f;
								putPercent = iTweenPercent(defenderPrevPos, targetPos, putPos);
								currentPlayerInfo[positionId].pos = putPos;
								currentPlayerInfo[positionId].moveTime = this.turnTime * putPercent;
								if (matchup.outcome == Outcome.Fail) {
									td.ballInfo.isSteal = true;
									td.ballInfo.stealPos = putPos;
								}
								int overlapTargetPositionId = matchup.target;
								MatchDef.TeamSide otherSide = MatchDef.GetOtherTeamSide(teamSide);
								Dictionary<int, PlayerInfo> otherTeamPlayerInfo = td.playerInfo[otherSide];
								if (IsOverlapIcon(otherTeamPlayerInfo[overlapTargetPositionId].pos, putPos)) {
									var offset = CalcOverlapOffset(prevPlayerInfo[positionId].pos, currentPlayerInfo[positionId].pos, kv.Value.pos);
									currentPlayerInfo[positionId].pos += offset;
								}
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Linear fraction along the axis with the larger span, clamped to 0 to 1; e.g. start x 0,
		/// end x 10, target x 4 gives 0.4.
		/// </summary>
		float iTweenLinerPercent(Vector3 start, Vector3 end, Vector3 targetPos) {
			float percent = 0;
			float dx = Mathf.Abs(start.x - end.x);
			float dz = Mathf.Abs(start.z - end.z);
			if (dx > dz) {
				percent = Mathf.Abs(targetPos.x - start.x) / dx;
			} else {
				percent = Mathf.Abs(targetPos.z - start.z) / dz;
			}
			percent = Mathf.Clamp01(percent);
			return percent;
		}

		/// <summary>
		/// Like iTweenLinerPercent, but returns the time fraction at which an easeOutQuad tween
		/// along the dominant axis reaches the target.
		/// </summary>
		float iTweenPercent(Vector3 start, Vector3 end, Vector3 targetPos) {
			float percent = 0;
			float dx = Mathf.Abs(start.x - end.x);
			float dz = Mathf.Abs(start.z - end.z);
			if (dx > dz) {
				percent = easeOutQuadValue(start.x, end.x, targetPos.x);
			} else {
				percent = easeOutQuadValue(start.z, end.z, targetPos.z);
			}
			percent = Mathf.Clamp01(percent);
			return percent;
		}

		/// <summary>
		/// Computes start + (end - start) * (2t - t^2), the easeOutQuad curve.
		/// </summary>
		Vector3 easeOutQuad(Vector3 start, Vector3 end, float value) {
			end -= start;
			return -end * value * (value - 2) + start;
		}

		/// <summary>
		/// Inverts that curve by solving t^2 - 2t + C = 0 with C = (p - start) / (end - start), so
		/// t = 1 ± sqrt(1 - C). E.g. start 0, end 10, p 7.5: C 0.75, roots 1.5 and 0.5, and 0.5 is
		/// returned. Zero span or p behind start gives 0; p at or past end gives 1.
		/// </summary>
		float easeOutQuadValue(float start, float end, float p) {
			float dis = end - start;
			if (dis == 0) {
				return 0;
			}
			float dis2 = p - start;
			if (dis * dis2 < 0) {
				return 0;
			}
			if (Mathf.Abs(dis) <= Mathf.Abs(dis2)) {
				return 1;
			}
			float A = 1;
			float B = -2;
			float C = (p - start) / dis;
			float x = (B * B) - (4 * A * C);
			if (x < 0 ) {
				return 0;
			}
			float sx = Mathf.Sqrt(x);
			float t1 = (-B + sx) / (2 * A);
			float t2 = (-B - sx) / (2 * A);
			if (t1 >= 0 && t1 <= 1
			    && t2 >= 0 && t2 <= 1) {
				if (Mathf.Abs(p - start) < Mathf.Abs(dis)) {
					if(t1 < t2) {
						return t1;
					}
					else {
						return t2;
					}
				}
				
				if(t1 < t2) {
					return t2;
				}
				else {
					return t1;
				}
			}
			if (t1 >=0 && t1 <= 1) {
				return t1;
			}
			if (t2 >=0 && t2 <= 1) {
				return t2;
			}
			return 0;
		}
#endregion

		#region "Adjustment same block Player position"

		/// <summary>
		/// For each player not yet adjusted whose server block changed since the previous turn,
		/// spreads the players now in that block; turn 0 is skipped.
		/// </summary>
		void AdjustmentPlayerPosition(int scenarioNo, int turnNo) {
			TurnData td = this.turnData[scenarioNo][turnNo];
			if (turnNo == 0) {
				//初ターンは調整しない
				return;
			}
			TurnData prevTd = this.turnData[scenarioNo][turnNo - 1];
			
			//プレイヤー、敵
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				Dictionary<int, PlayerInfo> currentPlayerInfo;//現在
				currentPlayerInfo = td.playerInfo[teamSide];
				Dictionary<int, PlayerInfo> prevPlayerInfo;//１ターン前
				prevPlayerInfo = prevTd.playerInfo[teamSide];
				
				foreach (var kv in currentPlayerInfo) {
					int positionId = kv.Key;
					//調整した後なら抜ける
					if (currentPlayerInfo[positionId].isAdjust) {
						continue;
					}
					
					//移動したか判定
					if (currentPlayerInfo[positionId].status.x != prevPlayerInfo[positionId].status.x
					    || currentPlayerInfo[positionId].status.y != prevPlayerInfo[positionId].status.y) {
						//同じブロックに移動しているプレイヤーを集める
						AdjustSameBlock(td, prevTd, currentPlayerInfo[positionId].status.x, currentPlayerInfo[positionId].status.y);
					}
				}
			}
		}
		
		/// <summary>
		/// Each unadjusted player found in block (x, y) is marked adjusted, even when alone. With
		/// two or more, previous offsets from the block center are scaled per axis, shrinking only
		/// when the widest exceeds half a block, so the previous arrangement is kept. E.g. a widest
		/// x offset of 7 against a half block of about 3.49 gives a factor near 0.5, so a player
		/// previously 4 right lands about 2 right. Players with a ball action keep their position.
		/// </summary>
		void AdjustSameBlock(TurnData td, TurnData prevTd, int x, int y) {
			Dictionary<int, PlayerInfo> sames = new Dictionary<int, PlayerInfo>();
			Dictionary<int, PlayerInfo> prevSames = new Dictionary<int, PlayerInfo>();
			
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				
				Dictionary<int, PlayerInfo> currentPlayerInfo;//現在
				currentPlayerInfo = td.playerInfo[teamSide];
				Dictionary<int, PlayerInfo> prevPlayerInfo;//１ターン前
				prevPlayerInfo = prevTd.playerInfo[teamSide];
				
				foreach (var kv in currentPlayerInfo) {
					int positionId = kv.Key;
					PlayerStatus ps = currentPlayerInfo[positionId].status;
					//調整した後なら無視
					if (currentPlayerInfo[positionId].isAdjust) {
						continue;
					}
					//同ブロック
					if (ps.x == x && ps.y == y) {
						sames[positionId] = currentPlayerInfo[positionId];
						prevSames[positionId] = prevPlayerInfo[positionId];
						currentPlayerInfo[positionId].isAdjust = true;
					}
				}
			}
			if (sames.Count < 2) {
				//同ブロックのプレイヤーが１人しかいなければ抜ける
				return;
			}
		
			VectorInt2 centerBlockPos = new VectorInt2(y, x);
			Vector3 center = GetVector3(centerBlockPos);
			Vector3 offset = Vector3.zero;
			foreach (var kv in prevSames) {
				PlayerInfo pi = kv.Value;
				Vector3 pos = pi.pos;
				offset.x = Mathf.Max(Mathf.Abs(pos.x - center.x), offset.x);
				offset.z = Mathf.Max(Mathf.Abs(pos.z - center.z), offset.z);
			}
			Vector3 mulOffset = Vector3.one;
			if (offset.x > (blockSizeX * 0.5f)) {
				mulOffset.x = (blockSizeX * 0.5f) / offset.x;
			}
			if (offset.z > (blockSizeZ * 0.5f)) {
				mulOffset.z = (blockSizeZ * 0.5f) / offset.z;
			}
			
			foreach (var kv in sames) {
				int positionId = kv.Key;
				PlayerInfo currentInfo = sames[positionId];
				PlayerInfo prevInfo = prevSames[positionId];
				Vector3 prevPos = prevInfo.pos;
				if (currentInfo.status.active != null) {
					switch (currentInfo.status.active.action) {
						case PlayerActionType.Pass:
						case PlayerActionType.OnestepSteal:
						case PlayerActionType.Dribble:
						case PlayerActionType.Guard:
							continue;
					}
				}
				currentInfo.pos.x = ((prevPos.x - center.x) * mulOffset.x) + center.x;
				currentInfo.pos.z = ((prevPos.z - center.z) * mulOffset.z) + center.z;
			}
		}
		
		
		/// <summary>
		/// Runs the same-block step over every turn of every scenario in the StartMatchOutDto,
		/// keyed by list index.
		/// </summary>
		void AdjustmentPlayerPosition() {
			BaseDto dto = MatchProxy.instance.StartMatchOutDto;
			StartMatchOutDto smod = (StartMatchOutDto)dto;
					
			for (int scenarioNo = 0; scenarioNo < smod.scenarios.Count; scenarioNo++) {
				SimulationScenario ss = smod.scenarios[scenarioNo];
				for (int turnNo = 0; turnNo < ss.turns.Count; turnNo++) {
					AdjustmentPlayerPosition(scenarioNo, turnNo);
				}
			}
		}
		#endregion

        /// <summary>
        /// Snaps the ball and players to a stored turn without tweening, activating each player
        /// present in it; objects absent from the turn keep their current state.
        /// </summary>
        public void CopyTurnData(int scenarioNo, int turnNo) {
            TurnData td = turnData[scenarioNo][turnNo];

            //ボール
            ball.transform.localPosition = td.ballInfo.pos;

            //プレイヤー
            foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
                foreach (var kv in td.playerInfo[teamSide]) {
					PlayerInfo info = kv.Value;
					PlayerData playerData = this.playerData[teamSide][info.positionId];//mapにkeyがあるかチェック
                    playerData.player.SetActive(true);
                    var playerInfo = kv.Value;
                    playerData.player.transform.localPosition = playerInfo.pos;
					playerData.summaryPlayer.SetCurrentPlayerInfo(info);
                }
            }

        }

        /// <summary>
        /// A config flag can break into the debugger first; the stored handler is optional.
        /// </summary>
        public void Callback(MatchupData matchupData) {
            if (GameConfig.norroLinConfig.isSummaryMatchupBreak) {
                DebugUtils.LogAndBreak("Matchup Break !!");
            }
            if (callback != null) {
                callback(matchupData);
            }
        }


        /// <summary>
        /// First index, counting from 0 up to the entry count, whose turn 0 has user players; -1
        /// when every one is a placeholder.
        /// </summary>
        public int GetInitialTurnScenarioIndex() {
            for (int index = 0; index < turnData.Count; index++) {
                if (turnData[index][0].IsEmpty()) {
                    continue;
                }

                return index;
            }
            return -1;
        }

        // Calculate player position z of the far side from a camera
        float GetFarPlayerPositionZ(MatchDef.TeamSide teamSide) {
            // WorldToScreenPoint's z is the depth from the camera, so this is the largest depth
            // among the side's active players, or float.MinValue when none is active.
            var camera = SummaryRailCamera.instance.currentCamera;
            var flippedMinFloat = float.MinValue;
            var maxZInTeam = flippedMinFloat;
            foreach (var kv in playerData[teamSide]) {
                var pData = kv.Value;
                if (pData.player.activeSelf) {
                    var position = camera.WorldToScreenPoint(pData.player.transform.position);
                    if (position.z > maxZInTeam) maxZInTeam = position.z;
                }
            }
            return maxZInTeam;
        }

        /// <summary>
        /// Sets the global shadow distance to the farthest depth of players and ball plus 5,
        /// clamped to 10 through 150. E.g. depths 40, 55 and 30 give 60; a farthest depth of 2
        /// gives 10.
        /// </summary>
        void UpdateShadowDistance() {
            if (SummaryRailCamera.instance == null) return;

            var maxZInPlayerTeam = GetFarPlayerPositionZ(MatchDef.TeamSide.Player);
            var maxZInOpponentTeam = GetFarPlayerPositionZ(MatchDef.TeamSide.Opponent);

            // Get ball position
            var maxZForBall = 0f;
            var ballXZ = ball.transform.position;
            ballXZ.z = 0f;
            var camera = SummaryRailCamera.instance.currentCamera;
            var ballPos = camera.WorldToScreenPoint(ballXZ);
            maxZForBall = ballPos.z;

            var maxZs = new float[]{ maxZInPlayerTeam, maxZInOpponentTeam, maxZForBall };
            var farthestDistance = Mathf.Max(maxZs);
            farthestDistance = farthestDistance + marginShadowDistance;
            farthestDistance = Mathf.Clamp(farthestDistance, minShadowDistance, maxShadowDistance);

            QualitySettings.shadowDistance = farthestDistance;
        }

        /// <summary>
        /// Null when no scenarios are cached or the list is missing or empty.
        /// </summary>
        public List<FOX3api.GroupKadai> GetGroupKadais() {
            if (0 < simulationScenarios.Count) {
                SimulationScenario ss = simulationScenarios[currentScenario];
                List<FOX3api.GroupKadai> groupKadais = ss.groupKadais;
                if (groupKadais == null) { return null; }
                if (groupKadais.Count == 0) { return null; }

                return groupKadais;
            }
            return null;
        }

        /// <summary>
        /// Null when the cursor is outside the cached scenarios or the list is missing or empty;
        /// exceptions are logged and also reported as null.
        /// </summary>
        public List<FOX3api.OpponentSub> GetOpponentSubs() {
            if (0 < simulationScenarios.Count && currentScenario < simulationScenarios.Count) {
                try {
                    SimulationScenario ss = simulationScenarios[currentScenario];
                    List<FOX3api.OpponentSub> opponentSubs = ss.opponentSubs;
                    if (opponentSubs == null) { return null; }
                    if (opponentSubs.Count == 0) { return null; }

                    return opponentSubs;
                } catch (System.Exception e) {
                    DebugUtils.LogError(e.ToString());
                    return null;
                }
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Attacking side of the current scenario's last turn.
        /// </summary>
        public MatchDef.TeamSide GetLastTurnSide() {
            var td = turnData[currentScenario][turnData[currentScenario].Length - 1];
            return td.teamSide;
        }

        //サブ中では無い中で
        public int GetSubstitutedScenarioId() {
            // Searches backward from the scenario before the current one for the nearest with user
            // players in turn 0; asserts and returns -1 when none exists.
            for (int scenario = currentScenario - 1; scenario >= 0; scenario--) {
                if (!turnData[scenario][0].IsEmpty()) return scenario;
            }
            DebugUtils.Assert(false, "Unknown substituted scenario id");
            return -1;
        }

        public MatchDef.TeamSide GetCurrentTurnSide() {
            // Logs and falls back to Player when the cursor points past the data, e.g. after
            // AdvanceScenario moved beyond the last scenario.
            try {
                return turnData[currentScenario][currentTurn].teamSide;
            } catch (System.Exception e) {
                DebugUtils.LogError(e.ToString());
                return MatchDef.TeamSide.Player;
            }
        }

        /// <summary>
        /// Searches only the attacking side of turn 0; logs and returns null when no one there
        /// holds the ball.
        /// </summary>
        public PlayerInfo GetCurrentSceneStartingBallHolder() {
            TurnData td = turnData[currentScenario][0];
            foreach (var pair in td.playerInfo[td.teamSide]) {
                var info = pair.Value;
                if (info.isBallHolder) {
                    return info;
                }
            }
            DebugUtils.LogError("unknown ball holder");
            return null;
        }

        public List<int> GetCurrentSceneNavigatorDetails() {
            return this.turnData[this.currentScenario][0].navigatorDetailIds;
        }

        /// <summary>
        /// Rounds up: 7 of 20 points gives 35, and 1 of 3 gives 34.
        /// </summary>
        public int GetCurrentChanceGaugeRate(MatchDef.TeamSide side) {
            var gauge = 
                turnData[currentScenario][currentTurn].chanceGauge;
            if (side == MatchDef.TeamSide.Player) {
                return Mathf.CeilToInt(gauge.userPoints * 100f / gauge.maxPoints);
            } else {
                return Mathf.CeilToInt(gauge.opponentPoints * 100f / gauge.maxPoints);
            }
        }
#endregion
#region Util

		/// <summary>
		/// Shifts to a corner origin, divides by block size and clamps to 0 through 14. E.g.
		/// (0,0,0) gives 52.4 / 6.987 = 7.5 and 33.9 / 4.52 = 7.5, so cell (7, 7); points off the
		/// field land in the edge cells.
		/// </summary>
		static public VectorInt2 GetBlockVectorInt2(Vector3 p3d) {
			float px = p3d.x + fieldSize.x * 0.5f;
			float pz = p3d.z + fieldSize.z * 0.5f;
			VectorInt2 v2 = new VectorInt2();
			v2.x = (int)(px / blockSizeX);
			v2.x = Mathf.Clamp(v2.x, 0, divX - 1);
			v2.z = (int)(pz / blockSizeZ);
			v2.z = Mathf.Clamp(v2.z, 0, divZ - 1);
			return v2;
		}

		/// <summary>
		/// Same mapping on the 5 by 5 grid; the origin gives cell (2, 2).
		/// </summary>
		static public VectorInt2 GetLargeBlockVectorInt2(Vector3 p3d) {
			float px = p3d.x + fieldSize.x * 0.5f;
			float pz = p3d.z + fieldSize.z * 0.5f;
			VectorInt2 v2 = new VectorInt2();
			v2.x = (int)(px / largeBlockSizeX);
			v2.x = Mathf.Clamp(v2.x, 0, largeDivX - 1);
			v2.z = (int)(pz / largeBlockSizeZ);
			v2.z = Mathf.Clamp(v2.z, 0, largeDivZ - 1);
			return v2;
		}

		/// <summary>
		/// Center of a cell in local coordinates with y at 0; cell (7, 7) gives the origin and cell
		/// (0, 0) gives x of about -48.91.
		/// </summary>
		Vector3 GetVector3(VectorInt2 p2d) {
			Vector3 p3d = new Vector3 {
				x = p2d.x * blockSizeX + blockSizeX * 0.5f - fieldSize.x * 0.5f,
				z = p2d.z * blockSizeZ + blockSizeZ * 0.5f - fieldSize.z * 0.5f,
			};
			return p3d;
		}


		/// <summary>
		/// E.g. x of -48.7 snaps to about -48.91.
		/// </summary>
		Vector3 GetBlockCenter(Vector3 p) {
			VectorInt2 v2 = GetBlockVectorInt2(p);
			p = GetVector3(v2);
			return p;
		}

		/// <summary>
		/// True on the last turn of the current scenario or when that scenario has no data; a
		/// config flag ends it as soon as any turn has been advanced.
		/// </summary>
		public bool IsFinishTurn() {
            if (GameConfig.norroLinConfig.isFinisuSummaryImmediate && 0 < this.currentTurn) {
				return true;
			}

            if (!turnData.ContainsKey(currentScenario)) { return true; }
			return currentTurn == turnData[currentScenario].Length - 1 ;
		}

		/// <summary>
		/// A pause counts as moving, so AdvanceTurn refuses to start a turn while paused.
		/// </summary>
		public bool IsMove() {
			if (IsPause()) {
				return true;
			}
			return step == Step.Move;
		}

		/// <summary>
		/// Pauses or resumes tweens on both team parents, including their children, and on the
		/// ball.
		/// </summary>
		public void SetPause(bool flag) {
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide))) {
				var go = this.playerParent[teamSide];
				if (flag) {
					iTween.Pause(go, true);
				}
				else {
					iTween.Resume(go, true);
				}
			}

			var ball = this.ball;
			if (flag) {
				iTween.Pause(ball, true);
			}
			else {
				iTween.Resume(ball, true);
			}
		}

		/// <summary>
		/// Reads only the pause state of the ball's iTween; false when the ball has no tween.
		/// </summary>
		public bool IsPause() {
			GameObject ball = this.ball;
			iTween iTween = ball.GetComponent<iTween>();
			if (!!iTween) {
				return iTween.isPaused;
			}
			return false;
		}


		#region Matchup

		/// <summary>
		/// Returns at once when the outcome is Success. Otherwise the defending side, opposite the
		/// turn's attacker, moves one player and the ball over 0.3 s: with Feint or KadaiMatch both
		/// go to that player's stored position, otherwise both go to the ball's current position at
		/// y 0. The completion flags for the ball and that player are cleared first.
		/// </summary>
		public void MoveMatchupPlayer(MatchupData matchupData) {
			if (matchupData != null && matchupData.matchUp == null) {
				DebugUtils.LogAndBreak();
			}
			if (matchupData.matchUp.outcome == Outcome.Success) {
				return;
			}
			PlayerInfo matchupPlayer;
			MatchDef.TeamSide matchupPlayerTeamSide;
			if (matchupData.turnData.teamSide == MatchDef.TeamSide.Player) {
				matchupPlayerTeamSide = MatchDef.TeamSide.Opponent;
				matchupPlayer = matchupData.turnData.playerInfo[MatchDef.TeamSide.Opponent][matchupData.opponentPositionId];
			}
			else {
				matchupPlayerTeamSide = MatchDef.TeamSide.Player;
				matchupPlayer = matchupData.turnData.playerInfo[MatchDef.TeamSide.Player][matchupData.playerPositionId];
			}

			float moveTime = 0.3f;
			Vector3 ballPos = this.ball.transform.localPosition;
			ballPos.y = 0f;

			this.SetBallMoveFinish (false);
			Hashtable htBall = new Hashtable();
			if (matchupData.matchUp.action == PlayerActionType.Feint
				|| matchupData.matchUp.action == PlayerActionType.KadaiMatch) {
				htBall.Add("position", matchupPlayer.pos);
			}	else {
				htBall.Add("position", ballPos);
			}
			htBall.Add("easetype", easeType);
			htBall.Add("time", moveTime);
			htBall.Add("islocal", true);
			htBall.Add("oncomplete", "OnCompleteMatchup");
			htBall.Add("oncompletetarget", this.ball);
			htBall.Add("oncompleteparams", "test");
			iTween.MoveTo(this.ball, htBall);

			PlayerInfo playerInfo = matchupPlayer;

			SetPlayerMoveFinish(matchupPlayerTeamSide, playerInfo.positionId, false);
			PlayerData playerData = this.playerData[matchupPlayerTeamSide][playerInfo.positionId];
			Hashtable htPlayer = new Hashtable();
			if (matchupData.matchUp.action == PlayerActionType.Feint
				|| matchupData.matchUp.action == PlayerActionType.KadaiMatch) {
				htPlayer.Add("position", playerInfo.pos);
			}	else {
				htPlayer.Add("position", ballPos);
			}
			htPlayer.Add("isLocal", true);
			htPlayer.Add("easetype", easeType);
			htPlayer.Add("time", moveTime);
			htPlayer.Add("oncomplete", "OnComplete");
			htPlayer.Add("oncompletetarget", playerData.player);
			htPlayer.Add("oncompleteparams", "matchup dummy");
			iTween.MoveTo(playerData.player, htPlayer);
		}

		#endregion
	#endregion
    }
}
