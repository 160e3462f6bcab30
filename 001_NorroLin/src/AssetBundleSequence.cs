/*
 * Runs the asset-bundle update as a state machine that advances once per Update call. It asks the
 * server for manifest and language settings, compares the top-level manifest's MD5 with the one
 * saved on the last run, downloads only the changed manifests, then downloads changed bundles over
 * parallel requests. Update sends one request per state and moves to Wait; OnHttpSuccess and
 * OnPeekHttpFailed branch on lastStep, the state that sent the request, and choose the next state.
 * Finish stores every manifest MD5 and the top-level MD5, so a later run can skip unchanged work.
 */
using System.Collections.Generic;
using FOX3api;
using Torravan;

public class AssetBundleSequence : SequenceBase
{
	/// <summary>
	/// Passed to the base class, and also sets the size of m_downloadingItems.
	/// </summary>
	const int STREAM_SIZE = 8;//同時ダウンロード数

	/// <summary>
	/// Key in the version database's additionalData: Finish writes the top-level manifest MD5 here
	/// and CheckMotherOfManifestsMD5 reads it back.
	/// </summary>
	private const string MOTHER_OF_MANIFEST_MD5 = "mother_of_manifest_md5";
	/// <summary>
	/// Added to the top-level manifest URL to fetch its MD5 text before the manifest itself.
	/// </summary>
	private const string postfix_md5 = ".md5";

	/// <summary>
	/// アセットバンドルの状態遷移.
	/// </summary>
	private enum Step
	{
		Init = 0,
		GetManifestAndLocalizationConfig,		
		CheckMotherOfManifestsMD5,//クライアント側だけバージョンチェック
		DownloadMotherOfManifests,
		DownloadManifest,
		FinishManifest,
		WaitForStart,
		AssetBundleDownload,
		Wait,
		Finish,
	}

	// フィールド。.
	
	private Step _step;
	
	/// <summary>
	/// Holds the state from before the last assignment through step. Sending a request moves step
	/// to Wait, so this names the state that the response or error belongs to.
	/// </summary>
	private Step lastStep;
	
	/// <summary>
	/// Bundles still to download, filled by StartDownload. An item is dequeued only after a request
	/// for it has been accepted.
	/// </summary>
	private Queue<VersionManagerItem> m_needUpdateItemDefaults;

	/// <summary>
	/// One slot per parallel request, with index i matching httpSendRequestList[i]. A slot whose
	/// size is above zero is in flight, and completion sets that size back to zero.
	/// </summary>
	private VersionManagerItem[] m_downloadingItems;


	/// <summary>
	/// Manifests whose cached MD5 differs from the listed one. They are downloaded one at a time in
	/// list order, and Finish flushes their versions.
	/// </summary>
	private List<RequiredManifest> m_needDownloadManifests;
	/// <summary>
	/// Position in m_needDownloadManifests. It advances on each manifest success, and reaching
	/// Count ends the manifest stage.
	/// </summary>
	private int m_curProcessedManifestIndex;
	private string m_motherOfManifestsURL;//本体のバージョン取得先url
	private string m_motherOfManifestsMD5;//本体バージョンのmd5 DownloadMotherOfManifestsでゲット

	/// <summary>
	/// Hooks OnPeekHttpFailed to the single request and to each parallel request, so that errors
	/// can be handled according to the state that sent them.
	/// </summary>
	public AssetBundleSequence(UnityEngine.GameObject gameObject, System.Action<string> OnFindLateUpdateItem) : base(gameObject, STREAM_SIZE)
	{
		this.OnFindLateUpdateItem = OnFindLateUpdateItem;
		step = Step.Init;
		m_needUpdateItemDefaults = new Queue<VersionManagerItem>();
		m_needDownloadManifests = new List<RequiredManifest>();
		BundleResource.Clear();
		httpSendRequest.SetPeekFailedCallback(OnPeekHttpFailed);
		for (int i = 0; i < httpSendRequestList.Count; i++) {
		     httpSendRequestList[i].SetPeekFailedCallback(OnPeekHttpFailed);//これもセットしとこう
		}
	}
	
	private class RequiredManifest
	{
		public string ManifestName;
		public HttpGetMotherOfManifestResponse.ManifestInfo Info;
	}
	
	/// <summary>
	/// Every assignment records the previous state in lastStep, even when the new value is the same
	/// as the old one.
	/// </summary>
	private Step step 
	{
		get
		{
			return _step;
		}
		set
		{
			lastStep = _step;
			_step = value;
		}
	}

	private float nextSaveTime;
	
	private System.Action<string> OnFindLateUpdateItem;

	/// <summary>
	/// Acts only right after WaitForStart sets isReady and isSuccess. It clears isSuccess, resets
	/// the totals and sorts each bundle that needs an update by category, so totalSize counts only
	/// the queued default-category bundles.
	/// </summary>
	private void StartDownload()
	{
		if (isReady && isSuccess)
		{
			step = Step.AssetBundleDownload;
			isSuccess = false;
			message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.DownloadingData");
			
			DebugUtils.Log("Need to update: ");

			totalSize = 0;
			downloadedSize = 0;
			m_needUpdateItemDefaults.Clear();

			var list = SingletonMono<AssetBundleLoader>.instance.GetAssetBundleVersions();
			foreach (var pair in list)
			{
				foreach (var version in pair.Value.needUpdateList)
				{
					string scategory = AssetBundleLoader.GetAssetBundleCategory(version);
					switch (scategory)
					{
					case "bg":
						string name = version.name;
						// The leading slash is removed before the name goes to the callback; for
						// example "/x" becomes "x". Bundles in this category are never queued
						// here.
						if (name.StartsWith("/"))
						{
							name = name.Substring(1, name.Length - 1);
						}
						OnFindLateUpdateItem(name);
						break;
					
					case "jit":
						// これは本来なければならない.
						DebugUtils.LogError("Wrong category: " + version.name);
						break;
					
					default:
						// 今まで通り.
						totalSize += version.size;
						m_needUpdateItemDefaults.Enqueue(version);
						break;
					}
				}
			}
			
			// Every download starts with fresh slots; each slot is replaced when a bundle is sent
			// on its request.
			m_downloadingItems = new VersionManagerItem[STREAM_SIZE];
			for (var i = 0; i < m_downloadingItems.Length; i++)
			{
				m_downloadingItems[i] = new VersionManagerItem();
			}
		}
	}

	public override void Update()
	{
		switch (step)
		{
		case Step.Init:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() Init");
			message = SingletonMono<LocalizationProxy>.instance.GetKey("Download.GettingInfo");
			step = Step.GetManifestAndLocalizationConfig;
			ProfilerUtility.EndSample();
			break;
			
		case Step.GetManifestAndLocalizationConfig:
			{
				ProfilerUtility.BeginSample("AssetBundleSequence::Update() GetManifestAndLocalizationConfig");
				var dto = new DeviceInDto ();
				dto.clientVersion = "1.1.2";
				dto.eaDeviceId = NimbleInformationProxy.eaDeviceId;
				dto.deviceType = DeviceType.ANDROID;
				// The first-download flag is true when no client id has been stored yet.
				dto.isFirstTimeDownload = SingletonMono<UserData>.instance.clientId == null;
	
				DebugUtils.Log("GetManifestRequest");
				DebugUtils.Log("  isFirstTimeDownload:" + dto.isFirstTimeDownload);
				DebugUtils.Log("  clientVersion:" + dto.clientVersion);
				DebugUtils.Log("  deviceType:" + dto.deviceType);
	
				var result = httpSendRequest.Send<GetManifestOutDto>(HttpCommand.manifest, dto);
				// If the send is refused, step stays in this state and the request is sent again
				// on the next frame.
				if (result)
				{
					step = Step.Wait;
				}
				ProfilerUtility.EndSample();
			}
			break;
			
		case Step.CheckMotherOfManifestsMD5:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() CheckMotherOfManifestsMD5");
			// Asks for the MD5 text stored beside the top-level manifest. OnHttpSuccess compares
			// it with the value saved by an earlier Finish.
			TrySendHTTPRequest<HttpResponseText>(m_motherOfManifestsURL + postfix_md5, string.Empty);
			ProfilerUtility.EndSample();
			break;
			
		case Step.DownloadMotherOfManifests:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() DownloadMotherOfManifests");
			TrySendHTTPRequest<HttpGetMotherOfManifestResponse>(m_motherOfManifestsURL, string.Empty);
			ProfilerUtility.EndSample();
			break;
		
		case Step.DownloadManifest:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() DownloadManifest");
			// Manifests are fetched one per round trip. With three to fetch, indices 0, 1 and 2
			// are requested, then index 3 reaches Count and the sequence moves on. With none, it
			// moves on at once.
			if (m_curProcessedManifestIndex >= m_needDownloadManifests.Count)
			{
				step = Step.FinishManifest;
			}
			else
			{
				var manifestUrl = m_needDownloadManifests [m_curProcessedManifestIndex].Info.url;
				TrySendHTTPRequest<HttpGetAssetManifestResponse>(manifestUrl, string.Empty);
				ProfilerUtility.EndSample();
				break;
			}
			break;
					
		case Step.FinishManifest:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() FinishManifest");
			// Reached both after the full manifest path and after the cached-MD5 shortcut.
			SingletonMono<AssetBundleLoader>.instance.DeleteOutOfDateFiles();
			step = Step.WaitForStart;
			ProfilerUtility.EndSample();
			break;
			
		case Step.WaitForStart:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() WaitForStart");
			// Sets the two flags that StartDownload checks, so the bundle stage begins within this
			// same call.
			isReady = true;
			isSuccess = true;
			StartDownload();
			ProfilerUtility.EndSample();
			break;
			
		case Step.AssetBundleDownload:
			{
                ProfilerUtility.BeginSample("AssetBundleSequence::Update() AssetBundleDownload");
                // With no network, nothing is sent this frame.
                if (SingletonMono<SceneDownload>.instance.CheckNetwork() == false)
                {
                    break;
                }
				
				// The sequence is done only when nothing is queued and every slot has size zero.
				if (m_needUpdateItemDefaults.Count <= 0 && !IsDownloading())
				{
					step = Step.Finish;
					break;
				}
				
				downloadingSize = 0;
				for (var i = 0; i < httpSendRequestList.Count; i++)
				{
					// A request is reused once its previous transfer has finished successfully.
					// The item is peeked rather than dequeued, so a refused send leaves it queued
					// for the next frame.
					if (httpSendRequestList[i].isFinish && httpSendRequestList[i].isSuccess && m_needUpdateItemDefaults.Count > 0)
					{
						var updateData = m_needUpdateItemDefaults.Peek();
						string name = updateData.name;
						DebugUtils.Log("Download Start:" + name);
						
						string url = SingletonMono<AssetBundleLoader>.instance.TryGetAssetBundleURL(name);

						bool result = httpSendRequestList[i].Get<HttpResponseBinary>(url, name);
						if (result)
						{
							m_downloadingItems[i] = new VersionManagerItem(updateData);
							m_needUpdateItemDefaults.Dequeue();
							// Assigning the same step again also sets lastStep to
							// AssetBundleDownload, which OnHttpSuccess and OnPeekHttpFailed need
							// in order to route bundle responses and errors.
							step = Step.AssetBundleDownload;
						}
					}

					// Bytes in flight are estimated as size times progress; for example, a
					// 2000-byte bundle at progress 0.25 adds 500.
					downloadingSize += (int)((float)m_downloadingItems[i].size * httpSendRequestList[i].progress);
				}
				ProfilerUtility.EndSample();
			}
			
			break;
			
		case Step.Wait:
			break;

		case Step.Finish:
			ProfilerUtility.BeginSample("AssetBundleSequence::Update() Finish");
			isFinish = true;
			isSuccess = true;

			// Writes each downloaded manifest's MD5 and then the top-level MD5 before saving, so
			// the next run's check can skip the manifest stage when nothing has changed. Step is
			// left unchanged here.
			foreach (var req in m_needDownloadManifests)
			{
				SingletonMono<AssetBundleLoader>.instance.FlushVersion(req.ManifestName, req.Info.md5);
			}

			VersionDatabase db = VersionData.GetDatabase();
			db.additionalData[MOTHER_OF_MANIFEST_MD5] = m_motherOfManifestsMD5;

			VersionData.GetInstance().Save();

			ProfilerUtility.EndSample();
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Moves to Wait only when the request is accepted; otherwise the current state sends it again
	/// on the next frame.
	/// </summary>
	private void TrySendHTTPRequest<T>(string url, string command) where T : BaseDto, new()
	{
		var result = httpSendRequest.Get<T>(url, command);
		if (result)
		{
			step = Step.Wait;
		}
	}
	
	public override void OnHttpSuccess(BaseDto param)
	{
		// Branches on lastStep because step is already Wait, or AssetBundleDownload for bundles,
		// by the time a response arrives.
		switch (lastStep)
		{
		case Step.GetManifestAndLocalizationConfig:
		{
			var result = param as GetManifestOutDto;

			DebugUtils.Log("GetManifestSuccess");
		
			var lang = SingletonMono<LocalizationProxy>.instance.CurrentLanguage.ToString();
			
			var supportedLanguage = result.supportedLanguages;
			var hit = false;
			// Keeps the current language if the server lists it; otherwise the server's default
			// language is used and becomes the current one.
			for (int i = 0; i < supportedLanguage.Count; i++)
			{
				if (supportedLanguage[i].name == lang)
				{
					// サポート言語一致.
					hit = true;
					break;
				}
			}

			if (!hit)
			{
				lang = result.defaultLanguage.name;
			}

			// For example, a base of "manifests/{lang}" with lang "English" gives
			// "manifests/English". The news URL is the entry for that language if one exists,
			// otherwise the general URL.
			m_motherOfManifestsURL = result.manifestUrlBase.Replace("{lang}", lang);
			DebugUtils.LogInfo("  manifestUrl:" + m_motherOfManifestsURL);
			SingletonMono<LocalizationProxy>.instance.SetCurrentLanguage(lang);
			
			var url = result.downloadNewsUrls != null && result.downloadNewsUrls.ContainsKey(lang) ? result.downloadNewsUrls[lang] : result.downloadNewsUrl;
			
			SingletonMono<SceneDownload>.instance.ShowNews(url);

			step = Step.CheckMotherOfManifestsMD5;
			break;
		}

		case Step.CheckMotherOfManifestsMD5:
			var md5text = param as HttpResponseText;
			m_motherOfManifestsMD5 = md5text.text;
			
			string previousMD5 = null;
			VersionDatabase db = VersionData.GetDatabase();
			bool has = db.additionalData.TryGetValue(MOTHER_OF_MANIFEST_MD5, out previousMD5);
			// A match means this same top-level manifest was fully processed before, so all
			// versions are imported from cache and manifest downloads are skipped. A missing key
			// or a different value leads to the full download.
			if (has && previousMD5 == m_motherOfManifestsMD5)
			{
				// 本体に使われているマニフェストとキャッシュのマニフェストのMD5が同じなので、残りの全ファイルを取る必要はなくなっていることになる
				SingletonMono<AssetBundleLoader>.instance.ImportAllVersionsFromCache();
				step = Step.FinishManifest;
			}
			else
			{
				step = Step.DownloadMotherOfManifests;
			}
			break;

		case Step.DownloadMotherOfManifests:
		{
			var motherOfManifests = param as HttpGetMotherOfManifestResponse;

			AssetBundleLoader abloader = SingletonMono<AssetBundleLoader>.instance;
			abloader.ClearOutOfDateManifests(motherOfManifests.MoM);
			abloader.SetAssetBundleConfig(motherOfManifests.asset_bundle_config);

			m_needDownloadManifests.Clear();
			foreach (var kvp in motherOfManifests.MoM)
			{
				var manifestName = kvp.Key;
				var requiredMain = kvp.Value;

				var eachMD5 = abloader.GetCachedVersionMD5(manifestName);
				// A cached MD5 equal to the listed one brings in versions from cache; any other
				// manifest is queued for download.
				if (eachMD5 == requiredMain.md5)
				{
					// キャッシュにあるので、このアセットバンドルマニフェストはダウンロードしない
					abloader.ImportVersionsFromCache(manifestName);
				}
				else
				{
					// このファイルをダウンロードしよう
					var req = new RequiredManifest();
					req.ManifestName = manifestName;
					req.Info = requiredMain;
					m_needDownloadManifests.Add(req);
				}
			}

			step = Step.DownloadManifest;
		}
		break;

		case Step.DownloadManifest:
		
			// The index advances only here, so each success uses the manifest that
			// DownloadManifest requested.
			DebugUtils.Assert(m_curProcessedManifestIndex < m_needDownloadManifests.Count);
			
			DebugUtils.Log("AssetBundleManifestDownloadSuccess");
			var manifest = param as HttpGetAssetManifestResponse;
			var req_ = m_needDownloadManifests[m_curProcessedManifestIndex];
			SingletonMono<AssetBundleLoader>.instance.ImportVersions(manifest, req_.ManifestName, req_.Info);
		
			m_curProcessedManifestIndex++;
			step = Step.DownloadManifest;
			break;
			
		case Step.AssetBundleDownload:
			var resultBinary = param as HttpResponseBinary;

			DebugUtils.Log("AssetBundleDownloadSuccess : name: " + resultBinary.name + " size:" + resultBinary.bytes.Length);

			// The name is kept unstripped because the slots hold the name as it was queued,
			// possibly with a leading slash, while the file is saved without the slash.
			string backupName = resultBinary.name;
			
			if (resultBinary.name.StartsWith("/"))
			{
				resultBinary.name = resultBinary.name.Substring(1);
			}
			
			BundleResource.SaveAndSetNoBackupFlag(resultBinary.name, resultBinary.bytes);
			
			downloadingSize = 0;
			// The finished slot's version is updated and its size set to zero, which frees it for
			// IsDownloading. Progress for the other slots is summed again.
			for (var i = 0; i < m_downloadingItems.Length; i++)
			{
				if (m_downloadingItems[i].name == backupName)
				{
					SingletonMono<AssetBundleLoader>.instance.UpdateVersion(m_downloadingItems[i].name);
					m_downloadingItems[i].size = 0;
				}
				else
				{
					downloadingSize += (int)((float)m_downloadingItems[i].size * httpSendRequestList[i].progress);
				}
			}
			
			step = Step.AssetBundleDownload;
			// Adds the bytes actually received, not the listed size.
			downloadedSize += resultBinary.bytes.Length;
			break;
		}
	}
	
	/// <summary>
	/// True while any slot still has a size above zero.
	/// </summary>
	private bool IsDownloading()
	{
		var length = m_downloadingItems.Length;
		for (var i = 0; i < length; i = (i + 1))
		{
			if (m_downloadingItems[i].size > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// During the manifest request, a maintenance error with details shows the maintenance screen
	/// and is marked IGNORE. During bundle downloads every error is marked CUSTOM, so OnHttpFailed
	/// reports it. All other cases return null.
	/// </summary>
	private HttpResponseError OnPeekHttpFailed(HttpResponseError err)
	{
		switch (lastStep)
		{
		case Step.GetManifestAndLocalizationConfig:
			if (err.type == "MAINTENANCE" && !string.IsNullOrEmpty(err.details))
			{
				// メンテナンス情報の表示、アプリ終了.
				var json = err.details;
				SingletonMono<SceneDownload>.instance.ShowMaintenance(json);

				err.handling = HttpResponseError.Handling.IGNORE;
				return err;
			}
			break;
		
		case Step.AssetBundleDownload:
			DebugUtils.Log("AssetBundleDownloadFailed");
		
			err.handling = HttpResponseError.Handling.CUSTOM;
			return err;
		}
		
		return null;
	}

	/// <summary>
	/// Only errors marked CUSTOM, as bundle failures are, set errorMessage and isError.
	/// </summary>
	public override void OnHttpFailed(BaseDto param)
	{
		var result = param as HttpResponseError;
		if (result.handling == HttpResponseError.Handling.CUSTOM)
		{
			DebugUtils.Log("  type:" + result.type);
			DebugUtils.Log("  message:" + result.message);
			DebugUtils.Log("  details:" + result.details);
			DebugUtils.Log("  handling:" + result.handling);

			errorMessage = result.message;
			isError = true;
		}
	}
}
