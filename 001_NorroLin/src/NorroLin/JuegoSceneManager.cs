/*
 * Plays a chain of short scripted animation cuts built from one ball animator and eleven player
 * slots per team. It poses every model from one shared clock instead of letting each Animator run
 * at its own speed. Create adds the component, and Init builds the slot-to-inventory mapping and
 * starts the InitScene coroutine. That coroutine loads the ball, the cache dummies, the collision
 * template and every player model, then sets isInit. StartScene loads all controllers and event
 * prefabs for the cut list and starts the first cut. After that the caller invokes UpdateScene
 * once per frame; it advances playTime, poses all animators, updates events, LOD and shadow
 * distance, and switches to the next cut when the current clip length has elapsed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using System.Reflection;
using System.Collections;
using FOX3api;
using System.Text.RegularExpressions;

namespace NorroLin
{
	/// <summary>
	/// Juegoシーン管理クラス
	/// </summary>
	public class JuegoSceneManager : SingletonMono<JuegoSceneManager>
	{
		/// <summary>
		/// Flags combined with |, so SetPause can stop animation, frame events and effects
		/// separately; its default argument sets all three bits.
		/// </summary>
		[Flags]
		public enum PauseType
		{
			JuegoAnimation = 1,
			FrameEvent     = 1 << 1,
			Effect         = 1 << 2,
		}

		/// <summary>
		/// Only read by UpdateScene, and only in edit mode: ContinuousPlay and AllPlay let it move
		/// to the next cut, while Play and Pause hold on the last frame of the current cut. Outside
		/// edit mode the value is not consulted.
		/// </summary>
		public enum PlayMode
		{
			Play,
			ContinuousPlay,
			AllPlay,
			Pause,
		}

		/// <summary>
		/// One record per juego slot. AddTeamPlayer fills side, ids, goalie and uniform from match
		/// and deck data. LoadPlayer fills playerObject, animator, lodGroup and stateName.
		/// UpdateInventoryDictionary later replaces whole records with ones returned by
		/// PlayerModelManager.
		/// </summary>
		public class JuegoPlayerLoadInfo
		{
			public MatchDef.Side side;
			public int playerId; // データ上のID
			public int inventoryId = -1; // 本当はint.MinValueが無難だと思うけど、いろんな切り替え箇所があるので各自で判断
			public bool isUnique;
			public bool isGoalie;
			public PlayerProxy.UniformMode uniformMode;

			public GameObject playerObject; // このスクリプトで使うから使われないワーニングは出ないはず
			public Animator animator;
			public LODGroup lodGroup;
			/// <summary>
			/// Used both as the state passed to Animator.Play and as the controller key ("O_3",
			/// "D_7") in ExchangePlayerController; it is "default" until the first cut assigns one.
			/// </summary>
			public string stateName;
		}
		/// <summary>
		/// Multiplied into the per-frame delta in UpdateScene. PlayJuegoAnimation resets it to
		/// defaultPlaySpeed at every cut start, so a SetPlaySpeed call lasts only until the next
		/// cut.
		/// </summary>
		public float currentPlaySpeed { get; private set; }

		public ScenePlayData scenePlayData { get; private set; }

		/// <summary>
		/// Index into scenePlayData.cutSceneList; a value equal to Count means the list has been
		/// played through, and the two properties below then return "----" and null.
		/// </summary>
		public int currentSceneIndex { get; private set; }
		public string currentSceneName
		{
			get
			{
				return (scenePlayData != null && currentSceneIndex < scenePlayData.cutSceneList.Count) ? scenePlayData.cutSceneList[currentSceneIndex].sceneName : "----";
			}
		}

		public ScenePlayData.CutScene currentCutScene
		{
			get
			{
				return (scenePlayData != null && currentSceneIndex < scenePlayData.cutSceneList.Count) ? scenePlayData.cutSceneList[currentSceneIndex] : null;
			}
		}

		/// <summary>
		/// Unlike currentSceneName, this reads scenePlayData without a null check, so it may only
		/// be used between StartScene and EndScene; SearchTargetPlayer depends on it.
		/// </summary>
		public MatchDef.MatchPhase currentScenePhase
		{
			get
			{
				return scenePlayData.phase;
			}
		}

		public bool currentSceneIsReverseCamera
		{
			get
			{
				return scenePlayData.isReverseCamera;
			}
		}

		/// <summary>
		/// totalPlayTime sums every cut since StartScene. playTime is the time inside the current
		/// cut and keeps the overshoot when a cut ends. currentAnimationLength is the current cut's
		/// clip length, taken from the ball controller, or else from a player controller.
		/// </summary>
		public float totalPlayTime { get; private set; }
		public float playTime { get; set; }
		public float currentAnimationLength { get; private set; }

		/// <summary>
		/// Static, so one value is shared by every instance; PlayJuegoAnimation applies it at each
		/// cut start.
		/// </summary>
		public static float defaultPlaySpeed = 0.9f;
		/// <summary>
		/// Stands in for a deck player whose player id is 0, together with the EA uniform mode (see
		/// AddTeamPlayer).
		/// </summary>
		public static int startPlayerId = 10001;

		private PlayMode _playMode = PlayMode.Play;
		public PlayMode playMode { get { return _playMode; } set { _playMode = value; } }

		/// <summary>
		/// Set only at the end of InitScene. Before then ballAnimator, ballRigidbody and the player
		/// slots are not built, and StartScene would reach them through PlayJuegoAnimation.
		/// </summary>
		public bool isInit { get; private set; }

		// 課題エフェクトのキャッシュ
		private List<GameObject> cacheEffect = new List<GameObject>();
		/// <summary>
		/// Counts completed SceneCache loads since the last ResetSceneCache; the loaded controllers
		/// themselves are not kept.
		/// </summary>
		private static int sceneCacheCount;

		/// <summary>
		/// Unity reports destroyed objects as null, so the check skips effects already destroyed
		/// elsewhere before the list is cleared.
		/// </summary>
		private void DestroyCacheEffect()
		{
			foreach (GameObject effect in cacheEffect)
			{
				if (effect != null)
				{
					Destroy(effect);
				}
			}
			cacheEffect.Clear();
		}

		/// <summary>
		/// Rebuilds the effect cache from scratch. It destroys the previous instances first, then
		/// instantiates effects for the current scenario's focus sequence and for the
		/// ChallengeEffectManager setting, if either exists. It runs at the end of ResourceCache,
		/// once per StartScene.
		/// </summary>
		private void CacheKadaiEffect()
		{
			DestroyCacheEffect();
			if (TurnSummary.instance != null)
			{
				FocusSequence seq = TurnSummary.instance.GetCurrentScenarioFocusSequence();
				CacheEffectObject(seq);
			}
			if (ChallengeEffectManager.instance != null)
			{
				ChallengeEffect.EffectSetting setting = ChallengeEffectManager.instance.GetEffectSetting();
				if (setting != null)
				{
					AddEffectCache(MatchDef.TeamSide.Player, setting.playerEffectType, setting.triggerAction, setting.rarity);
				}
			}
		}

		/// <summary>
		/// For the user's sequence, every focus-scene entry with one of the four effect kinds is
		/// cached for the Player team. For the other side, only Firing entries are cached, under
		/// the Opponent team. Entries whose kadai id has no config item are skipped, as are focus
		/// scenes with a null list.
		/// </summary>
		private void CacheEffectObject(FocusSequence focusSeq)
		{
			if (focusSeq == null) return;

			for (int i = 0; i < focusSeq.focusScenes.Count; ++i)
			{
				var fs = focusSeq.focusScenes[i];
				if (fs.focusSceneKadais == null) continue;

				var effectTypes = new Dictionary<KadaiEffect, ChallengeEffect.PlayerEffectType>()
				{
					{ KadaiEffect.OccurrenceEffect, ChallengeEffect.PlayerEffectType.Occurrence },
					{ KadaiEffect.ProgressionEffect, ChallengeEffect.PlayerEffectType.Progression },
					{ KadaiEffect.AchievementEffect, ChallengeEffect.PlayerEffectType.Achievement },
					{ KadaiEffect.FiringEffect, ChallengeEffect.PlayerEffectType.Firing },
				};
				for (int j = 0; j < fs.focusSceneKadais.Count; ++j)
				{
					var kf = fs.focusSceneKadais[j];
					if (focusSeq.side == GoalSide.USER)
					{
						if ((kf.kadaiEffect == KadaiEffect.OccurrenceEffect)
						 || (kf.kadaiEffect == KadaiEffect.AchievementEffect)
						 || (kf.kadaiEffect == KadaiEffect.ProgressionEffect)
						 || (kf.kadaiEffect == KadaiEffect.FiringEffect))
						{
							ConfigKadaiItem item = KadaiProxy.instance.GetConfigKadaiItemById(kf.kadaiId);
							if (item != null && effectTypes.ContainsKey(kf.kadaiEffect))
							{
								ChallengeEffect.PlayerEffectType type = effectTypes[kf.kadaiEffect];
								AddEffectCache(MatchDef.TeamSide.Player, type, item.triggerAction, item.rarity);
							}
						}
					}
					else if (kf.kadaiEffect == KadaiEffect.FiringEffect)
					{
						ConfigKadaiItem item = KadaiProxy.instance.GetConfigKadaiItemById(kf.kadaiId);
						if (item != null && effectTypes.ContainsKey(kf.kadaiEffect))
						{
							ChallengeEffect.PlayerEffectType type = effectTypes[kf.kadaiEffect];
							AddEffectCache(MatchDef.TeamSide.Opponent, type, item.triggerAction, item.rarity);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the effect path with both trailing flags false, then instantiates the prefab. The
		/// instance is parented to this manager, so it is destroyed with it, and parked at y = -5
		/// until the next DestroyCacheEffect.
		/// </summary>
		private void AddEffectCache(MatchDef.TeamSide teamSide, ChallengeEffect.PlayerEffectType type, ConfigPlayerPrimaryParameter param, int rarity)
		{
			string path = ChallengeEffect.GetEffectPath(teamSide, type, param, rarity, false, false);
			GameObject prf = BundleResource.Load<GameObject>(path);
			GameObject effect = GameObjectHelper.Instantiate<GameObject>(prf);
			effect.transform.SetParent(this.transform);
			effect.transform.position = new Vector3(0, -5, 0);
			cacheEffect.Add(effect);
		}

		public static void ResetSceneCache()
		{
			sceneCacheCount = 0;
		}

		public static int GetSceneCacheCount()
		{
			return sceneCacheCount;
		}

		/// <summary>
		/// Starts an asynchronous load of one scene's ball controller. The only result kept is the
		/// increment of sceneCacheCount in the callback, which callers can compare against the
		/// number of scenes requested.
		/// </summary>
		public static void SceneCache(string sceneName)
		{
			string ballPath = juegoDataPath + sceneName + "/Controllers/BallController.controller";
			BundleResource.TryLoadAsync<RuntimeAnimatorController>(ballPath, (RuntimeAnimatorController prf) =>
			{
				sceneCacheCount++;
			});
		}

		/// <summary>
		/// Unlocks the frame rate, adds the component and runs Init. The returned component is not
		/// usable for playback until its isInit becomes true.
		/// </summary>
		public static JuegoSceneManager Create(GameObject go, Dictionary<MatchDef.TeamSide, List<CreateModelInfo>> createModelInfo = null, Dictionary<MatchDef.TeamSide, Dictionary<int, int>> juegoPlayerIdToInventoryId = null, bool isHighReso = false)
		{
			CommonUtils.LockFrameRate(false);
			JuegoSceneManager comp = go.AddComponent<JuegoSceneManager>();
			comp.Init(createModelInfo, juegoPlayerIdToInventoryId, isHighReso);
			return comp;
		}

		/// <summary>
		/// Collects starting players first, then substitutes, each group in the enumeration order
		/// of its MatchWork dictionary.
		/// </summary>
		private List<Player> GetPlayerList(MatchDef.TeamSide teamSide)
		{
			Dictionary<int, MatchPlayerData> ownPlayerData = MatchWork.instance.matchPlayerData[teamSide];
			Dictionary<int, MatchPlayerData> ownSubPlayerData = MatchWork.instance.subPlayerData[teamSide];
			List<Player> playerList = new List<Player>();
			foreach (var data in ownPlayerData)
			{
				playerList.Add(data.Value.player);
			}
			foreach (var data in ownSubPlayerData)
			{
				playerList.Add(data.Value.player);
			}
			return playerList;
		}

		/// <summary>
		/// プレイヤー一覧の初期化
		/// </summary>
		/// <param name="teamSide">チーム情報</param>
		/// <returns></returns>
		private List<JuegoPlayerLoadInfo> AddTeamPlayer(MatchDef.TeamSide teamSide)
		{
			// Always returns eleven entries, one per slot 0 to 10. The mapping for the team is
			// read first for every slot, so it needs keys 0 to 10 even when createModelInfo
			// overrides the inventory id.
			List<JuegoPlayerLoadInfo> infoList = new List<JuegoPlayerLoadInfo>();
			MatchDef.Side side = MatchDef.GetSide(teamSide);

			Dictionary<int, MatchPlayerData> ownPlayerData = MatchWork.instance.matchPlayerData[teamSide];
			const int allPlayerNum = 11; // 複数人数を扱う画面のため

			PlayerProxy.UniformMode uMode = PlayerProxy.instance.GetUniformMode(MatchProxy.instance.matchType);
			// When explicit model info is supplied, every slot starts in bib uniform instead of
			// the match type's uniform.
			if (createModelInfo != null)
			{
				uMode = PlayerProxy.UniformMode.Bib;
			}
			for (int i = 0; i < allPlayerNum; i++)
			{
				JuegoPlayerLoadInfo info = new JuegoPlayerLoadInfo();
				info.side = side;
				info.uniformMode = uMode;
				int invId = juegoPlayerIdToInventoryId[teamSide][i];
				CreateModelInfo cInfo = null;
				if (createModelInfo != null)
				{
					cInfo = createModelInfo[teamSide][i];
					invId = cInfo.invId;
				}
				// A slot whose inventory id belongs to a match player takes that player's id.
				// Position id 0 marks the goalie. A player id of 0 is swapped for startPlayerId
				// with the EA uniform.
				if (ownPlayerData.ContainsKey(invId))
				{
					// モデル生成をすべてロードプレイヤーで行う
					MatchPlayerData mData = ownPlayerData[invId];
					info.playerId = mData.player.id;
					info.inventoryId = invId;
					if (info.playerId == 0)
					{
						// EAの場合
						info.uniformMode = PlayerProxy.UniformMode.EA;
						info.playerId = startPlayerId; // ひとまず
					}

					int posId = MatchWork.instance.GetPositionId(teamSide, info.inventoryId);
					if (posId == 0)
					{
						info.isGoalie = true;
					}
				}
				else
				{
					// Juegoシーンで５人全員使わないことがあるので・・・
					if (cInfo == null)
					{
						info.playerId = 0;
					}
					else
					{
						info.playerId = cInfo.playerId;
					}
					info.inventoryId = invId;
					info.uniformMode = PlayerProxy.UniformMode.Bib;
					if (invId == invGK)
					{
						info.isGoalie = true;
					}
				}
				infoList.Add(info);
			}
			return infoList;
		}

		/// <summary>
		/// Player side uses the chosen deck. Opponent side uses the first deck from the selected
		/// opponent's quest status, or the chosen deck again when no opponent is selected, so both
		/// teams can end up with one deck.
		/// </summary>
		private Deck GetDeck(MatchDef.TeamSide teamSide)
		{
			Deck deck = MatchProxy.instance.GetChosenDeck();
			if (teamSide == MatchDef.TeamSide.Player) return deck;

			PublicUser selectUser = MatchProxy.instance.GetSelectOpponent();
			if (selectUser != null)
			{
				Deck opDeck = MatchProxy.GetFirstDeckFromQuestStatus(selectUser);
				return opDeck;

			}
			return deck;
		}

		/// <summary>
		/// デッキに登録されている選手のインデックスを取得
		/// </summary>
		/// <param name="teamSide">チーム情報</param>
		private void InitJuegoPlayerIdToInventoryId(MatchDef.TeamSide teamSide)
		{
			juegoPlayerIdToInventoryId[teamSide] = new Dictionary<int, int>();
			Dictionary<int, int> playerIdToInventoryId = juegoPlayerIdToInventoryId[teamSide];

			Deck deck = GetDeck(teamSide);
			string s = "Player deck inventrory id ";
			foreach (var pair in deck.playersInvIdToPositions)
			{
				s += pair.Key + ",";
			}
			DebugUtils.Log(s);
			int idx = 0;
			foreach (var pair in deck.playersInvIdToPositions)
			{
				playerIdToInventoryId[idx] = pair.Key;
				++idx;
			}

			// キャプテンの所属チームIDを取得しておく
			Player captain = MatchDef.GetPlayer(teamSide, deck.captainInvId);
			ConfigPlayer captainPlayer = PlayerProxy.instance.GetPlayerByConfigId(captain.id);
			deckCaptainTeamIDs[(int)teamSide] = captainPlayer.teamId;
		}

		/// <summary>
		/// createModelInfo must be stored before the coroutine starts, because AddTeamPlayer reads
		/// it. A mapping passed in is kept by reference, so later writes by
		/// UpdateInventoryDictionary change the caller's dictionary. isSceneFinish starts true so
		/// IsSceneFinish reports finished before any StartScene.
		/// </summary>
		private void Init(Dictionary<MatchDef.TeamSide, List<CreateModelInfo>> createModelInfo, Dictionary<MatchDef.TeamSide, Dictionary<int, int>> juegoPlayerIdToInventoryId, bool isHighReso)
		{
			this.isHighReso = isHighReso;

			isSceneFinish = true;
			this.createModelInfo = createModelInfo;

			if (juegoPlayerIdToInventoryId != null)
			{
				this.juegoPlayerIdToInventoryId = juegoPlayerIdToInventoryId;
			}
			else
			{
				// Match、ユーザー観戦以外で利用する場合にはしっかり辞書を作成
				InitJuegoPlayerIdToInventoryId(MatchDef.TeamSide.Player);
				InitJuegoPlayerIdToInventoryId(MatchDef.TeamSide.Opponent);
			}

			StartCoroutine(InitScene());
		}

		/// <summary>
		/// The ball object goes to layer 17 and stays inactive until a cut supplies a ball
		/// controller. GetBall returns its AITrajectory child, and the child Rigidbody, tagged
		/// "Ball", is what ChangePhysicalBall hands over to physics.
		/// </summary>
		private void InitBall(UnityEngine.Transform parent)
		{
			// ボールロード
			GameObject prf = BundleResource.Load<GameObject>("Init/MatchBundles/Balls/Prefabs/JuegoBall.prefab");
			GameObject ball = GameObjectHelper.Instantiate(prf);
			ball.ChangeLayer(17);
			ballAnimator = ball.GetComponent<Animator>();
			ball.transform.SetParent(parent);

			ballTrans = ballAnimator.gameObject.transform.FindChild("AITrajectory");

			ballRigidbody = ball.GetComponentInChildren<Rigidbody>();
			ballRigidbody.tag = "Ball";

			ballAnimator.gameObject.SetActive(false);
		}

		/// <summary>
		/// If the model's References bone carries a Rigidbody, initialises JuegoPlayerColllision on
		/// it with the side and the short name. The player id must be a key of PlayersById.
		/// Colliders from the shared collision template are then copied onto the model.
		/// </summary>
		public void AttachCollider(JuegoPlayerLoadInfo info, PlayerCollision playerCollisionInfo)
		{
			ProfilerUtility.BeginSample("JuegoSceneManager::AttachCollider");
			GameObject playerObj = info.playerObject;
			Transform bone = playerObj.transform.FindChild("LODModels/References");

			Rigidbody rigidbody = bone.gameObject.GetComponent<Rigidbody>();
			if (rigidbody)
			{
				ConfigPlayer player = PlayerProxy.instance.PlayersById[info.playerId];
				JuegoPlayerColllision.Init(rigidbody.gameObject, info.side, player.nameShort);
			}
			playerCollisionInfo.CopyCollider(playerObj);
			ProfilerUtility.EndSample();
		}

		/// <summary>
		/// Builds a model for each slot. Slots with player id 0 get an empty prefab and no
		/// collider. Other slots get their jersey number from the deck, then a cached model or a
		/// fresh load. It yields one frame after each fresh load only, so several loads are not
		/// done in the same frame; cached models do not yield.
		/// </summary>
		private IEnumerator LoadPlayer(UnityEngine.Transform parent, MatchDef.TeamSide teamSide, PlayerCollision playerCollisionInfo)
		{
			List<JuegoPlayerLoadInfo> playerLoadInfoList = playerLoadInfo[teamSide];
			int numPlayers = playerLoadInfoList.Count;
			for (int playerNo = 0; playerNo < numPlayers; ++playerNo)
			{
				JuegoPlayerLoadInfo curPlayer = playerLoadInfoList[playerNo];
				bool isOwn = teamSide == MatchDef.TeamSide.Player;
				bool isWait = false;
				if (curPlayer.playerId == 0)
				{
					// 人数合わせなど
					GameObject prf = BundleResource.Load<GameObject>("Init/MatchBundles/Players/Prefabs/JuegoPlayer.prefab");
					GameObject emptyPlayerObj = GameObjectHelper.Instantiate(prf);
					curPlayer.playerObject = emptyPlayerObj;
					curPlayer.animator = emptyPlayerObj.GetComponent<Animator>();
					curPlayer.animator.speed = 0f;
					curPlayer.lodGroup = emptyPlayerObj.GetComponentInChildren<LODGroup>();
					curPlayer.isUnique = false;
					emptyPlayerObj.name = "Player xxx";
					curPlayer.stateName = "default";
					emptyPlayerObj.SetActive(false);

					emptyPlayerObj.transform.SetParent(parent);

					PlayerModelManager.instance.AddPlayer(teamSide, curPlayer.inventoryId, curPlayer);
					continue;
				}

				PlayerProxy.PlayerModelData modelData = PlayerProxy.instance.GetPlayerModelData(isOwn, curPlayer.playerId, deckCaptainTeamIDs[(int)teamSide], curPlayer.side, curPlayer.isGoalie, curPlayer.uniformMode);
				// -1 means no number was found; it then leaves modelData's own number in place.
				// The reverse lookup returns the first jersey number whose value is this inventory
				// id.
				int uniformNumber = -1;
				Deck useDeck = MatchWork.instance.GetUseDeck(teamSide);
				if (useDeck == null)
				{
					// Readyシーケンスではデッキが無いので設定されているNoを使用する
					uniformNumber = modelData.UniformNumber;
				}
				else
				{
					int invId = curPlayer.inventoryId;
					// プレイヤーに対して背番号をデッキから逆引き
					if (!useDeck.playerInvIdByJerseyNumber.ContainsValue(invId))
					{
						DebugUtils.LogWarning("no playerInvIdByJerseyNumber " + teamSide + " invId:" + invId);
					}
					foreach (var pair in useDeck.playerInvIdByJerseyNumber)
					{
						if (pair.Value == invId)
						{
							uniformNumber = pair.Key;
							break;
						}
					}
				}
				if (uniformNumber >= 0)
				{
					modelData.UniformNumber = uniformNumber;
				}

				GameObject playerObj = null;
				string modelTaskKey = PlayerModeCacheManager.instance.GetCacheKey(isOwn, curPlayer.playerId, curPlayer.side, curPlayer.isGoalie, curPlayer.uniformMode, uniformNumber);
				playerObj = PlayerModeCacheManager.instance.GetModel(teamSide, modelTaskKey);

				if (playerObj == null)
				{
					try
					{
						playerObj = PlayerLoader.LoadPlayerData(modelData, isHighReso);
						isWait = true;
					}
					catch (System.Exception e)
					{
						DebugUtils.LogError("PlayerId:" + curPlayer.playerId + " " + e.ToString());
					}
				}

				// Animator speed 0 because UpdateAnimation sets every pose by normalized time. The
				// model stays inactive until ExchangePlayerController finds a controller for its
				// slot.
				playerObj.transform.position = Vector3.zero;
				curPlayer.playerObject = playerObj;
				curPlayer.animator = playerObj.GetComponent<Animator>();
				curPlayer.animator.speed = 0f;
				curPlayer.lodGroup = playerObj.GetComponentInChildren<LODGroup>();
				curPlayer.isUnique = modelData.IsUnique;
				playerObj.name = "Player xxx";
				curPlayer.stateName = "default";
				playerObj.SetActive(false);

				playerObj.transform.SetParent(parent);

				PlayerModelManager.instance.AddPlayer(teamSide, curPlayer.inventoryId, curPlayer);

				AttachCollider(curPlayer, playerCollisionInfo);

				if (isWait)
				{
					yield return null;
				}
			}
			yield return null;
		}

		/// <summary>
		/// Order: cache dummies, ball, the eleven-slot info for both teams, collision template, the
		/// shared parent, then players one team after the other. Each LoadPlayer call is awaited
		/// with yield return, so isInit turns true only after all models exist.
		/// </summary>
		private IEnumerator InitScene()
		{
			// ボールとプレイヤーの状態切り替え用のモデルをロード
			ProfilerUtility.BeginSample("CreateDummyModel4Cache");
			CreateDummyModel4Cache();
			ProfilerUtility.EndSample();

			Transform defParent = this.transform;

			// ボール作る
			ProfilerUtility.BeginSample("InitBall");
			InitBall(defParent);
			ProfilerUtility.EndSample();

			// プレイヤー全員作る
			ProfilerUtility.BeginSample("AddTeamPlayer");
			{
				MatchDef.TeamSide teamSide = MatchDef.TeamSide.Player;
				playerLoadInfo[teamSide].Clear();
				{
					List<JuegoPlayerLoadInfo> teamPlayers = AddTeamPlayer(teamSide);
					playerLoadInfo[teamSide].AddRange(teamPlayers);
				}
			}
			{
				MatchDef.TeamSide teamSide = MatchDef.TeamSide.Opponent;
				playerLoadInfo[teamSide].Clear();
				{
					List<JuegoPlayerLoadInfo> teamPlayers = AddTeamPlayer(teamSide);
					playerLoadInfo[teamSide].AddRange(teamPlayers);
				}
			}
			ProfilerUtility.EndSample();
			ProfilerUtility.BeginSample("PlayerCollision");
			{
				// AddPlayerModelの前に生成しないと、プレイヤーの親が間に挟まってしまう
				GameObject playerCollisionPrf = BundleResource.Load<GameObject>("Init/MatchBundles/Players/Prefabs/JuegoPlayerCollision.prefab");
				playerCollision = GameObjectHelper.Instantiate(playerCollisionPrf);
				playerCollision.transform.SetParent(defParent);
				playerCollision.transform.position = new Vector3(0, -10, 0);
			}
			ProfilerUtility.EndSample();
			ProfilerUtility.BeginSample("PlayerCollisionInfo");
			PlayerCollision playerCollisionInfo = new PlayerCollision();
			playerCollisionInfo.Init(playerCollision);
			ProfilerUtility.EndSample();
			// Juegoでのシーンループ時のプレイヤーの親を作る
			GameObject parent = new GameObject("JuegoPlayers");
			parent.transform.SetParent(gameObject.transform);
			juegoPlayersParent = parent.transform;

			yield return StartCoroutine(LoadPlayer(parent.transform, MatchDef.TeamSide.Player, playerCollisionInfo));
			yield return StartCoroutine(LoadPlayer(parent.transform, MatchDef.TeamSide.Opponent, playerCollisionInfo));

			// Camera animation starts frozen; PlayJuegoAnimation and the camera event manager take
			// over from the first cut.
			JuegoCameraManager.instance.SetAnimationSpeed(0);
			isInit = true;

			yield return null;
		}

		/// <summary>
		/// Speed 0 stops the Animator from advancing on its own, so the pose depends only on
		/// normalizedTime, played on LAYER. With isInitPlay, Update(0) evaluates that pose straight
		/// away instead of waiting for the next animator tick.
		/// </summary>
		private void UpdateAnimation(Animator animator, string stateName, float normalizedTime, bool isInitPlay)
		{
			animator.speed = 0;
			animator.applyRootMotion = false;
			animator.updateMode = AnimatorUpdateMode.Normal;
			animator.Play(stateName, LAYER, normalizedTime);
			if (isInitPlay) animator.Update(0); // 空フレームを防ぐ
		}

		/// <summary>
		/// Skipped while the animator is disabled, which is the state ChangePhysicalBall leaves it
		/// in after the ball goes physical.
		/// </summary>
		private void UpdateBallAnimation(float normalizedTime, bool isImmediate)
		{
			if (ballAnimator.enabled)
			{
				UpdateAnimation(ballAnimator, ballAnimationName, normalizedTime, isImmediate);
			}
		}

		/// <summary>
		/// Null slots, cleared by UpdateInventoryDictionary, and inactive models, with no
		/// controller for this cut, are skipped. LOD is refreshed only for models that were posed.
		/// </summary>
		private void UpdatePlayerAnimation(MatchDef.TeamSide teamSide, float normalizedTime, bool isImmediate)
		{
			List<JuegoPlayerLoadInfo> playerLoadInfoList = playerLoadInfo[teamSide];
			for (int i = 0; i < playerLoadInfoList.Count; ++i)
			{
				JuegoPlayerLoadInfo info = playerLoadInfoList[i];
				if (info == null) continue;
				if (info.animator.gameObject.activeSelf)
				{
					UpdateAnimation(info.animator, info.stateName, normalizedTime, isImmediate);
					UpdateLod(info);
				}
			}
		}

		// LODの最大と最小しか無いので相当雑になっています
		private readonly float screenRelativeHeight = 0.2f; // ベストの高さを画面高さで割ったもの(たとえば0.5なら画面高さ以上重なっていた場合皆ベストで表示される)
		/// <summary>
		/// Assumed standing height; UpdateLod projects a segment of this length centred on the
		/// hips.
		/// </summary>
		private readonly float playerHeight = 1.8f;
		/// <summary>
		/// Projects hips ± 0.9 m along the camera's up axis to screen space. It compares the pixel
		/// span with activeHeight × 0.2; with activeHeight 720 the threshold is 144, so a player
		/// spanning more than that gets LOD 0 and otherwise LOD 1. When either end is not in front
		/// of the near plane, the LOD is left as it was.
		/// </summary>
		private void UpdateLod(JuegoPlayerLoadInfo info)
		{
			if (info.lodGroup == null)
			{
				return;
			}
			UnityEngine.Vector3 pos = info.animator.GetBoneTransform(HumanBodyBones.Hips).position;
			UnityEngine.Camera camera = JuegoCameraManager.instance.GetCamera();
			UnityEngine.Vector3 sPos = NGUIUtil.WorldToScreenPoint(camera, pos - playerHeight * 0.5f * camera.transform.up);
			UnityEngine.Vector3 ePos = NGUIUtil.WorldToScreenPoint(camera, pos + playerHeight * 0.5f * camera.transform.up);

			if (sPos.z > camera.nearClipPlane && ePos.z > camera.nearClipPlane)
			{
				float height = Mathf.Abs(sPos.y - ePos.y);
				if (height > UIManager.instance.uiRoot.activeHeight * screenRelativeHeight)
				{
					info.lodGroup.ForceLOD(0);
				}
				else
				{
					info.lodGroup.ForceLOD(1);
				}
			}
		}

		/// <summary>
		/// Returns true once the whole list has been played and false while a cut is still running;
		/// it also returns false when there is no scenePlayData. The delta is deltaTime ×
		/// currentPlaySpeed × speedPlayback; at 1/60 s, 0.9 and 1.0 that is 0.015 s. Pause forces
		/// it to 0.
		/// </summary>
		public bool UpdateScene()
		{
			// 再生するものシーンがない
			if (scenePlayData == null) return false;

			// シーンが終了した
			if (currentSceneIndex >= scenePlayData.cutSceneList.Count)
			{
				return true;
			}

			float delta = Time.deltaTime * currentPlaySpeed * speedPlayback;;
			if (isPause)
			{
				delta = 0.0f;
			}
			if (delta > 0.0f)
			{
				// The stadium follows speedPlayback only; currentPlaySpeed is not applied to it.
				StadiumManager.instance.SetAnimationSpeed(1f * speedPlayback);
			}
			else
			{
				StadiumManager.instance.SetAnimationSpeed(0.0f);
			}
			playTime += delta;
			totalPlayTime += delta;
			// Clamped so overshoot past the clip end holds the last pose rather than wrapping.
			float normalizedTime = playTime / currentAnimationLength;
			normalizedTime = Mathf.Clamp01(normalizedTime);

			// ボールのアニメーション更新
			if (ballAnimator.runtimeAnimatorController)
			{
				UpdateBallAnimation(normalizedTime, false);
			}
			// プレイヤーのアニメーション更新
			ProfilerUtility.BeginSample("UpdatePlayerAnimation");
			UpdatePlayerAnimation(MatchDef.TeamSide.Player, normalizedTime, false);
			UpdatePlayerAnimation(MatchDef.TeamSide.Opponent, normalizedTime, false);
			ProfilerUtility.EndSample();

			// カメライベントアニメーション更新
			CameraEventManager.instance.UpdateEvent();
			// FRAMEイベントアニメーション更新
			FrameEventManager.instance.UpdateEvent();

			UpdateShadowDistance();

			if (MatchManager.instance)
			{
				MatchManager.instance.DispPlayTime(totalPlayTime, scenePlayData.cutSceneList[currentSceneIndex].sceneName, playTime);
			}

			// 歩きに切り替わるタイミングでトランジション動画を開始させる
			if (MatchWork.instance.playeMode != MatchWork.PlayMode.Edit && currentSceneIndex >= scenePlayData.cutSceneList.Count - 1)
			{
				if (playTime >= (currentAnimationLength - transisionOkTime) || isSkipCutScene)
				{
					isTransisionOK = true;
				}
			}

			
			if (playTime < currentAnimationLength  && !isSkipCutScene) return false; // アニメーション再生中

			// In edit mode without continuous play this returns before isSkipCutScene is cleared,
			// so a pending skip stays set and the cut holds.
			if (MatchWork.instance.playeMode == MatchWork.PlayMode.Edit && playMode != PlayMode.ContinuousPlay && playMode != PlayMode.AllPlay) return false; // 横からのシーンだから連続再生されない

			// 冒頭シーンでスキップされていた場合、再生時間を強制的に合わせる
			if (isSkipCutScene) playTime = currentAnimationLength;

			isSkipCutScene = false;


			// シーンの終了処理
			if (++currentSceneIndex >= scenePlayData.cutSceneList.Count)
			{
				isSceneFinish = true;
				return true; // end play
			}
			// Carries the overshoot into the next cut: with a 4.0 s clip and playTime 4.02, the
			// next cut starts at 0.02 s.
			playTime = playTime - currentAnimationLength;
			ProfilerUtility.BeginSample("PlayJuegoAnimation()");
			PlayJuegoAnimation();
			ProfilerUtility.EndSample();
			return false;
		}

		/// <summary>
		/// Hands the animated ball to physics once per cut; it returns early if the rigidbody is
		/// already non-kinematic. It samples the animator at the current time and again 1/60 s
		/// later at currentPlaySpeed, then sets the rigidbody to the later pose. Velocity is the
		/// displacement × 60, so a 0.1 m step gives 6 m/s. PlayJuegoAnimation restores the
		/// kinematic, animated state at the next cut.
		/// </summary>
		public void ChangePhysicalBall()
		{
			if (!ballRigidbody.isKinematic) return;

			float speed = ballAnimator.speed;
			ballAnimator.speed = currentPlaySpeed;
			ballAnimator.Update(0);
			Vector3 befPos = this.GetBall().position;
			Quaternion befRot = this.GetBall().rotation;
			const float animUpdateTime = 1 / 60.0f;
			ballAnimator.Update(animUpdateTime);
			Vector3 nowPos = this.GetBall().position;
			Quaternion nowRot = this.GetBall().rotation;
			ballAnimator.speed = speed;

			// 絶対にボールに上書きされないように子に動かす
			ballRigidbody.gameObject.transform.position = nowPos;
			ballRigidbody.gameObject.transform.rotation = nowRot;

			ballRigidbody.MovePosition(nowPos);
			Vector3 speedChange = (nowPos - befPos) * (1 / animUpdateTime);
			ballRigidbody.velocity = speedChange;
			Vector3 nowDegree = nowRot.eulerAngles;
			Vector3 befDegree = befRot.eulerAngles;
			Vector3 degreeChange = nowDegree - befDegree;
			ballRigidbody.angularVelocity = degreeChange;

			ballRigidbody.isKinematic = false;
			ballAnimator.enabled = false;
		}

		/// <summary>
		/// Creates two models parked at y = -5 whose animators only receive controllers during
		/// ResourceCache.
		/// </summary>
		private void CreateDummyModel4Cache()
		{
			Vector3 pos = new Vector3(0, -5, 0);
			// ボールキャッシュ用モデル
			GameObject prf = BundleResource.Load<GameObject>("Init/MatchBundles/Balls/Prefabs/BallAnimationCacher.prefab");
			GameObject ball = GameObjectHelper.Instantiate(prf);
			ball.name = "DummyJuegoBall";
			ball.transform.SetParent(this.transform);
			ball.transform.position = pos;
			dummyBallAnimator = ball.GetComponent<Animator>();

			// プレイヤーキャッシュ用モデル
			GameObject cPrf = BundleResource.Load<GameObject>("Init/MatchBundles/Players/Prefabs/PlayerAnimationCacher.prefab");
			GameObject p = GameObjectHelper.Instantiate(cPrf);
			p.name = "DummyJuegoPlayer";
			p.transform.SetParent(this.transform);
			p.transform.position = pos;
			dummyPlayerAnimator = p.GetComponent<Animator>();
		}

		/// <summary>
		/// Ball controller plus player controllers keyed "O_0" to "O_10" and "D_0" to "D_10"; keys
		/// whose file fails to load are absent, not null.
		/// </summary>
		public class SceneResourceCache
		{
			public RuntimeAnimatorController ballController; // ボールコントローラー
			public Dictionary<string, RuntimeAnimatorController> playerSigleController = new Dictionary<string, RuntimeAnimatorController>(); // プレイヤーコントローラー一式
		}

		/// <summary>
		/// Tries eleven files per prefix; prefix "O" and index 3 give key "O_3" and path base +
		/// "O_3.controller".
		/// </summary>
		private static void CachePlayerSingleController(string controllerBasePath, string od, SceneResourceCache cc)
		{
			for (int i = 0; i < 11; ++i)
			{
				string key = od + "_" + i;
				string adtPrf = controllerBasePath + key + ".controller";
				RuntimeAnimatorController prf = null;
				if (BundleResource.TryLoad<RuntimeAnimatorController>(adtPrf, out prf))
				{
					cc.playerSigleController[key] = prf;
				}
			}
		}

		public const string juegoDataPath = "Init/MatchBundles/JuegoAnimations/";
		/// <summary>
		/// Synchronous counterpart of SceneCache. ballController stays null when the scene has no
		/// ball controller, and PlayJuegoAnimation then hides the ball.
		/// </summary>
		public static SceneResourceCache LoadSceneResource(string sceneName)
		{
			SceneResourceCache cc = new SceneResourceCache();

			// ボールロード
			string adtPrfFontPath = juegoDataPath + sceneName + "/Controllers/BallController.controller";
			RuntimeAnimatorController prf = null;
			if (BundleResource.TryLoad<RuntimeAnimatorController>(adtPrfFontPath, out prf))
			{
				cc.ballController = prf;
			}

			// 選手O読み込み
			string playerCtrlPath = juegoDataPath + sceneName + "/Controllers/PlayerSingleController_";
			CachePlayerSingleController(playerCtrlPath, "O", cc);
			CachePlayerSingleController(playerCtrlPath, "D", cc);

			return cc;
		}

		/// <summary>
		/// Bundle names recorded by the previous ResourceCache, without duplicates, unloaded at the
		/// start of the next one.
		/// </summary>
		private List<string> lastAssetBundleNameList = new List<string>();

		/// <summary>
		/// Unloads the bundles of the previous play list, then records bundle names while loading
		/// every cut's controllers and event prefabs. Each controller is assigned once to a dummy
		/// animator as it loads, and both dummies are cleared afterwards. A scene name repeated in
		/// the list simply overwrites its entry. CacheKadaiEffect runs after the listing has
		/// finished, so its loads are not recorded.
		/// </summary>
		private void ResourceCache()
		{
			ProfilerUtility.BeginSample("JuegoSceneManager::ResourceCache()");
			// 以降のロードでAssetBundleは自動展開されたとみなし読み込んだ瞬間にアンロードがかかる
			// 自動アンロックをかける前に全てのリソースのアセットバンドル名を取得して不要なリソースをロックしないように
			// スタートとフィニッシュでAssetBundleの上限数と合わせること

			for (int i = 0; i < lastAssetBundleNameList.Count; ++i)
			{
				BundleResource.UnloadAutoLoadedAssetBundle(lastAssetBundleNameList[i]);
			}
			BundleResource.StartListUpAssetBundleNames();

			sceneResourceCacheDict.Clear();
			FrameEventManager.instance.ClearCache();
			CameraEventManager.instance.ClearCache();
			for (int i = 0; i < scenePlayData.cutSceneList.Count; ++i)
			{
				string sn = scenePlayData.cutSceneList[i].sceneName;
				SceneResourceCache cc = LoadSceneResource(sn);
				dummyBallAnimator.runtimeAnimatorController = cc.ballController;
				foreach (var pair in cc.playerSigleController)
				{
					dummyPlayerAnimator.runtimeAnimatorController = pair.Value;
				}

				sceneResourceCacheDict[sn] = cc;

				FrameEventManager.instance.LoadEventPrefab(sn);
				CameraEventManager.instance.LoadEventPrefab(sn);
			}
			dummyBallAnimator.runtimeAnimatorController = null;
			dummyPlayerAnimator.runtimeAnimatorController = null;
			List<string> bundleNamesList = BundleResource.FinishListUpAssetBundleNames();
			lastAssetBundleNameList.Clear();
			for (int i = 0; i < bundleNamesList.Count; ++i)
			{
				if (!lastAssetBundleNameList.Contains(bundleNamesList[i]))
				{
					lastAssetBundleNameList.Add(bundleNamesList[i]);
				}
			}

			ProfilerUtility.EndSample();
			CacheKadaiEffect();
		}

		#region 旧コード技能移植までは続けて使う
		/// <summary>
		/// Holds speedPlayback while animation is paused so SetPause can restore it.
		/// </summary>
		public float currentSpeedPlayback = 1.0f;
		/// <summary>
		/// Set by SkipCutScene and cleared by UpdateScene once the cut is actually left.
		/// </summary>
		private bool isSkipCutScene = false;
		#endregion

		/// <summary>
		/// Returns null unless the debug menu exists, has overwrite on and has a selected list.
		/// Cuts are built as non-unique, and the camera is reversed when isNormalCamera is false.
		/// </summary>
		public ScenePlayData StartDebugPlayListScene()
		{
			if (DebugPlayListMenu.instance == null) return null;
			if (!DebugPlayListMenu.instance.isOverWrite || DebugPlayListMenu.instance.selectedPlayList == null)
			{
				return null;
			}
			List<ScenePlayData.CutScene> cutSceneList = new List<ScenePlayData.CutScene>();
			List<string> sceneList = DebugPlayListMenu.instance.selectedPlayList;
			for (int i = 0; i < sceneList.Count; ++i)
			{
				var cut = new ScenePlayData.CutScene();
				cut.isUnique = false;
				cut.sceneName = sceneList[i];
				cutSceneList.Add(cut);
			}
			ScenePlayData sData = new ScenePlayData(DebugPlayListMenu.instance.phase, !DebugPlayListMenu.instance.isNormalCamera, cutSceneList);
			return sData;
		}

		/// <summary>
		/// A name is usable only if it parses as an integer matching an id in the initial or
		/// regular scene config. Both lists are scanned as one index range: with 3 initial and 5
		/// regular scenes, i 0–2 reads initial and i 3–7 reads scenes[i − 3]. Non-numeric names and
		/// a missing flow give false.
		/// </summary>
		private bool CanUseScene(string sceneName)
		{
			ServerMasterDatabase serverMaster = ServerMasterData.GetDatabase();
			ConfigScenarioFlow flow = serverMaster.ConfigScenarioFlow;
			if (flow == null)
			{
				return false;
			}

			var initialScenes = flow.configInitialScene;
			var scenes = flow.configScene;

			int sceneId = 0;
			if (int.TryParse(sceneName, out sceneId))
			{
				for (int i = 0; i < initialScenes.Count + scenes.Count; ++i)
				{
					ConfigBasicScene scene = null;
					if (i < initialScenes.Count)
					{
						scene = initialScenes[i];
					}
					else
					{
						scene = scenes[i - initialScenes.Count];
					}
					if (scene.id == sceneId)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// True only for the user's sequence with an occurrence, achievement or progression entry;
		/// Firing alone does not count.
		/// </summary>
		private bool IsNeedShootScene(FocusSequence focusSeq)
		{
			// シュートのシーンが絡む加工かどうかの判定
			if (focusSeq.side == GoalSide.USER)
			{
				for (int i = 0; i < focusSeq.focusScenes.Count; ++i)
				{
					var fs = focusSeq.focusScenes[i];
					for (int j = 0; j < fs.focusSceneKadais.Count; ++j)
					{
						var kf = fs.focusSceneKadais[j];
						if ((kf.kadaiEffect == KadaiEffect.OccurrenceEffect)
						 || (kf.kadaiEffect == KadaiEffect.AchievementEffect)
						 || (kf.kadaiEffect == KadaiEffect.ProgressionEffect))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Makes UpdateScene return false from then on; isSceneFinish is left unchanged.
		/// </summary>
		public void EndScene()
		{
			scenePlayData = null;
		}

		/// <summary>
		/// Hands the inventory ids of the chosen deck, and of the opponent deck if there is one, to
		/// PlayerModelManager for pruning.
		/// </summary>
		private void DelUnnecessaryPlayer()
		{
			// プレイヤー画面、加工編集画面、リプレイ画面、試合前エピソードはこのデッキ
			Deck playerDeck = MatchProxy.instance.GetChosenDeck();
			var own = new int[playerDeck.playersInvIdToPositions.Keys.Count];
			playerDeck.playersInvIdToPositions.Keys.CopyTo(own, 0);
			PlayerModelManager.instance.DelUnnecessaryPlayer(MatchDef.TeamSide.Player, own);

			Deck opponentDeck = MatchProxy.instance.GetOpponentDeck();
			if (opponentDeck != null)
			{
				var opp = new int[opponentDeck.playersInvIdToPositions.Keys.Count];
				opponentDeck.playersInvIdToPositions.Keys.CopyTo(opp, 0);
				PlayerModelManager.instance.DelUnnecessaryPlayer(MatchDef.TeamSide.Opponent, opp);
			}
		}

		/// <summary>
		/// Starts at the area matching the turn's start area, or a random one if it is not listed.
		/// It scans areas cyclically, and each area's formation lists cyclically from a random
		/// start. A list is usable when every scene passes CanUseScene and, if a shoot scene is
		/// needed, every name starts with "4". With 8 areas and a start of 6, areas are tried in
		/// index order 6, 7, 0, 1 … 5. It also replaces this.scenePlayData with the phase and
		/// camera that StartScene copies.
		/// </summary>
		private List<ScenePlayData.CutScene> CreateDummyCutSceneList()
		{
			var playData = Torravan.SceneManager.instance.GetNowSceneGameObject();
			var sceneJuego = playData.GetComponent<SceneNorroLin>();
			bool needShootScene = false;
			FocusSequence seq = TurnSummary.instance.GetCurrentScenarioFocusSequence();
			if (seq != null)
			{
				needShootScene = IsNeedShootScene(seq);
			}

			int startID = TurnSummary.instance.currentScenarioTurnData[TurnSummary.instance.currentTurn].GetStartAreaNo();
			int[] areaList = new int[] { 2, 3, 8, 16, 17, 23, 28, 29 };
			int iteratorIndex = UnityEngine.Random.Range(0, areaList.Length);
			for (int i = 0; i < areaList.Length; ++i)
			{
				if (areaList[i] == startID)
				{
					iteratorIndex = i;
					break;
				}
			}
			Dictionary<int, List<string>> areaSceneList = null;
			int selectIndex = -1;
			for (int i = 0; i < areaList.Length; ++i)
			{
				int areaId = (iteratorIndex + i) % areaList.Length;
				areaSceneList = sceneJuego.debugPlayListMenu.GetAreaSceneList(areaList[areaId]);

				// ランダムで始められるindexを用意し、配置使用チェック
				int startIndex = UnityEngine.Random.Range(0, areaSceneList.Count);
				for(int j = 0; j < areaSceneList.Count; ++j)
				{
					var orderedList = areaSceneList[(startIndex + j) % areaSceneList.Count];
					bool usable = true;
					for (int k = 0; k < orderedList.Count; ++k)
					{
						string seqSceneId = orderedList[k];
						if (needShootScene)
						{
							string str = seqSceneId.Substring(0, 1);
							if (str != "4") // ブロック演出番号
							{
								usable = false;
								break;
							}
						}
						if (!CanUseScene(seqSceneId))
						{
							usable = false;
							break;
						}
					}
					if (usable)
					{
						selectIndex = (startIndex + j) % areaSceneList.Count;
						break;
					}
				}
				if (selectIndex >= 0) break;
			}

			//ランダムで使用できない
			if (selectIndex < 0)
			{
				// 一番左から始める
				areaSceneList = sceneJuego.debugPlayListMenu.GetAreaSceneList(areaList[0]);
				// Fallback when nothing qualified: list 0 of the first area, taken without any
				// checks.
				selectIndex = 0;
			}

			// 選択されたフォーメーションリストを取得
			var selectOrderedList = areaSceneList[selectIndex];
			bool isShot = false;
			// Only the first two characters of the last scene are compared; a match appends one of
			// two shot scenes, each with equal chance, since Random.Range(0, 2) yields 0 or 1.
			string lastSceneID = selectOrderedList[selectOrderedList.Count - 1].Substring(0, 2);
			if (lastSceneID == "41") // ブロック演出番号
			{
				isShot = true;
			}

			// シーンリストに整形
			List<ScenePlayData.CutScene> cutSceneList = new List<ScenePlayData.CutScene>();
			for (int i = 0; i < selectOrderedList.Count; ++i)
			{
				var cut = new ScenePlayData.CutScene();
				cut.sceneName = selectOrderedList[i];
				cutSceneList.Add(cut);
			}
			if (isShot)
			{
				var add = new ScenePlayData.CutScene();
				// 遊びを作る為にシュートをつける
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					add.sceneName = "94004";
				}
				else
				{
					add.sceneName = "94007";
				}
				cutSceneList.Add(add);
			}

			// 攻守のフェーズを格納しておく
			scenePlayData = new ScenePlayData();
			// Last turn by the player means Offense, otherwise Defense. The camera is reversed
			// only in the second half; otherwise it keeps the new ScenePlayData's default.
			MatchDef.TeamSide side = TurnSummary.instance.GetLastTurnSide();
			if (side == MatchDef.TeamSide.Player)
			{
				scenePlayData.phase = MatchDef.MatchPhase.Offense;
			}
			else
			{
				scenePlayData.phase = MatchDef.MatchPhase.Defense;
			}

			if (TurnSummary.instance.currentScenarioTime.MatchPeriod == MatchDef.MatchPeriod.SecondHalf)
			{
				scenePlayData.isReverseCamera = true;
			}

			return cutSceneList;
		}

		public void HideUI()
		{
			if (MatchUIManager.instance == null) return;
			MatchUIManager.instance.HideHalfTime();
			MatchUIManager.instance.HideAllPlayerInformation();
			MatchUIManager.instance.HideMatchUpDefenderName();
		}

		private void ShowUI()
		{
			if (MatchUIManager.instance == null) return;
		}

		/// <summary>
		/// The order matters: hide UI, reset navigation, prune models, unload assets, apply any
		/// debug override, fill an empty list, reset counters and flags, and set the stadium
		/// direction. ResourceCache must fill sceneResourceCacheDict before PlayJuegoAnimation
		/// reads it.
		/// </summary>
		public void StartScene(ScenePlayData scenePlayData)
		{
			// UI消す
			HideUI();
			ShowUI();

			if (MatchSceneManager.instance != null)
			{
				MatchSceneManager.instance.SetNaviCallback();
				MatchSceneManager.instance.ResetGoalAnim();
			}

			DelUnnecessaryPlayer();

			// リソース解放
			Resources.UnloadUnusedAssets();

			// デバッグ上書き
			var debug = StartDebugPlayListScene();
			if (debug != null)
			{
				scenePlayData = debug;
			}

			// An empty play list is replaced by a generated one. CreateDummyCutSceneList also
			// replaces this.scenePlayData, so its generated phase and camera settings are copied
			// into the argument before the next assignment.
			if (scenePlayData.cutSceneList.Count == 0)
			{
				scenePlayData.cutSceneList = CreateDummyCutSceneList();
				scenePlayData.phase = this.scenePlayData.phase;
				scenePlayData.isReverseCamera = this.scenePlayData.isReverseCamera;
			}

			// When the list was empty, the caller's own object now holds the generated cuts.
			this.scenePlayData = scenePlayData;

			currentSceneIndex = 0;
			playTime = 0.0f;
			totalPlayTime = 0.0f;

			isSkipCutScene = false;
			// With the skip setting on, the transition is available from the first frame.
			isTransisionOK = GameConfig.norroLinConfig.isSkipJuegoScene;
			isSceneFinish = false;

			StadiumManager.instance.Reverse(scenePlayData.isReverseCamera);
			ResourceCache();
			PlayJuegoAnimation();
		}

		/// <summary>
		/// ユニバーサルボールの通常遷移スタンバイオーケーサイン
		/// サブアニメが終了する
		/// </summary>
		private bool isTransisionOK = false;
		/// <summary>
		/// Window before the last cut's end in which UpdateScene raises isTransisionOK.
		/// </summary>
		private readonly float transisionOkTime = 1.0f;
		public bool IsTransisionOK()
		{
			return isTransisionOK;
		}

		public void ForceTransition()
		{
			isTransisionOK = true;
		}

		/// <summary>
		/// True before any scene and after the last cut, false while cuts are playing.
		/// </summary>
		private bool isSceneFinish = true;
		private bool isHighReso;
		public bool IsSceneFinish()
		{
			return isSceneFinish;
		}

		/// <summary>
		/// Slot i is keyed "O_i" or "D_i" by phase, so both teams read the same controller set with
		/// opposite prefixes. A slot with no matching controller is hidden, so the number of
		/// visible players equals the controllers the scene provides.
		/// </summary>
		private void ExchangePlayerController(MatchDef.TeamSide teamSide, MatchDef.MatchPhase phase, Dictionary<string, RuntimeAnimatorController> playerSingleController)
		{
			List<JuegoPlayerLoadInfo> playerLoadInfoList = playerLoadInfo[teamSide];
			for (int i = 0; i < playerLoadInfoList.Count; ++i)
			{
				JuegoPlayerLoadInfo info = playerLoadInfoList[i];
				if (info == null) continue;

				if (phase == MatchDef.MatchPhase.Offense)
				{
					info.stateName = "O_" + i;
				}
				else
				{
					info.stateName = "D_" + i;
				}
				if (!playerSingleController.ContainsKey(info.stateName))
				{
					info.animator.gameObject.SetActive(false);
					continue;
				}

				info.animator.runtimeAnimatorController = playerSingleController[info.stateName];
				info.animator.updateMode = AnimatorUpdateMode.Normal;
				info.animator.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// ReplacementJuegoPlayerId passes juegoPlayerIdToInventoryId[teamSide] itself as the
		/// source, so the snapshot keeps the values readable after -1 is written into each slot.
		/// Slots absent from the snapshot become -1 with a null info. invGK forces goalie, and
		/// models are renamed like "Player O_03".
		/// </summary>
		private void UpdateInventoryDictionary(MatchDef.TeamSide teamSide, MatchDef.MatchPhase phase, Dictionary<int, int> juegoIdToInvId)
		{
			// 事前に参照する辞書を作ることでデッキリストでInvIdがずれてもIdが違うものが参照される事態を防ぐ
			Dictionary<int, int> tmpJuegoToInvId = new Dictionary<int, int>();
			foreach (var pair in juegoIdToInvId)
			{
				tmpJuegoToInvId[pair.Key] = pair.Value;
			}
			for (int i = 0; i < juegoPlayerIdToInventoryId[teamSide].Count; i++)
			{
				juegoPlayerIdToInventoryId[teamSide][i] = -1;
				if (tmpJuegoToInvId.ContainsKey(i))
				{
					juegoPlayerIdToInventoryId[teamSide][i] = tmpJuegoToInvId[i];
				}
				else
				{
					playerLoadInfo[teamSide][i] = null;
					continue;
				}

				int invId = tmpJuegoToInvId[i];

				// 選手の配置IDを取得する
				int posId = -1;
				if (invId >= 0)
				{
					posId = MatchWork.instance.GetPositionId(teamSide, invId);
				}
				// キーパーIDならGKを取得
				if (invId == invGK)
				{
					posId = 0;
				}

				JuegoPlayerLoadInfo info = PlayerModelManager.instance.GetPlayerModel(teamSide, invId, posId == 0, isHighReso, deckCaptainTeamIDs[(int)teamSide]);
				playerLoadInfo[teamSide][i] = info;

				if (phase == MatchDef.MatchPhase.Offense)
				{
					info.playerObject.name = "Player O_" + i.ToString("d02");
					info.stateName = "O_" + i;
				}
				else
				{
					info.playerObject.name = "Player D_" + i.ToString("d02");
					info.stateName = "D_" + i;
				}
			}
		}

		/// <summary>
		/// 選手IDの置き換え
		/// </summary>
		/// <param name="phase">攻守</param>
		private void ReplacementJuegoPlayerId(string sceneName, MatchDef.MatchPhase phase)
		{
			PlayerModelManager.instance.ResetAllModel();

			if (createModelInfo == null)
			{
				JuegoIdMapping juegoMapping = new JuegoIdMapping();
				Dictionary<MatchDef.TeamSide, Dictionary<int, int>> ret = juegoMapping.CreateTable(sceneName, phase);

				if (ret != null)
				{
					juegoPlayerIdToInventoryId = ret;
				}
			}

			if (juegoPlayerIdToInventoryId[MatchDef.TeamSide.Player] != null)
			{
				MatchDef.TeamSide teamSide = MatchDef.TeamSide.Player;
				if (phase == MatchDef.MatchPhase.Offense)
				{
					UpdateInventoryDictionary(teamSide, MatchDef.MatchPhase.Offense, juegoPlayerIdToInventoryId[teamSide]);
				}
				else
				{
					UpdateInventoryDictionary(teamSide, MatchDef.MatchPhase.Defense, juegoPlayerIdToInventoryId[teamSide]);
				}
			}
			if (juegoPlayerIdToInventoryId[MatchDef.TeamSide.Opponent] != null)
			{
				MatchDef.TeamSide teamSide = MatchDef.TeamSide.Opponent;
				if (phase == MatchDef.MatchPhase.Offense)
				{
					UpdateInventoryDictionary(teamSide, MatchDef.MatchPhase.Defense, juegoPlayerIdToInventoryId[teamSide]);
				}
				else
				{
					UpdateInventoryDictionary(teamSide, MatchDef.MatchPhase.Offense, juegoPlayerIdToInventoryId[teamSide]);
				}
			}
		}

		/// <summary>
		/// JuegoAnimation再生
		/// </summary>
		private void PlayJuegoAnimation()
		{
			ChallengeEffectManager.instance.DestroyAllEffect();

			MatchDef.MatchPhase phase = scenePlayData.phase;

			ballRigidbody.isKinematic = true;
			ballAnimator.enabled = true;

			// 最初だけいくつか設定を初期化しておく
			if (currentSceneIndex == 0)
			{
				JuegoCameraManager.instance.SetDefaultCamera();
			}

			ScenePlayData.CutScene cut = scenePlayData.cutSceneList[currentSceneIndex];
			string sceneName = cut.sceneName;
			DebugUtils.LogInfo("Play:" + sceneName);

			// ユニバーサルモデルが空のプレイヤーを解放しないと差し替えができない為リソース解放後に行う
			ReplacementJuegoPlayerId(sceneName, phase);

			currentAnimationLength = 0.0f;
			// ボールコントローラー再生的前処理
			RuntimeAnimatorController controller = sceneResourceCacheDict[sceneName].ballController;
			if (controller != null)
			{
				ballAnimator.runtimeAnimatorController = controller;
				currentAnimationLength = controller.animationClips[0].length;
				ballAnimator.gameObject.SetActive(true);
			}
			else
			{
				ballAnimator.runtimeAnimatorController = null;
				ballAnimator.gameObject.SetActive(false);
			}
			// AnimationLengthはボールアニメ優先でコントローラーごとに決める仕組みは変えるつもりはない
			if (currentAnimationLength == 0)
			{
				foreach (var pair in sceneResourceCacheDict[sceneName].playerSigleController)
				{
					currentAnimationLength = pair.Value.animationClips[0].length;
					break;
				}
			}

			// プレイヤーコントローラー再生前設定
			var playerSingleController = sceneResourceCacheDict[sceneName].playerSigleController;
			if (phase == MatchDef.MatchPhase.Offense)
			{
				ExchangePlayerController(MatchDef.TeamSide.Player, MatchDef.MatchPhase.Offense, playerSingleController);
				ExchangePlayerController(MatchDef.TeamSide.Opponent, MatchDef.MatchPhase.Defense, playerSingleController);
			}
			else
			{
				ExchangePlayerController(MatchDef.TeamSide.Player, MatchDef.MatchPhase.Defense, playerSingleController);
				ExchangePlayerController(MatchDef.TeamSide.Opponent, MatchDef.MatchPhase.Offense, playerSingleController);
			}

			// 最初の空フレームを防ぐ
			if (ballAnimator.runtimeAnimatorController)
			{
				UpdateBallAnimation(0.0f, true);
			}
			UpdatePlayerAnimation(MatchDef.TeamSide.Player, 0, true);
			UpdatePlayerAnimation(MatchDef.TeamSide.Opponent, 0, true);

			// JuegoAnimation再生開始
			FrameEventManager.instance.LoadEvent(sceneName);
			FrameEventManager.instance.StartEvent(phase);
			CameraEventManager.instance.LoadEvent(sceneName);
			CameraEventManager.instance.StartEvent(phase, scenePlayData.isReverseCamera, cut.isUnique, scenePlayData.isUniquAutoCheck);

			// The speed goes back to the default at every cut, discarding any SetPlaySpeed made
			// during the previous cut.
			SetPlaySpeed(defaultPlaySpeed);
			CameraEventManager.instance.SetSpeed(defaultPlaySpeed);
			FrameEventManager.instance.SetSpeed(defaultPlaySpeed);

			// One event update here applies the first frame before the next UpdateScene.
			CameraEventManager.instance.UpdateEvent();
			FrameEventManager.instance.UpdateEvent();
		}

		/// <summary>
		/// Static value, so it affects every instance. currentPlaySpeed keeps its value until the
		/// next cut applies the new default.
		/// </summary>
		public void SetDefaultPlaySpeed(float speed)
		{
			defaultPlaySpeed = speed;
			CameraEventManager.instance.SetSpeed(speed);
			FrameEventManager.instance.SetSpeed(speed);
		}

		/// <summary>
		/// Adds a component of the original's runtime type and copies its public fields by
		/// reflection; properties are not copied.
		/// </summary>
		private T CopyComponent<T>(T original, GameObject destination) where T : Component
		{
			System.Type type = original.GetType();
			Component copy = destination.AddComponent(type);
			FieldInfo[] fields = type.GetFields();
			foreach (FieldInfo field in fields)
			{
				field.SetValue(copy, field.GetValue(original));
			}
			return copy as T;
		}

		public GameObject GetPlayerObject(MatchDef.MatchPhase phase, int juegoPlayerId)
		{
			JuegoPlayerLoadInfo loadInfo = SearchTargetPlayer(phase, juegoPlayerId);
			if (loadInfo == null) return null;
			return loadInfo.playerObject;
		}

		/// <summary>
		/// Returns null with a warning when the slot is empty. The message names Hips whichever
		/// bone was requested.
		/// </summary>
		public Transform GetPlayerTransform(MatchDef.MatchPhase phase, int juegoPlayerId, HumanBodyBones bones)
		{
			JuegoPlayerLoadInfo loadInfo = SearchTargetPlayer(phase, juegoPlayerId);
			if (loadInfo == null)
			{
				DebugUtils.LogWarning("Phase:" + phase + "  Can't take HumanBodyBones.Hips. juegoPlayerId " + juegoPlayerId + " dosen't exist?");
				return null;
			}
			Transform trans = loadInfo.animator.GetBoneTransform(bones);
			return trans;
		}

		/// <summary>
		/// A phase equal to the scene's phase means the Player team, otherwise the Opponent team.
		/// The id indexes the slot list directly, so an index outside 0–10 throws, and a cleared
		/// slot returns null.
		/// </summary>
		public JuegoPlayerLoadInfo SearchTargetPlayer(MatchDef.MatchPhase phase, int juegoPlayerId)
		{
			MatchDef.TeamSide teamSide = MatchDef.TeamSide.Player;
			if (phase == currentScenePhase)
			{
				teamSide = MatchDef.TeamSide.Player;
			}
			else
			{
				teamSide = MatchDef.TeamSide.Opponent;
			}
			var playerList = playerLoadInfo[teamSide];
			JuegoPlayerLoadInfo droneInfo = playerList[juegoPlayerId];
			return droneInfo;
		}

		public JuegoPlayerLoadInfo SearchTargetPlayer(MatchDef.TeamSide teamSide, int juegoPlayerId)
		{
			var playerList = playerLoadInfo[teamSide];
			JuegoPlayerLoadInfo droneInfo = playerList[juegoPlayerId];
			return droneInfo;
		}

		/// <summary>
		/// The AITrajectory child found in InitBall, not the ball's root.
		/// </summary>
		public Transform GetBall()
		{
			return ballTrans;
		}

		public bool IsExistBall()
		{
			return ballAnimator.runtimeAnimatorController != null;
		}

		public void SetPlaySpeed(float speed)
		{
			currentPlaySpeed = speed;
		}

		// JuegoPlayerIdから逆引き
		public int GetInventoryIdFromJuegoPlayerId(MatchDef.TeamSide teamSide, int juegoPlayerId)
		{
			int invId = juegoPlayerIdToInventoryId[teamSide][juegoPlayerId];
			return invId;
		}

		// InventoryIdからJuegoPlayerIdへの逆引きを使いたい場面が増えるかも
		public int GetJuegoPlayerIdFromInventoryId(MatchDef.TeamSide teamSide, int invId)
		{
			foreach (var pair in juegoPlayerIdToInventoryId[teamSide])
			{
				if (pair.Value == invId)
				{
					return pair.Key;
				}
			}
			return -1;
		}

		/// <summary>
		/// Replaces the mapping by reference; ReplacementJuegoPlayerId may overwrite it at the next
		/// cut unless createModelInfo is set.
		/// </summary>
		public void SetInventoryIdFromJuegoPlayerId(Dictionary<MatchDef.TeamSide, Dictionary<int, int>> juegoPlayerIdToInventoryId)
		{
			this.juegoPlayerIdToInventoryId = juegoPlayerIdToInventoryId;
		}

		// ポーズ処理
		public void SetPause(bool flag, PauseType pauseType = PauseType.JuegoAnimation | PauseType.FrameEvent | PauseType.Effect)
		{
			isPause = flag;
			if (isPause)
			{
				if ((pauseType & PauseType.FrameEvent) == PauseType.FrameEvent)
				{
					FrameEventManager.instance.SetAnimatorSpeed(0.0f);
					eventSpeedPlayback = 0.0f;
				}
				if ((pauseType & PauseType.JuegoAnimation) == PauseType.JuegoAnimation)
				{
					currentSpeedPlayback = speedPlayback;
					speedPlayback = 0.0f;
				}
			}
			else
			{
				if ((pauseType & PauseType.FrameEvent) == PauseType.FrameEvent)
				{
					FrameEventManager.instance.SetAnimatorSpeed(1.0f);
					eventSpeedPlayback = currentSpeedPlayback;
				}
				if ((pauseType & PauseType.JuegoAnimation) == PauseType.JuegoAnimation)
				{
					speedPlayback = currentSpeedPlayback;
				}
			}
			if ((pauseType & PauseType.Effect) == PauseType.Effect)
			{
				ChallengeEffectManager.instance.SetPause(flag);
			}
		}
		private bool isPause;
		public bool IsPause()
		{
			return isPause;
		}

		/// <summary>
		/// 指定したのJuegoAnimationシーンをスキップします(最後のシーンで!を設定しているとスキップされません。必ず終了動画へ行きます)
		/// </summary>
		public void SkipCutScene()
		{
			isSkipCutScene = true;
		}

		/// <summary>
		/// 手前にいるプレイヤーを探す。(画面上にいないときはfloat.MinValueを返す)
		/// </summary>
		/// <returns></returns>
		private float GetFarPlayerPositionZ(MatchDef.TeamSide teamSide)
		{
			Camera camera = JuegoCameraManager.instance.GetCamera();
			float farPlayerPositionZ = float.MinValue;

			List<JuegoPlayerLoadInfo> playerList = playerLoadInfo[teamSide];
			for (int i = 0; i < playerList.Count; i++)
			{
				JuegoPlayerLoadInfo info = playerList[i];
				if (info == null || !info.playerObject.activeSelf) continue;
				Vector3 pos = info.animator.GetBoneTransform(HumanBodyBones.Hips).position;
				Vector3 screenPos = camera.WorldToScreenPoint(pos);
				if (screenPos.z > farPlayerPositionZ)
				{
					farPlayerPositionZ = screenPos.z;
				}
			}

			return farPlayerPositionZ;
		}

		/// <summary>
		/// Shadow distance is the largest depth among both teams and the ball, plus 5, clamped to
		/// 10–100. A farthest depth of 42 gives 47, and 3 gives 8, raised to 10. The ball
		/// position's z is zeroed before projecting, and with no ball its term is 0.
		/// </summary>
		private void UpdateShadowDistance()
		{
			float farPlayerPositionZ = GetFarPlayerPositionZ(MatchDef.TeamSide.Player);
			float farOpponentPosZ = GetFarPlayerPositionZ(MatchDef.TeamSide.Opponent);
			float farBallPosZ = 0.0f;
			if (IsExistBall())
			{
				Vector3 ballPos = GetBall().position;
				ballPos.z = 0;
				Camera cam = JuegoCameraManager.instance.GetCamera();
				Vector3 screenPos = cam.WorldToScreenPoint(ballPos);
				farBallPosZ = screenPos.z;
			}
			float[] zArray = { farPlayerPositionZ, farOpponentPosZ, farBallPosZ };

			float farZ = Mathf.Max(zArray);
			farZ += marginShadowDistance;
			farZ = Mathf.Clamp(farZ, minShadowDistance, maxShadowDistance);

			QualitySettings.shadowDistance = farZ;
		}

		private const float minShadowDistance = 10.0f;
		private const float maxShadowDistance = 100.0f;
		private const float marginShadowDistance = 5.0f;

		#region JuegoSceneManager内部のみ利用する情報
		private const int LAYER = 0; // Rootアニメのみ設定してるところ
		/// <summary>
		/// 選手情報
		/// </summary>
		public Dictionary<MatchDef.TeamSide, List<JuegoPlayerLoadInfo>> playerLoadInfo = new Dictionary<MatchDef.TeamSide, List<JuegoPlayerLoadInfo>>()
			{
				{MatchDef.TeamSide.Player, new List<JuegoPlayerLoadInfo>() },
				{MatchDef.TeamSide.Opponent, new List<JuegoPlayerLoadInfo>() }
			};

		// シーンリソースのキャッシュ
		private Dictionary<string, SceneResourceCache> sceneResourceCacheDict = new Dictionary<string, SceneResourceCache>();

		public float speedPlayback = 1.0f; // 再生速度
		public float eventSpeedPlayback = 1.0f; // イベント再生速度

		// ボールモデルデータ
		private Animator ballAnimator; // ボールアニメ再生用
		private Transform ballTrans; // ボール位置取得用
		/// <summary>
		/// State name played on the ball animator for every cut.
		/// </summary>
		private string ballAnimationName = "Ball";
		private Rigidbody ballRigidbody;

		private Animator dummyBallAnimator;   // ボールアニメ差し替え用モデル
		private Animator dummyPlayerAnimator; // 選手アニメ差し替え用モデル
		public GameObject playerCollision;
		/// <summary>
		/// 選手・Juego用
		/// </summary>
		public UnityEngine.Transform juegoPlayersParent; // 全てのジュエゴプレイヤー親

		private Dictionary<MatchDef.TeamSide, Dictionary<int, int>> juegoPlayerIdToInventoryId = new Dictionary<MatchDef.TeamSide, Dictionary<int, int>>(); // Juegoアニメ用に振りなおされたJuegoPlayerIdからInventoryIdへの変換辞書

		/// <summary>
		/// Indexed by (int)TeamSide. Only InitJuegoPlayerIdToInventoryId writes it, so it stays 0
		/// for both teams when Init receives a mapping.
		/// </summary>
		private List<int> deckCaptainTeamIDs = new List<int>() { 0, 0 };
		#endregion

		#region モデル情報
		/// <summary>
		/// When supplied, AddTeamPlayer takes each slot's invId and playerId from it.
		/// </summary>
		public class CreateModelInfo
		{
			public int invId;
			public int playerId;
		}
		/// <summary>
		/// Non-null also stops ReplacementJuegoPlayerId from regenerating the mapping per scene.
		/// </summary>
		private Dictionary<MatchDef.TeamSide, List<CreateModelInfo>> createModelInfo = null;
		#endregion

		public const int invGK = -10000; // キーパー位置を特殊に示す為の値
	}
}
