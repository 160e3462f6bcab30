/*
 * Init gathers each BannerProperty's URL, hands the URLs to ImagePool to download, and registers
 * the tap handler on the host. When ImagePool reports completion, OnDownloaded builds a
 * ButtonInPage that cycles the images, or re-inits an existing one. IsDownloadCompleted stays
 * false from Init until that callback. A tap resolves the property under the current page index
 * and runs one action: the web view dialog first, then onPressed, then a scene change through
 * SceneHome.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

namespace RendaLor
{
	/// <summary>
	/// Banner on a host object: its images are downloaded through ImagePool, then shown in turn
	/// with a cross-fade; a tap opens the banner's web page or reports the banner as pressed.
	/// </summary>
	public class Banner : MonoBehaviour
	{
		/// <summary>
		/// param receives the pressed BannerProperty itself.
		/// </summary>
		public delegate void CallbackOnPressed(ConfigRedirectType redirectType, object param);

		public class Options
		{
			public List<BannerProperty> bannerProperties;
			/// <summary>
			/// Used only when no web view opened and onPressed is null.
			/// </summary>
			public bool autoExecSceneChange = true;
			/// <summary>
			/// When true and the property has a web view, the web view is opened instead of calling
			/// onPressed.
			/// </summary>
			public bool autoExecWebView = true;
			public CallbackOnPressed onPressed;
			/// <summary>
			/// Seconds each image stays up; rotation only happens with two or more banners.
			/// </summary>
			public float intervalSec = 3.0f;
		}

		/// <summary>
		/// Child names handed to ButtonInPage for the shown image and the image fading in.
		/// </summary>
		private const string MAIN_TEXTURE = "Texture";
		private const string FADE_TEXTURE = "FadeTexture";

		private Options options;
		private ButtonInPage buttonInPage;
		private bool isDownloadCompleted;

		public bool IsDownloadCompleted
		{
			get { return isDownloadCompleted; }
		}

		public static Banner Create(GameObject host, Options options)
		{
			Banner banner = GameObjectHelper.TryAddComponent<Banner>(host);
			banner.Init(options);
			return banner;
		}

		private void Init(Options options)
		{
			this.options = options;
			if (options.bannerProperties == null)
			{
				// An empty list replaces null so the Count checks here and in GetNowBannerProperty
				// cannot throw.
				options.bannerProperties = new List<BannerProperty>();
			}
			isDownloadCompleted = false;

			if (options.bannerProperties.Count == 0)
			{
				// With no banners the host is hidden and marked complete, so a caller polling
				// IsDownloadCompleted is not left waiting.
				gameObject.SetActive(false);
				isDownloadCompleted = true;
				return;
			}
			gameObject.SetActive(true);

			// URLs keep bannerProperties order, so page n on screen maps to property n in
			// GetNowBannerProperty.
			string[] urls = new string[options.bannerProperties.Count];
			for (int i = 0; i < urls.Length; i++)
			{
				urls[i] = options.bannerProperties[i].GetUrl();
			}
			SingletonMono<ImagePool>.instance.PrepareDownload(urls);
			SingletonMono<ImagePool>.instance.StartDownload(OnDownloaded);

			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(gameObject, OnClickBanner, null);
		}

		/// <summary>
		/// Starts the banner rotation once every image is on disk.
		/// </summary>
		private void OnDownloaded()
		{
			// Unity's == treats a destroyed component as null, so a download finishing after the
			// banner was destroyed is ignored.
			if (this == null)
			{
				return;
			}
			string[] urls = new string[options.bannerProperties.Count];
			for (int i = 0; i < urls.Length; i++)
			{
				urls[i] = options.bannerProperties[i].GetUrl();
			}
			ButtonInPage.Param param = new ButtonInPage.Param();
			param.textureNameTbl = urls;
			param.startIndex = 0;
			param.autoChange = urls.Length > 1;
			param.intervalSec = options.intervalSec;
			param.mainTextureName = MAIN_TEXTURE;
			param.fadeTextureName = FADE_TEXTURE;
			// A repeated download re-inits the existing ButtonInPage instead of creating a second
			// one.
			if (buttonInPage == null)
			{
				buttonInPage = ButtonInPage.Create(gameObject, param);
			}
			else
			{
				buttonInPage.Init(param);
			}
			isDownloadCompleted = true;
		}

		public BannerProperty GetNowBannerProperty()
		{
			if (options == null || options.bannerProperties.Count == 0)
			{
				return null;
			}
			// Before the download finishes there is no ButtonInPage, so the first banner is used.
			int index = (buttonInPage != null) ? buttonInPage.nowIndex : 0;
			if (index < 0 || index >= options.bannerProperties.Count)
			{
				return null;
			}
			return options.bannerProperties[index];
		}

		private void OnClickBanner(object param)
		{
			BannerProperty property = GetNowBannerProperty();
			if (property == null)
			{
				return;
			}
			string webView = property.GetWebView();
			// Each branch returns, so at most one of web view, onPressed or scene change runs per
			// tap.
			if (options.autoExecWebView && !string.IsNullOrEmpty(webView))
			{
				InfoWebViewDialog.InitParam initParam = InfoWebViewDialog.InitParam.Create(
					InfoWebViewDialog.InitParam.defaultSize,
					property.GetTitleText(),
					LocalizationProxy.instance.GetKey("Common.Close"),
					OnClickWebViewClose,
					webView,
					true);
				InfoWebViewDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneGameObject(), initParam);
				return;
			}
			if (options.onPressed != null)
			{
				options.onPressed(property.GetRedirectType(), property);
				return;
			}
			if (options.autoExecSceneChange)
			{
				GameObject sceneObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
				// The scene change only happens when the current scene object carries a SceneHome;
				// otherwise the tap does nothing.
				SceneHome home = (sceneObject != null) ? sceneObject.GetComponent<SceneHome>() : null;
				if (home != null)
				{
					home.ExecFromBannerRedirectType(property.GetRedirectType(), property);
				}
			}
		}

		private void OnClickWebViewClose(object param)
		{
			DialogBase.CurrentClose();
		}
	}
}
