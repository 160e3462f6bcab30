/*
 * Loads player models ahead of use and keeps them hidden in a per-side cache, keyed by a string
 * built from each model's attributes, so they can be handed out later. Create builds the cache
 * roots and starts UpdateCache, a looping coroutine that idles until StartCreateModel moves it on.
 * In its Create step it repeatedly runs CreateModel, which builds at most one new model per
 * enabled side per pass, mounts newly listed asset bundles and only then marks the model ready.
 * GetModel returns a model only once it is ready. ClearCache stops building, unmounts the recorded
 * bundles and destroys that side's models.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// プレイヤーを事前にロードされているモデルから取り出すクラス
	/// 事前にCreateModelCacheでモデルを確保する
	/// GetModelで取り出してから各クラスでパーツの帽子などを取り外す処理を行う
	/// クラス外でKeyを作る場合はGetCacheKeyでキーを制作してからGetModelを呼ぶ
	/// カットインで使用している
	/// </summary>
	public class PlayerModeCacheManager : SingletonMono<PlayerModeCacheManager>
	{

		/// <summary>
		/// Wait idles in 0.1 s steps, and Start waits 0.5 s once before moving to Create. Create
		/// keeps running CreateModel passes until StopCreateModel sets the step back to Wait.
		/// </summary>
		private enum StepCoroutine
		{
			Wait,
			Start,
			Create
		}

		/// <summary>
		/// isReady turns true only after the bundles mounted for the model are ready. A failed load
		/// also ends up ready but with a null model, which GetModel returns as null.
		/// </summary>
		public class ModelData
		{
			public bool isReady;
			public GameObject model;
		}
		
		//モデルを保持するルート
		private GameObject modelCache;
		//プレイヤー用モデルを保持するルート
		private GameObject playerModelCache;
		//対戦者用モデルを保持するルート
		private GameObject opponentModelCache;

		/// <summary>
		/// 対象プレイヤーに対するモデルの辞書
		/// </summary>
		private Dictionary<MatchDef.TeamSide, Dictionary<string, ModelData>> modelDict;
		/// <summary>
		/// 対象チームのプレイヤーを順次ロードするtrue
		/// </summary>
		private Dictionary<MatchDef.TeamSide, bool> isStartCreateModel;
		/// <summary>
		/// ロードに使用したAssetBundleの一時保存
		/// Clearでユニロードする
		/// </summary>
		private List<string> assetBundleNameList;

		private StepCoroutine stepCoroutine;

		/// <summary>
		/// Both dictionaries get Player and Opponent entries at construction, so indexing them by
		/// either side never misses, even before Init.
		/// </summary>
		public PlayerModeCacheManager()
		{
			//辞書を初期化
			modelDict = new Dictionary<MatchDef.TeamSide, Dictionary<string, ModelData>> ()
			{
				{ MatchDef.TeamSide.Player, new Dictionary<string, ModelData>() },
				{ MatchDef.TeamSide.Opponent, new Dictionary<string, ModelData>() }
			};

			isStartCreateModel = new Dictionary<MatchDef.TeamSide, bool> ()
			{
				{ MatchDef.TeamSide.Player, false },
				{ MatchDef.TeamSide.Opponent, false }
			};

			assetBundleNameList = new List<string> ();
		}

		public static PlayerModeCacheManager Create(GameObject go)
		{
			PlayerModeCacheManager component = go.AddComponent<PlayerModeCacheManager>();
			component.Init();
			
			return component;
		}

		/// <summary>
		/// Models end up under ModeCache/PlayerModelCache or ModeCache/OpponentModelCache beneath
		/// this object. The cache coroutine starts here, in the Wait step.
		/// </summary>
		private void Init()
		{
			GameObject mc = new GameObject ("ModeCache");
			mc.transform.SetParent (this.gameObject.transform);
			modelCache = mc;

			GameObject pmc = new GameObject ("PlayerModelCache");
			pmc.transform.SetParent (this.modelCache.transform);
			playerModelCache = pmc;

			GameObject omc = new GameObject ("OpponentModelCache");
			omc.transform.SetParent (this.modelCache.transform);
			opponentModelCache = omc;

			StartCoroutine(UpdateCache());
		}

		/// <summary>
		/// ユニフォームやキャラなどのキーを作成
		/// </summary>
		/// <returns>The cache key.</returns>
		/// <param name="isOwn">If set to <c>true</c> is own.</param>
		/// <param name="configPlayerId">競技者のID</param>
		/// <param name="side">名前表示用</param>
		/// <param name="isGoalie">Is goalie.</param>
		/// <param name="mode">Mode.</param>
		/// <param name="uniformNumber">背番号</param>
		public string GetCacheKey(bool isOwn, int configPlayerId, MatchDef.Side side, bool isGoalie,
            PlayerProxy.UniformMode mode, int uniformNumber)
		{
			// Example: isOwn true, id 10, side Home, not goalie and uniform number 7 give
			// "True_10_Home_False_", followed by the mode name and "_7".
			StringBuilder sb = new StringBuilder ();
			sb.Append(isOwn.ToString());
			sb.AppendFormat("_{0}", configPlayerId.ToString());
			sb.AppendFormat("_{0}", side.ToString());
			sb.AppendFormat("_{0}", isGoalie.ToString());
			sb.AppendFormat("_{0}", mode.ToString());
			sb.AppendFormat("_{0}", uniformNumber.ToString());
			return sb.ToString();
		}
		
		/// <summary>
		/// 先に作っておいたモデルをキャッシュから取得して返す
		/// 今回使うので表示する
		/// </summary>
		/// <returns>The cache.</returns>
		public GameObject GetModel(MatchDef.TeamSide teamSide, string key)
		{
			// Returns null for an unknown key, for a model whose bundles are still being mounted,
			// or for an entry whose load failed. A returned model is activated, and later calls
			// with the same key hand out the same instance again.
			if (modelDict[teamSide].ContainsKey (key)) 
			{
			    ModelData md = modelDict[teamSide][key];
			    
				if (md.isReady) 
				{
				    if(md.model == null)
				    {
				        return null;
				    }
				    
				    md.model.SetActive(true);
					return md.model;
				}
			}

			return null;
		}

		/// <summary>
		/// モデルをキャッシュに作る
		/// </summary>
		/// <returns>The model cache.</returns>
		private IEnumerator CreateModel()
		{
			bool isFinish = false;
			// Each pass visits every TeamSide value but works only on sides enabled by
			// StartCreateModel. When CreateModelCache returns null, meaning the side has nothing
			// more to build, that side is skipped.
			foreach (MatchDef.TeamSide teamSide in System.Enum.GetValues(typeof(MatchDef.TeamSide)))
			{
				if (isStartCreateModel [teamSide]) {

					// The Start and Finish listing calls bracket the single CreateModelCache call.
					// The names returned are then compared with those already recorded.
					BundleResource.StartListUpAssetBundleNames();

					ModelData md = CreateModelCache(teamSide);

					List<string> orgList = BundleResource.FinishListUpAssetBundleNames();

					if (md == null)
					{
						continue;
					}

					List<string> list = new List<string>();

					if(orgList != null)
					{
						for (int i = 0; i < orgList.Count; i++) 
						{
							// Names already in assetBundleNameList are dropped, so a bundle that
							// this class has already mounted is not mounted again.
							if (assetBundleNameList.Contains (orgList [i]) == false) 
							{
								list.Add(orgList[i]);
							}
						}
					}

					if (list.Count > 0)
					{
						isFinish = false;

						BundleResource.MountAssetBundles(list, delegate () { isFinish = true; });

						// The coroutine waits frame by frame until MountAssetBundles calls back,
						// so the model is never marked ready before its bundles are mounted.
						while (!isFinish)
						{
							yield return null;
						}

						for (int i = 0; i < list.Count; i++) 
						{
							if (assetBundleNameList.Contains (list [i]) == false) 
							{
								assetBundleNameList.Add(list[i]);
							}
						}
					}

					// The 0.1 s pause spreads model creation over time, one model per enabled side
					// per pass.
					md.isReady = true;
					yield return new WaitForSeconds (0.1f);
				}
			}

			yield return null;
		}

		/// <summary>
		/// 順次キャッシュを作るキック
		/// </summary>
		/// <returns>The cache.</returns>
		private IEnumerator UpdateCache()
		{
			while(true)
			{
				switch(stepCoroutine)
				{
					case StepCoroutine.Wait:
						yield return new WaitForSeconds(0.1f);
						break;
					case StepCoroutine.Start:
						yield return new WaitForSeconds(0.5f);
						stepCoroutine = StepCoroutine.Create;
						
						break;
					case StepCoroutine.Create:
						//モデルの作成
						yield return StartCoroutine(CreateModel());
						break;
				}
			}
		}

		/// <summary>
		/// キャッシュのクリア
		/// </summary>
		public void ClearCache(MatchDef.TeamSide teamSide)
		{
			// StopCreateModel resets the shared step to Wait, so building for the other side also
			// pauses until StartCreateModel runs again.
			StopCreateModel(teamSide);

			// assetBundleNameList is shared by both sides, so clearing either side unmounts every
			// bundle recorded so far.
			if (assetBundleNameList.Count > 0) 
			{
				BundleResource.UnmountAssetBundles(assetBundleNameList);
				assetBundleNameList.Clear();
			}

			foreach (KeyValuePair<string, ModelData> pair in modelDict[teamSide])
			{
				GameObject model = pair.Value.model;
				if(model != null)
				{
					Destroy (model);
				}
			}

			modelDict[teamSide].Clear ();
		}

		/// <summary>
		/// キャッシュ作成スタート
		/// </summary>
		public void StartCreateModel(MatchDef.TeamSide teamSide)
		{
			// The step moves to Start only from Wait. If the coroutine is already in Start or
			// Create, enabling another side just adds that side to the next pass.
			isStartCreateModel [teamSide] = true;

			if (stepCoroutine == StepCoroutine.Wait)
			{
				stepCoroutine = StepCoroutine.Start;
			}
		}

		/// <summary>
		/// キャッシュ作成終了
		/// </summary>
		public void StopCreateModel(MatchDef.TeamSide teamSide)
		{
			isStartCreateModel [teamSide] = false;
			stepCoroutine = StepCoroutine.Wait;
		}

		/// <summary>
		/// 対戦相手もプレイヤーも
		/// </summary>
		public void StopAllCreateModel()
		{
			StopCreateModel (MatchDef.TeamSide.Player);
			StopCreateModel (MatchDef.TeamSide.Opponent);
		}

		/// <summary>
		/// チームのプレイヤーデータをcacheに作成する
		/// </summary>
		private ModelData CreateModelCache(MatchDef.TeamSide teamSide)
		{

			//11人のモデルをキャッシュに作成する
			if (modelDict [teamSide].Count < 11) 
			{
				// Nothing is built once a side holds 11 entries, failed ones included, or once the
				// side is no longer enabled.
				if(isStartCreateModel [teamSide])
				{
					bool isOwn = true;
					MatchDef.Side sideName = MatchDef.Side.Home;
					
					if (teamSide == MatchDef.TeamSide.Opponent)
					{
						isOwn = false;
						sideName = MatchDef.Side.Away;
					}
					
					// The team id used for every model on this side comes from the captain's
					// config player.
					FOX3api.Deck userDeck = Torravan.SingletonMono<MatchWork>.instance.GetUseDeck(teamSide);
					int playerId = 0;

					//チームIDの取得
					FOX3api.Player captainPlayer = MatchDef.GetPlayer(teamSide, userDeck.captainInvId);
					FOX3api.ConfigPlayer captainConfingPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(captainPlayer.id);

					//モードを取得
					List<FOX3api.Player> playerList = new List<FOX3api.Player>();
					foreach (KeyValuePair<int, int> keyValue in userDeck.playersInvIdToPositions)
					{
						if (teamSide == MatchDef.TeamSide.Player)
						{
							FOX3api.Player player = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayer(keyValue.Key);
							playerList.Add(player);
						}
						else
						{
							FOX3api.Player player = Torravan.SingletonMono<PlayerProxy>.instance.GetUsersPlayer(Torravan.SingletonMono<MatchProxy>.instance.GetSelectOpponent().players, keyValue.Key);
							playerList.Add(player);
						}
					}
					//ユニフォームのデータ
					PlayerProxy.UniformMode mode = Torravan.SingletonMono<PlayerProxy>.instance.GetUniformMode(Torravan.SingletonMono<MatchProxy>.instance.matchType);

					foreach (KeyValuePair<int, int> keyValue in userDeck.playersInvIdToPositions)
					{
						int invId		= keyValue.Key;
						int position	= keyValue.Value;
						 
						bool isGoalie   = false;

						// Position 0 marks the goalkeeper, which changes both the key and the
						// model data.
						if (position == 0)
						{
							isGoalie = true;
						}

						//指名IDの取得
						if (teamSide == MatchDef.TeamSide.Player)
						{
							FOX3api.Player localPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayer(invId);
							playerId = localPlayer.id;
						}
						else
						{
							FOX3api.Player UsersPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetUsersPlayer(Torravan.SingletonMono<MatchProxy>.instance.GetSelectOpponent().players, keyValue.Key);
							playerId = UsersPlayer.id;
						}



						//背番号でモード切替するときにinvIdのデータでは女性モデルになるので背番号のinvIdでモデルを作る
						if(!userDeck.playerInvIdByJerseyNumber.ContainsValue(invId))
						{
							DebugUtils.LogWarning("no playerInvIdByJerseyNumber " + teamSide + " invId:" + invId);
						}	
						// uniformNumber stays -1 when the inventory id has no jersey number, and
						// the model data then keeps its own uniform number. Example:
						// playerInvIdByJerseyNumber {7: 105} with invId 105 gives 7.
						int uniformNumber = -1;
						foreach (KeyValuePair<int, int> keyPair in userDeck.playerInvIdByJerseyNumber)
						{
							if(keyPair.Value == invId)
							{
								uniformNumber = keyPair.Key;
								break;
							}
						}
						
						// Players whose key is already cached are passed over. So each call builds
						// only the first missing player, in the dictionary's enumeration order,
						// and returns its entry.
						string key = GetCacheKey(isOwn, playerId, sideName, isGoalie, mode, uniformNumber);
						
						//事前にモデルが作られていなかったら作る
						if (!modelDict[teamSide].ContainsKey(key))
						{
						    PlayerProxy.PlayerModelData modelData = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerModelData
							    (isOwn, playerId, captainConfingPlayer.teamId, sideName, isGoalie, mode);

							if(uniformNumber >= 0)
							{
								modelData.UniformNumber = uniformNumber;
							}

							GameObject playerModel = null;

							// A load exception is logged and then handled the same way as a null
							// model.
							try
							{
								playerModel = PlayerLoader.LoadPlayerData(modelData);
							}
							catch(System.Exception e)
							{
								DebugUtils.LogError("PlayerId:" + playerId + " " + e.ToString());
							}

							if(playerModel == null)
							{
								// A failed load is still stored under its key, so that player is
								// not retried and the entry counts toward the 11.
								ModelData failed = new ModelData();
								modelDict[teamSide][key] = failed;
								return failed;
							}

							// The new model is parked at y = -3, parented under its side's root,
							// deactivated and named after its key until GetModel activates it.
							playerModel.transform.position = new Vector3 (0f, -3f, 0f);

							if(teamSide == MatchDef.TeamSide.Player)
							{
								playerModel.transform.SetParent (this.playerModelCache.transform);
							}
							else
							{
								playerModel.transform.SetParent (this.opponentModelCache.transform);
							}

							ModelData md = new ModelData();
							md.isReady = false;
							md.model = playerModel;

							playerModel.SetActive(false);
							
							modelDict[teamSide][key] = md;

							playerModel.name = key;

						    return md;
						}
					}
				}
			}

		    return null;
		}

		void Update()
		{

		}
	}
}
