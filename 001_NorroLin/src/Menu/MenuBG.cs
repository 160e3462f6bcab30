/*
 * Keeps one menu background: Create attaches the component to a given object, adds the background
 * prefab under the UI camera and leaves it hidden. ShowBackground lets the current scene's
 * background settings replace the path, loads the texture and records the previous and current
 * paths. It shows the texture at its default size and replaces the particle effect with the
 * scene's one. Show and Hide either switch at once or set a fade that Update advances; a finished
 * fade-out clears the texture and deactivates its object.
 */
using System;
using UnityEngine;
using Torravan;
using FOX3api;
namespace Menu
{
	public class MenuBG : SingletonMono<MenuBG> 
	{
		//デフォルトのデプス
		public const int DEFAULT_DEPTH = 0;

		//デフォルトの大きさ(hd時におけるもの）
		private const int DEFAULT_WIDTH = 960;
		/// <summary>
		/// Default size, applied by SetDefaultDimension on every Show.
		/// </summary>
		private const int DEFAULT_HEIGHT = 1280;

		//直接触るのはこっち
		private UIPanel uiPanel;
		private GameObject bgObj;
		private Transform topTrans;
		private GameObject bgTexObj;
		private UITexture bgTexture;
		private UIWidget bgWidget;

		//フェード用
		private bool _bShow = false;
		private enum FadeMode
		{
			None,
			FadeIn,
			FadeOut,
		}

		/// <summary>
		/// The path that was current before the latest change; both paths change only when a
		/// texture is actually shown.
		/// </summary>
		private string lastBG = string.Empty;
		public string LastBG
		{
			get { return this.lastBG; }
		}

		private string currentBG = string.Empty;
		public string CurrentBG
		{
			get { return this.currentBG; }
		}

		//パーティクル
		private CommonParticle particle = null;
		private FadeMode fadeMode = FadeMode.None;

		//show
		public bool IsShow
		{
			get{ return _bShow; }
		}

		public void ShowBackground(string path, bool colorFade = false)
		{
			SceneManager.SceneName currentScene = SceneManager.instance.GetNowSceneName();
			FOX3api.ConfigBackgroundParams bgsettings = SceneManager.instance.GetBackgroundParam( currentScene );

			// 加えて背景個別の設定がある場合、
			if( bgsettings != null && !String.IsNullOrEmpty(bgsettings.backgroundImage) )
			{
				// A scene-specific image replaces the requested path.
				path = "Init/SingleFiles/BG/" + bgsettings.backgroundImage;
			}

			// The particle effect below is rebuilt even when SetBackground skips an already shown
			// path.
			this.SetBackground( null, path, colorFade);

			// アニメ効果
			if( bgsettings != null )
			{
				// 背景個別の設定がある場合は
				this.ShowParticle(bgsettings.effect);
			}else{
				this.ShowParticle(FOX3api.ConfigScreenEffectType.SCREEN_EFFECT_NONE);
			}
		}

		/// <summary>
		/// A null texture returns without any change; the path must still be non-empty and is used
		/// to detect a repeat, and the scene's image setting is not applied here.
		/// </summary>
		public void ShowBackground(Texture2D tex, string path, bool colorFade = false)
		{
			if (tex == null)
			{
				return;
			}
			this.SetBackground(tex, path, colorFade);

			//アニメ効果
			SceneManager.SceneName currentScene = SceneManager.instance.GetNowSceneName();
			FOX3api.ConfigBackgroundParams bgsettings = SceneManager.instance.GetBackgroundParam( currentScene );
			if( bgsettings != null )
			{
				// 背景個別の設定がある場合は
				this.ShowParticle(bgsettings.effect);
			}else{
				this.ShowParticle(FOX3api.ConfigScreenEffectType.SCREEN_EFFECT_NONE);
			}
		}

		/**
			背景のセット
		**/
		private void SetBackground(Texture tex, string path, bool colorFade)
		{
			if(string.IsNullOrEmpty(path))
				return;
			// A repeated path is skipped only while shown; after Hide the same path is loaded and
			// shown again.
			if (_bShow && path == this.currentBG)
			{
				return;
			}

			if (tex == null) {

				tex = BundleResource.Load<Texture>(path);

				if (tex == null) {
					// On a failed load the previous background and paths stay unchanged.
					Torravan.DebugUtils.Log("ERROR:ShowBackground:AssetBundle is null. path=" + path);
					return;
				}
			}

			this.lastBG = this.currentBG;
			this.currentBG = path;

			this.Show(tex, colorFade);
		}

		/// <summary>
		/// メニュー背景に描画するパーティクルをセット
		/// </summary>
		/// <param name="type">表示したいパーティクルのタイプ</param>
		private void ShowParticle(ConfigScreenEffectType type)
		{
			// Only one particle effect exists at a time; the old one is destroyed before a new
			// type is created.
			if (this.particle != null)
			{
				GameObjectHelper.SafeDestroy(this.particle.gameObject);
				this.particle = null;
			}

			if (type != ConfigScreenEffectType.SCREEN_EFFECT_NONE)
			{
				// Created under the background panel so that it draws with it.
				this.particle = CommonParticle.Create(this.uiPanel.gameObject, type);
			}
		}

		public void SetLocalPosition(Vector3 pos)
		{
			this.topTrans.localPosition = pos;
		}

		public Vector3 GetLocalPosition()
		{
			return this.topTrans.localPosition;
		}

		public void SetDefaultDimension()
		{
			this.SetLocalPosition(new Vector3(0,0,0));
			this.bgWidget.width = MenuBG.DEFAULT_WIDTH;
			this.bgWidget.height = MenuBG.DEFAULT_HEIGHT;
		}
		public void SetDimension(int width, int height)
		{
			this.bgWidget.width = width;
			this.bgWidget.height = height;
		}
		public int[] GetDimension()
		{
			int[] ret = new int[2];
			ret[0] = this.bgWidget.width;
			ret[1] = this.bgWidget.height;
			return ret;
		}


		private void Show(Texture tex, bool colorFade)
		{
			this.bgTexObj.SetActive(true);
			this.SetTexture(tex);
			if (colorFade)
			{
				// A fade-in starts fully transparent and is raised by Update.
				this.bgWidget.alpha = 0;
				this.fadeMode = FadeMode.FadeIn;
			}else{
				this.fadeMode = FadeMode.None;
				this.bgWidget.alpha = 1;
			}
			// Every show resets position and size, discarding earlier SetLocalPosition or
			// SetDimension calls.
			this.SetDefaultDimension();

			//パーティクル
			if (this.particle != null)
			{
				this.particle.gameObject.SetActive(true);
			}
			
			this._bShow = true;
		}
		public void Hide(bool colorFade)
		{
			if (colorFade)
			{
				// The texture stays until Update finishes the fade-out and clears it.
				this.bgWidget.alpha = 1;
				this.fadeMode = FadeMode.FadeOut;
			}else{
				this.fadeMode = FadeMode.None;
				this.SetTexture(null);
				this.bgTexObj.SetActive(false);
			}

			//パーティクル
			if (this.particle != null)
			{
				this.particle.gameObject.SetActive(false);
			}

			this._bShow = false;
		}

		public void SetTexture(Texture tex)
		{
			this.bgTexture.mainTexture = tex;
		}
		public Texture GetTexture()
		{
			return this.bgTexture.mainTexture;
		}

		public void SetDepth(int depth)
		{
			this.uiPanel.depth = depth;
		}
		public int GetDepth()
		{
			return this.uiPanel.depth;
		}


		/**
			プレハブからインスタンスを作成
		**/
		public static MenuBG Create(GameObject go)
		{
			MenuBG ret = (MenuBG)go.AddComponent<MenuBG>();
			ret.Init();
			return ret;
		}
		private void Init() 
		{
			//プレハブの取得
			GameObject root = UIManager.instance.uiCamera.gameObject;
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/MenuBG.prefab");

			//ノード追加
			this.bgObj = NGUITools.AddChild(root, prefab);
		
			//ローカル値
			this.uiPanel = this.bgObj.GetComponent<UIPanel>();
			this.topTrans = this.bgObj.transform;
			Transform tex = this.topTrans.FindChild("Texture");
			this.bgTexObj = tex.gameObject;
			this.bgTexture = this.bgTexObj.GetComponent<UITexture>();
			this.bgWidget = this.bgTexObj.GetComponent<UIWidget>();

			//サイズ
			this.SetDefaultDimension();

			//自身を
			this.gameObject.SetActive(true);

			//非表示
			this.Hide(false);
		}

		#region common
		private void Start()
		{

		}
		private void Update()
		{
			switch(this.fadeMode)
			{
				case FadeMode.None:
				break;
				case FadeMode.FadeIn:
					// Alpha rises 2 units per second, so a fade takes about half a second; at 60
					// frames per second that is about 0.033 per frame over 30 frames.
					this.bgWidget.alpha += Time.deltaTime * 2.0f;
					if (this.bgWidget.alpha>= 1)
					{
						this.bgWidget.alpha = 1;
						this.fadeMode = FadeMode.None;
					}
				break;
				case FadeMode.FadeOut:
					this.bgWidget.alpha -= Time.deltaTime * 2.0f;
					if (this.bgWidget.alpha <= 0)
					{
						this.bgWidget.alpha = 0;
						this.fadeMode = FadeMode.None;
						// Clearing the texture completes the work Hide(true) deferred.
						this.SetTexture(null);
						this.bgTexObj.SetActive(false);
					}
				break;
			}
		}
		#endregion
	}
}
