/*
 * Runs the application's startup sequence once, as a coroutine started from Start. InitBoot sets
 * quality, file, lighting and frame-rate state, then destroys every root object whose name is not
 * in an exclusion list. It builds the UI root and config objects, then creates the managers one by
 * one, with a frame yield between most steps. It ends by choosing the first scene from the user's
 * server URL version and setting the flag that IsInit reports.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Torravan
{
	/// <summary>
	/// 起動プロセス.
	/// </summary>
	public class Boot : SingletonMono<Boot>
	{
		/// <summary>
		/// UIルート.
		/// </summary>
		[HideInInspector]
		public GameObject uiRoot;

		/// <summary>
		/// 初期化済みフラグ.
		/// </summary>
		private bool isInit = false;

		/// <summary>
		/// フォルダ内ルートオブジェクト列挙.
		/// </summary>
		/// <param name="transform">The transform.</param>
		public static GameObject[] FindRootObject( Transform transform )
		{
			// Collects every GameObject that FindObjectsOfType returns and keeps only those with
			// no parent, which are the scene roots.
			var goAll = GameObject.FindObjectsOfType<GameObject>();
			Predicate<GameObject> pp = item => item.transform.parent == null;
			return System.Array.FindAll( goAll, pp );
		}
	
		/// <summary>
		/// 初期化済みかどうか判定.
		/// </summary>
		public bool IsInit()
		{
			return isInit;
		}

		/// <summary>
		/// アプリの初期化処理.
		/// </summary>
		private IEnumerator InitBoot()
		{
			GraphicsUtility.TrySetQualityLevel( "Fox3MatchDefault" );

			FileUtils.Init();

			LightingUtility.Init( BundleResource.Load<Texture2D>, BundleResource.Load<Material> );

			CommonUtils.LockFrameRate( true );

			// タイムスケール1倍（スローを解除）
			Time.timeScale = 1f;


			// フォルダ内のルートオブジェクトを列挙し破壊.
			var goGameObjArr = FindRootObject( gameObject.transform );

			// 破壊対象外のゲームオブジェクト名
			string[] ignore_object = {
				"Boot",
				"Astar",
				"Stay",	// 画面が暗くなるのでこの場では破棄しない
				"HockeyAppUnityAndroid",
			};

			// Names must match exactly: a root whose name is in ignore_object is kept, and every
			// other root is destroyed.
			foreach ( var go in goGameObjArr )
			{
				// 除外名なら破壊しない.
				bool is_ignore = false;
				foreach ( var ignoreName in ignore_object )
				{
					if ( go.name == ignoreName )
					{
						is_ignore = true;
						break;
					}
				}

				if ( is_ignore )
				{
					continue;
				}

				// DestroyImmediate removes each object at once, so the UI root and managers
				// created below never share the scene with the old roots.
				DestroyImmediate(go);
			}
	
			// UIルート完成   
			var prf = BundleResource.Load<GameObject>( "System/UI Root.prefab" );
			uiRoot = GameObjectHelper.Instantiate( prf );

			// 設定ファイル読み込み
			new Config().Init ();

			// ゲームの設定ファイル読み込み
			new GameConfig().Init ();

			// The yields spread the start-up over several frames instead of doing all of it in
			// one.
			yield return null;

			// 全体管理クラス
			GameWork.Create(new GameObject ("GameWork"){ transform = {parent = this.transform}});

			// HockeyApp起動(BETA版)
			var hockeyApp = new GameObject ("HockeyAppUnityAndroid"){ transform = {parent = this.transform}}.AddComponent<HockeyAppAndroid>();
			hockeyApp.userID = SingletonMono<UserData>.instance.clientId;

			SingletonMono<UserData>.instance.Load();

			// AssetBundleLoader生成
			AssetBundleLoader.Create(this.gameObject);

			// 音楽
			SoundManager.Create( this.gameObject );

			yield return null;

			// UIマネージャー
			UIManager.Create( this.gameObject );

			yield return null;

			// メトリクス管理
			InitMetrics(this.gameObject);

			yield return null;

			// 常駐クラス
			Resident.Create(new GameObject("Resident"){transform={parent=this.transform}});

			yield return null;

			// トランジション
			TransitionManager.Create(this.gameObject);

			yield return null;

			// 黒付きフェードでトランジションを開始する
			SingletonMono<TransitionManager>.instance.StartTransition();

			yield return null;



			NimbleBridge_Log.GetComponent ().SetThreshold (NimbleBridge.Log.Level.FATAL);

			// シーンマネージャー
			SceneManager.Create( this.gameObject );

			// When the loader reports older version data, the cache is cleared, the version data
			// is reloaded and any download the loader has started is cancelled. AssetBundleLoader
			// must already have been created above for its instance to be usable here.
			if(AssetBundleLoader.HasOldVersionData()) {
				FileUtils.ClearCache();

				VersionData.GetInstance().Reload();
				AssetBundleLoader.instance.CancelDownload();
			}

			SceneManager.SceneName startSceneName;

			var serverVersion = SingletonMono<UserData>.instance.serverUrlVersion;
			// Any server URL version other than this exact string starts at LanguageSelect, and an
			// exact match starts at Licenses.
			if ( serverVersion != "1.1.2" ) {
				startSceneName = SceneManager.SceneName.LanguageSelect;
			}
			else {
				startSceneName = SceneManager.SceneName.Licenses;
			}

			SingletonMono<SceneManager>.instance.ChangeScene(startSceneName, true);
			// isInit becomes true only after the scene change has been requested, so IsInit
			// returns false for all the start-up frames before it.
			isInit = true;

			yield return null;
		}

		private void InitMetrics(GameObject go)
		{
			// メトリクス初期化
			MetricsManager.Create( go );
		}

		/// <summary>
		/// The Start.
		/// </summary>
		private IEnumerator Start()
		{
			// コルーチンの中にYieldReturnでコルーチンを渡すと親子扱いになる
			yield return StartCoroutine(InitBoot());
		}
	}
}
