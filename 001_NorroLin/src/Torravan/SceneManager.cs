using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Menu;
using MsgPack;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// 画面切替や画面のジャンプ制御
	/// </summary>
	public class SceneManager : SingletonMono<SceneManager>
	{
		public class ScenePrefabPath
		{
			public string scene3D;
			public string sceneUI;
			public string sceneBG;
		}
		// 現在のシーンデータ格納
		private GameObject	prevSceneUiObj = null;
		private GameObject	prevSceneBgObj = null;
		private GameObject	prevGameObj		= null;		
		protected SceneName	prevSceneName	= SceneName.Invalid;	// 前シーンが何か
		protected SceneName	nowSceneName	= SceneName.Invalid;	// 現在のシーンが何か
		protected SceneName nextSceneName	= SceneName.Invalid;	// 次のシーンが何か
		protected bool noPushHistory		= false;				// 履歴のプッシュを行わない

		// メンテナンス解除時に次動くシーンが必要なのでstackから退避
		protected Stack		sceneHistory	= new Stack();

		// 移動する画面の名前を元にファイルパスを逆引きする
		private Dictionary<SceneName, ScenePrefabPath> scenePrefabPath	= new Dictionary<SceneName, ScenePrefabPath>();

		private string systemResBasePath = Application.dataPath + "/System/Resources/";
		private string resBasePath = Application.dataPath + "/Resources/";
		private string bundleBasePath = Application.dataPath + "/AssetBundles/Init/";
		readonly private string sceneResourcePrefabFileName = "ScenePrefabPath.bytes";
		
		private Dictionary<string,string> dictScenePrefabUI = new Dictionary<string, string>();
		private Dictionary<string,string> dictScenePrefab3d = new Dictionary<string, string>();
		private Dictionary<string,string> dictBundleScenePrefabUI = new Dictionary<string, string>();
		private Dictionary<string,string> dictBundleScenePrefab3d = new Dictionary<string, string>();

		private bool isFinishLoadSceneUI = true;
		private bool isFinishLoadSceneBG = true;
		private bool isFinishLoadSceneObject = true;

		/// <summary>
		/// シーン名
		/// SceneName.cs に同期
		/// attribute に BundleResource.LoadParam を付加すると、そのシーンを初めて開いた際のバックグラウンド読み込みパスを指定の値にすることができます。
		/// </summary>
		public enum SceneName
		{
			Invalid = 0,

#if FOX_DEBUG
			DebugMenu,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Resources/")]
#endif
			Achievement,
#if FOX_DEBUG
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Resources/")]
			BundleUI,
#endif

			ChallengeKadaiSelect,				/* GameObject : NONE       AEP : KadaiSelect */
			ChallengeKadaiReady,				/* GameObject : NONE       AEP : KadaiTrRankupDisp */
			ChallengeTraining,					/* GameObject : NONE       AEP : KadaiPlayer */
			ChallengeStart,						/* GameObject : NONE       AEP : KadaiStart */
			ChallengeTrainingSelect,			/* GameObject : NONE       AEP : KadaiTrainingSelect */
			ChallengeTrainingFinish,			/* GameObject : NONE       AEP : KadaiTrRankupDisp */
			ChallengeTrainingResult,			/* GameObject : NONE       AEP : KadaiResult */
			ChallengeRest,						/* GameObject : NONE       AEP : KadaiRestScene */
			Download,							/* GameObject : NONE       AEP : DownloadTradeOns */
			EventList,							/* GameObject : NONE       AEP : NONE */
			EventStageSelect,					/* GameObject : NONE       AEP : EventStageSelect */
			EvolutionResult,					/* GameObject : NONE       AEP : EvoltionResult */
			Friend,								/* GameObject : NONE       AEP : FriendTitle */
			FriendDeck,							/* GameObject : NONE       AEP : FriendDeck */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 0.5f)]
			FriendSearch,						/* GameObject : NONE       AEP : FriendSearch */
			GachaResult,						/* GameObject : NONE       AEP : GachaResult */
#if FOX_DEBUG || FOX_DEVELOP
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = float.MaxValue)]
#else
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 3)]
#endif
			Home,								/* GameObject : MenuBG     AEP : Home */
			HeadCoachList,						/* GameObject : NONE       AEP : HeadCoachCategory */
			HomeOtherMenu,						/* GameObject : NONE       AEP : HomeOtherMenu */
			HomeSerialCode,						/* GameObject : NONE       AEP : HomeSerialCode */
			HomeOption,							/* GameObject : NONE       AEP : HomeOption */
			Information,						/* GameObject : NONE       AEP : Information */
			Inventory,							/* GameObject : NONE       AEP : Inventory */
			NorroLin,							/* GameObject : NorroLin AEP : NONE */
			KadaiHeadCoach,						/* GameObject : KadaiHeadCoach AEP : KadaiHead */
			KadaiHeadCoachCompare,				/* GameObject : MenuBG         AEP : KadaiHeadStatusUp */
			KadaiPlayer,						/* GameObject : NONE           AEP : KadaiPlayer */
			KadaiPlayerDetail,					/* GameObject : NONE           AEP : PlayerDetail2 */
			LanguageSelect,						/* GameObject : NONE           AEP : LanguageSelect */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 1.5f)]
			Licenses,							/* GameObject : NONE           AEP : Licenses */
			Logo,								/* GameObject : NONE           AEP : Logo */
			MatchResult,						/* GameObject : NONE       AEP : MatchResult */
			MatchResultFormation,				/* GameObject : NONE       AEP : NONE */
			MatchResultAbility,					/* GameObject : NONE       AEP : NONE */
			MatchSetting,						/* GameObject : MatchBG    AEP : MatchSetting */
			MatchTop,							/* GameObject : MatchBG    AEP : MatchTop */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 0.5f)]
			Notification,						/* GameObject : NONE       AEP : Notification */
			PlayerEvolution,					/* GameObject : MenuBG     AEP : PlayerEvolution */
			PlayerList,							/* GameObject : HomeSenshuFormation  AEP : PlayerList */
			PlayerTraining,						/* GameObject : MenuBG               AEP : PlayerTraining */
			PlayerRebirth,						/* GameObject : HomeSenshuFormation  AEP : PlayerReRegist */
			PresentBox,							/* GameObject : NONE       AEP : PresentBox */
			ShopCoin,							/* GameObject : NONE       AEP : ShopCoin */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 1.5f)]
			ShopGacha,							/* GameObject : ShopGachaBG   AEP : ShopGacha */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 0.5f)]
			ShopGachaDetail,					/* GameObject : NONE          AEP : ShopGachaDetail */
			ShopGachaFree,						/* GameObject : NONE          AEP : ShopGachaFree */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 2)]
			TeamAutoPreview,					/* GameObject : NONE          AEP : TeamAutoPreview */
			TeamDeck,							/* GameObject : NONE          AEP : TeamDeck */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 2)]
			Title,								/* GameObject : Title         AEP : Title */
			TitleOption,						/* GameObject : TitleOption   AEP : TitleOption */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 0.5f)]
			TransferConfirm,					/* GameObject : NONE          AEP : NONE  */
			TransferMain,						/* GameObject : NONE          AEP : TransferMain */
			[BundleResource.LoadParam(BundleResource.LoadMask.Mask_OnHome, Priority = 1.5f)]
			TutorialAgreement,					/* GameObject : TutorialAgreement AEP : TutorialAgreement */
			TutorialInputName,					/* GameObject : TutorialInputName AEP : TutorialInputName */
			TrainingResult,
			DownloadBeforeMatch,			//途中でダウンロード
			PvpLeagueInSession,				//途中シーンでpvpリーグから試合するとき用
			PvpLeagueOpening,
			PvpLeagueTop,
			PvpLeagueRanking,
			PvpLeagueSeasonHistory,
			PvpLeagueTournament,
			DivergenceList,
			DivergenceRoadMap,
			DivergenceResult,

#if FOX_DEBUG
			DebugConfig,
			DebugMatch,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugFoxUser,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugStadiumViewer,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugPlayerViewer,
			DebugSoundPlayer,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Resources/")]
			DebugAepViewer,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Resources/")]
			DebugAepTitle,
			DebugWebView,
			DebugNetwork,
			DebugImgView,
			DebugPlayerIconExtension,

			DebugInoueTest,
			DebugInoueMenu01,
			DebugInoueMenu02,

			DebugAiba,
			DebugBundleDownload,
			DebugMsgPack,
			DebugProtoBuf,
			DebugPlayerItem,
			DebugMatchStadiumSelect,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugTurnSummary,
			DebugDavid,
			DebugOmar,
			DebugYakiniku,
			DebugSin,
			DebugSpawnPlayerItems,
			DebugGoda,

			DebugNimbleMTX,
			DebugNimblePush,
			DebugSharing,
			DebugLoginSequence,
			DebugAssetBundle,
			DebugJsonParse,
			DebugRyo,
			DebugBallSimulation,

			DebugMitz,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugKitViewer,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugLoadPerf,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugJuegoViewer,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugPlayerIcon,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugSubstitutionEffectsWindow,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugStadiumPerf,
			[BundleResource.LoadParam(LoadFilter = BundleResource.LoadFilterType.Path, LoadPath = "Assets/System/Debug/Debug_staff/Resources/")]
			DebugGachaViewer,

			DebugGacha,
			DebugPvpUI,
			DebugPlayerlist,
#endif //FOX_DEBUG
		}

		private enum Step
		{
			Init,
			Update,
			End,
		}

		// ---------------------------------------------------------------------
		#region creation

		public static SceneManager Create(GameObject go)
		{
			SceneManager si = go.AddComponent<SceneManager>();
			si.Init();
			return si;
		}

		#endregion // creation

		/// <summary>
		/// アセットバンドルをアンロードします.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
			DebugUtils.Log("UnloadUnusedAssets called");
			Resources.UnloadUnusedAssets();
		}

		#region SceneResource

		private void CreateDictScenePrefab(string path, Dictionary<string,string> dict)
		{
			const string search = "Scene*.prefab";
			if (Directory.Exists(path))
			{
				string[] files = Directory.GetFiles(path, search, SearchOption.AllDirectories);
				foreach (string filepath in files)
				{
					string filename = Path.GetFileName(filepath);
					dict[filename] = filepath;
				}
			}
		}

		private void CreateDictScenePrefab3d()
		{
			string subfolder = "Prefabs/SceneObject";

			dictBundleScenePrefab3d.Clear();
			dictScenePrefab3d.Clear();

			string bundlepath = bundleBasePath + subfolder;
			CreateDictScenePrefab(bundlepath, dictBundleScenePrefab3d);

			string systemResPath = systemResBasePath + subfolder;
			CreateDictScenePrefab(systemResPath, dictScenePrefab3d);
			
			string resPath = resBasePath + subfolder;
			CreateDictScenePrefab(resPath, dictScenePrefab3d);
		}

		private void CreateDictScenePrefabUI()
		{
			string subfolder = "Prefabs/SceneUI";

			dictBundleScenePrefabUI.Clear();
			dictScenePrefabUI.Clear();

			string bundlepath = bundleBasePath + subfolder;
			CreateDictScenePrefab(bundlepath, dictBundleScenePrefabUI);

			string systemResPath = systemResBasePath + subfolder;
			CreateDictScenePrefab(systemResPath, dictScenePrefabUI);
			
			string resPath = resBasePath + subfolder;
			CreateDictScenePrefab(resPath, dictScenePrefabUI);
		}

		//バンドルの読み込み先
		private void ReadSceneResourcePathFile()
		{
			ObjectPacker packer = new ObjectPacker();
			string fileName = sceneResourcePrefabFileName.Replace(".bytes", string.Empty);
			TextAsset textAsset = BundleResource.Load<TextAsset>(fileName);
			scenePrefabPath = null;
			scenePrefabPath = packer.Unpack<Dictionary<SceneName, ScenePrefabPath>>(textAsset.bytes);
		}

		private void Init()
		{
			ReadSceneResourcePathFile();
		}

		private string ConvertResourcePath(string orgPath)
		{
			string ret = orgPath.Replace(systemResBasePath, string.Empty);
			ret = ret.Replace(resBasePath, string.Empty);
			ret = ret.Replace(".prefab", string.Empty);
			ret = ret.Replace("\\", "/");
			return ret;
		}

		private string ConvertBundlePath(string orgPath)
		{
			string ret = orgPath.Replace(Application.dataPath, "Assets");
			ret = ret.Replace("\\", "/");
			return ret;
		}

		private void CreateSceneResourcePath()
		{
			CreateDictScenePrefab3d();
			CreateDictScenePrefabUI();

			foreach(SceneName eSceneName in Enum.GetValues(typeof(SceneName)))
			{
				ScenePrefabPath scenePath = new ScenePrefabPath();

				string prefabname3d = "Scene" + eSceneName + ".prefab";
				string prefabnameBg = "Scene" + eSceneName + "BG.prefab";

				if (dictBundleScenePrefab3d.ContainsKey(prefabname3d))
				{
					scenePath.scene3D = ConvertBundlePath(dictBundleScenePrefab3d[prefabname3d]);
				}
				else if (dictScenePrefab3d.ContainsKey(prefabname3d))
				{
					scenePath.scene3D = ConvertResourcePath(dictScenePrefab3d[prefabname3d]);
				}
				
				if (dictBundleScenePrefabUI.ContainsKey(prefabname3d))
				{
					scenePath.sceneUI = ConvertBundlePath(dictBundleScenePrefabUI[prefabname3d]);
				}
				else if (dictScenePrefabUI.ContainsKey(prefabname3d))
				{
					scenePath.sceneUI = ConvertResourcePath(dictScenePrefabUI[prefabname3d]);
				}
				
				if (dictBundleScenePrefabUI.ContainsKey(prefabnameBg))
				{
					scenePath.sceneBG = ConvertBundlePath(dictBundleScenePrefabUI[prefabnameBg]);
				}
				else if (dictScenePrefabUI.ContainsKey(prefabnameBg))
				{
					scenePath.sceneBG = ConvertResourcePath(dictScenePrefabUI[prefabnameBg]);
				}

				scenePrefabPath[eSceneName] = scenePath;
			}
		}
		
		/// <summary>
		/// シーン情報が記載されたprefabを読み込む
		/// </summary>
		private void LoadSceneUI(string sceneName)
		{
			GameObject prefabSceneUI = null;
			SceneName eSceneName = GetSceneName(sceneName);
			ScenePrefabPath scenePath = scenePrefabPath[eSceneName];
			if (scenePath.sceneUI != null)
			{
				prefabSceneUI = BundleResource.Load<GameObject>(scenePath.sceneUI);
			}
			if (prefabSceneUI == null)
			{
				UnityEngine.Debug.LogWarning("UI " + sceneName + " is not found");
				return;
			}

			GameObject objSceneUI = NGUITools.AddChild(SingletonMono<UIManager>.instance.uiCamera.gameObject, prefabSceneUI);
			prefabSceneUI = null;

			// 次の情報を格納
			prevSceneUiObj = objSceneUI;

			GameObject prefabSceneBg = null;
			SceneName eSceneName1 = GetSceneName(sceneName);
			ScenePrefabPath scenePath1 = scenePrefabPath[eSceneName1];
			if (scenePath1.sceneBG != null)
			{
				prefabSceneBg = BundleResource.Load<GameObject>(scenePath1.sceneBG);
			}
			GameObject objSceneBg = null;
			if(prefabSceneBg)
			{
				objSceneBg = NGUITools.AddChild(SingletonMono<UIManager>.instance.bgCamera.gameObject, prefabSceneBg);
			}
			prefabSceneBg = null;

			// 次の情報を格納
			prevSceneBgObj = objSceneBg;
		}

		/// <summary>
		/// シーン情報が記載されたprefabを非同期で読み込む
		/// </summary>
		private void LoadAsyncSceneUI(string sceneName)
		{
			isFinishLoadSceneUI = false;
			isFinishLoadSceneBG = false;

			SceneName eSceneName = GetSceneName(sceneName);
			ScenePrefabPath scenePath = scenePrefabPath[eSceneName];
			if (scenePath.sceneUI != null)
			{
				BundleResource.LoadAsync<GameObject>(scenePath.sceneUI, ( GameObject prf ) =>
				{
					if (prf == null)
					{
						UnityEngine.Debug.LogWarning("UI " + sceneName + " is not found");
					}
					else
					{
						GameObject objSceneUI = NGUITools.AddChild(SingletonMono<UIManager>.instance.uiCamera.gameObject, prf);
						prevSceneUiObj = objSceneUI;
					}
					isFinishLoadSceneUI = true;
				});
			}
			else
			{
				isFinishLoadSceneUI = true;
			}
			
			SceneName eSceneName1 = GetSceneName(sceneName);
			ScenePrefabPath scenePath1 = scenePrefabPath[eSceneName1];
			if (scenePath1.sceneBG != null)
			{
				BundleResource.LoadAsync<GameObject>(scenePath1.sceneBG, ( GameObject prf ) =>
				{
					GameObject objSceneBg = null;
					if(prf)
					{
						objSceneBg = NGUITools.AddChild(SingletonMono<UIManager>.instance.bgCamera.gameObject, prf);
					}

					prevSceneBgObj = objSceneBg;
					isFinishLoadSceneBG = true;
				});
			}
			else
			{
				isFinishLoadSceneBG = true;
			}
		}

		private bool IsFinishLoadSceneUI()
		{
			if (isFinishLoadSceneUI && isFinishLoadSceneBG)
			{
				return true;
			}
			return false;
		}

		public bool IsFinishChangeScene()
		{
			return IsFinishLoadSceneUI() && IsFinishLoadSceneObject();
		}

		///<summary>
		///シーンオブジェクトからコンポーネントを作成
		///</summary>
		private void LoadSceneObject(string sceneName)
		{
			GameObject go = GameObject.Find("/Astar");
			if (go)
			{
				UnityEngine.Object.Destroy(go);
			}
			go = GameObject.Find("/" + sceneName);
			if (go)
			{
				UnityEngine.Object.Destroy(go);
			}

			GameObject prefabSceneObject = null;
			SceneName eSceneName = GetSceneName(sceneName);
			ScenePrefabPath scenePath = scenePrefabPath[eSceneName];
			if (scenePath.scene3D != null)
			{
				prefabSceneObject = BundleResource.Load<GameObject>(scenePath.scene3D);
			}
			if (prefabSceneObject == null)
			{
				go = new GameObject(sceneName);
			}
			else
			{
				go = UnityEngine.Object.Instantiate(prefabSceneObject) as GameObject;
			}

			// 3Dの初期化
			// オーディオリスナーがあるかどうか
			AudioListener[] components = go.GetComponentsInChildren<AudioListener>();
			if (components.Length > 0 && SingletonMono<SoundManager>.instance != null)
			{
				//3Dの方のオーディオリスナーが１つでもあるなら、２Dの方のオーディオリスナーは無効化
				SingletonMono<SoundManager>.instance.SetDefaultAudioListenrEnable(false);
			}
			else if (SingletonMono<SoundManager>.instance != null)
			{
				SingletonMono<SoundManager>.instance.SetDefaultAudioListenrEnable(true);
			}

			// 次の情報を格納
			prevGameObj = go;

			// スクリプトをアタッチ
			Component com = go.GetComponent(sceneName);
			if (null == com)
			{
				Type type = System.Type.GetType(sceneName);
				DebugUtils.LogInfo("sceneName:<color=green>" + sceneName + "</color>");
				go.AddComponent(type);
			}

			prefabSceneObject = null;
		}

		private bool IsFinishLoadSceneObject()
		{
			return isFinishLoadSceneObject;
		}

		///<summary>
		///シーンオブジェクトからコンポーネントを作成
		///</summary>
		private void LoadAsyncSceneObject(string sceneName)
		{
			GameObject go = GameObject.Find("/Astar");
			if (go)
			{
				UnityEngine.Object.Destroy(go);
			}
			go = GameObject.Find("/" + sceneName);
			if (go)
			{
				UnityEngine.Object.Destroy(go);
			}

			SceneName eSceneName = GetSceneName(sceneName);
			ScenePrefabPath scenePath = scenePrefabPath[eSceneName];

			isFinishLoadSceneObject = false;
			if (scenePath.scene3D != null)
			{
				BundleResource.LoadAsync<GameObject>(scenePath.scene3D, ( GameObject prf ) =>
				{
					CreateSceneObject(sceneName, prf);
					isFinishLoadSceneObject = true;
				});
			}
			else
			{
				CreateSceneObject(sceneName, null);
				isFinishLoadSceneObject = true;
			}
		}

		///<summary>
		///シーンオブジェクトの作成
		///</summary>
		private void CreateSceneObject(string sceneName, GameObject prf)
		{
			GameObject go;
			if(prf==null)
			{
				go = new GameObject(sceneName);
			}
			else{
				go = UnityEngine.Object.Instantiate(prf) as GameObject;
			}
			
			// 3Dの初期化
			// オーディオリスナーがあるかどうか
			AudioListener[] components = go.GetComponentsInChildren<AudioListener>();
			if (components.Length > 0  && SingletonMono<SoundManager>.instance != null)
			{
				//3Dの方のオーディオリスナーが１つでもあるなら、２Dの方のオーディオリスナーは無効化
				SingletonMono<SoundManager>.instance.SetDefaultAudioListenrEnable(false);
			}
			else if (SingletonMono<SoundManager>.instance != null)
			{
				SingletonMono<SoundManager>.instance.SetDefaultAudioListenrEnable(true);
			}
			
			// 次の情報を格納
			prevGameObj = go;
			
			// スクリプトをアタッチ
			Component com = go.GetComponent(sceneName);
			if (null == com)
			{
				Type type = System.Type.GetType(sceneName);
				DebugUtils.LogInfo("sceneName:<color=green>" + sceneName + "</color>");
				go.AddComponent(type);
			}
		}

		#endregion // Scene Resource

		/// <summary>
		/// Enum型のSceneNameを生成する
		/// </summary>
		public static SceneName GetSceneName(string sceneName)
		{
			string enumSceneName = sceneName.Replace("Scene", string.Empty);
			if (Enum.IsDefined(typeof(SceneName), enumSceneName))
			{
				SceneName scene = (SceneName)Enum.Parse(typeof(SceneName), enumSceneName);
				return scene;
			}
			
			DebugUtils.LogWarning("Scene: " + sceneName + " not defined in SceneName");
			return SceneName.Invalid;
		}

		public void ChangeScene(SceneName sceneName, bool releaseAssetBundle= true)
		{

			if (SingletonMono<MenuBG>.instance.IsShow){
				SingletonMono<MenuBG>.instance.Hide(false);
			}

			SingletonMono<AssetBundleLoader>.instance.EnableBackGroundDownload(!bgDownloadRestrictedScenes.Contains(sceneName));

			ChangeScene("Scene" + sceneName.ToString(), releaseAssetBundle);
			
			// プッシュするかどうか
			SceneName prevSceneName = PeekLastScene();
			if (sceneName == prevSceneName)
			{
				noPushHistory = true;
				PopScene();
			}
			this.prevSceneName = this.nowSceneName;
			this.nowSceneName = sceneName;
			if (!noPushHistory)
			{
				sceneHistory.Push( this.prevSceneName );
			}
			else
			{
				noPushHistory = false;
			}
		}

		/// <summary>
		/// シーンを切り替える
		/// </summary>
		/// <param name="sceneName"></param>
		private void ChangeScene(string sceneName, bool releaseAssetBundle)
		{
			if(WebView.WebViewWindow.instance != null)
			{
				WebView.WebViewWindow.instance.Close();
			}
			// 画面遷移したらそのシーンで一時的に設定されているコールバックは削除する
			SingletonMono<MainProxy>.instance.ClearCallback();

			// スキン破棄
			if(releaseAssetBundle) BundleResource.UnloadAutoLoadedAssetBundles(); 

			// シーン破棄
			GameObjectHelper.DestroyImmediate(prevSceneUiObj);
			GameObjectHelper.DestroyImmediate(prevSceneBgObj);
			GameObjectHelper.DestroyImmediate(prevGameObj);

			// メモリ開放
			UnloadUnusedAssets();

			// 次のシーンを構築
			LoadAsyncSceneUI(sceneName);
			LoadAsyncSceneObject(sceneName);			

		}

		/// <summary>
		/// ロード中場面削除
		/// </summary>
		public void DestroyPrevScene()
		{
			if (prevSceneUiObj != null)
			{
				UnityEngine.Object.Destroy(prevSceneUiObj);
				prevSceneUiObj	= null;
			}
			if (prevGameObj != null)
			{
				UnityEngine.Object.Destroy(prevGameObj);
				prevGameObj		= null;
			}
		}

		/// <summary>
		/// 現在のシーンのUIObjectを取得する
		/// </summary>
		public GameObject GetNowSceneUI()
		{
			return prevSceneUiObj;
		}
		
		/// <summary>
		/// 現在のシーンのBGObjectを取得する
		/// </summary>
		public GameObject GetNowSceneBG()
		{
			return prevSceneBgObj;
		}

		/// <summary>
		/// 現在のシーンの3DObjectを取得する
		/// </summary>
		public GameObject GetNowSceneGameObject()
		{
			return prevGameObj;
		}

		/// <summary>
		/// 前のシーン名を取得する
		/// </summary>
		/// <returns>前のシーン名.</returns>
		public SceneName GetPrevSceneName()
		{
			return prevSceneName;
		}
		
		/// <summary>
		/// 今いるシーン名を取得する
		/// </summary>
		/// <returns>
		/// 今いるシーン名.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public SceneName GetNowSceneName()
		{
			return nowSceneName;
		}

		/// <summary>
		/// 次回のシーン名を取得
		/// </summary>
		public SceneName GetNextSceneName()
		{
			return nextSceneName;
		}

		public void SetNextSceneName(SceneName nextSceneName)
		{
			this.nextSceneName = nextSceneName;
		}

		/// <summary>
		/// 履歴を戻る
		/// </summary>
		public SceneName PopScene()
		{
			try
			{
				SceneName prevScene = (SceneName)sceneHistory.Pop();
				return prevScene;
			}
			catch (InvalidOperationException)
			{
				return SceneName.Invalid;
			}
		}

		/// <summary>
		/// 履歴をさかのぼる
		/// </summary>
		public SceneName PeekLastScene()
		{
			try
			{
				SceneName lastScene = (SceneName)sceneHistory.Peek();
				return lastScene;
			}
			catch (InvalidOperationException)
			{
				return SceneName.Invalid;
			}
		}

		/// <summary>
		/// 履歴が指定されたシーンまでさかのぼる
		/// </summary>
		public void RollbackScene(SceneName sceneName)
		{
			int searchCount = SearchStackScene(sceneName);
			if (searchCount >0)
			{
				for (int i=0; i<searchCount; i++)
				{
					try
					{
						sceneHistory.Pop();
					}
					catch (InvalidOperationException)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// 履歴を検索し、指定シーンまでの回数を返す
		/// </summary>
		private int SearchStackScene(SceneName sceneName)
		{
			SceneName[] historyScene = GetSceneHistory();
			if (historyScene == null || historyScene.Length <= 0)
			{
				return 0;
			}

			for (int i=0; i<historyScene.Length; i++)
			{
				if (historyScene[i] == sceneName)
				{
					return i;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// 履歴をクリア
		/// </summary>
		public void ClearLastScene()
		{
			sceneHistory.Clear();
		}

		/// <summary>
		/// Stackにあるシーンリストを返す
		/// </summary>
		public SceneName[] GetSceneHistory()
		{
			object[] scenes = sceneHistory.ToArray();
			SceneName[] list = new SceneName[scenes.Length];
			for (int i=0; i<scenes.Length; i++)
			{
				list[i] = (SceneName)scenes[i];
			}
			return list;
		}

		/// <summary>
		/// バックグラウンド情報を取得
		/// </summary>
		public FOX3api.ConfigBackgroundParams GetBackgroundParam(SceneName sceneName)
		{
			ServerMasterDatabase masterDb = ServerMasterData.GetDatabase();
			if (masterDb == null || masterDb.ConfigGame == null || masterDb.ConfigGame.configBackgroundParams == null) {
				return null;
			}

			// 使用時に初回のみ呼ばれることを想定
			if (configBackgroundParamsCache == null) {
				configBackgroundParamsCache = CreateConfigBackgroundParamsCache(masterDb.ConfigGame.configBackgroundParams);
			}

			int key = (int)sceneName;
			if (!configBackgroundParamsCache.ContainsKey(key)) {
				return null;
			}

			return configBackgroundParamsCache[key];
		}

		/// <summary>
		/// クリックするとダウンロード処理が入ってしまうシーンリスト
		/// </summary>
		private static readonly HashSet<SceneName> bgDownloadRestrictedScenes = new HashSet<SceneName> {
			SceneName.ShopGachaDetail,
			SceneName.NorroLin,
			SceneName.TeamDeck,
			SceneName.ChallengeTrainingSelect,
			SceneName.TutorialAgreement,
		};

		/// <summary>
		/// 固定の背景画像情報
		/// </summary>
		private Dictionary<int, FOX3api.ConfigBackgroundParams> configBackgroundParamsCache;

		/// <summary>
		/// 背景画像のキャッシュを作成
		/// </summary>
		private Dictionary<int, FOX3api.ConfigBackgroundParams> CreateConfigBackgroundParamsCache(List<FOX3api.ConfigBackgroundParams> backgroundParams)
		{
			Dictionary<int, FOX3api.ConfigBackgroundParams> cache = new Dictionary<int, FOX3api.ConfigBackgroundParams>();
			string[] names = Enum.GetNames(typeof(SceneName));
			for (int i = 0, count = backgroundParams.Count; i < count; i++) {
				FOX3api.ConfigBackgroundParams param = backgroundParams[i];
				// Enumに項目がなかったらスルー
				if (param == null || string.IsNullOrEmpty(param.screenName) || Array.IndexOf(names, param.screenName) < 0) {
					continue;
				}
				SceneName key = (SceneName)Enum.Parse(typeof(SceneName), param.screenName, true);
				cache.Add((int)key, param);
			}
			return cache;
		}

		void Update()
		{
		}
	}
}
