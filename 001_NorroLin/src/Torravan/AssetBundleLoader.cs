using FOX3api;
using Pathfinding.Serialization.JsonFx;
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Bundle resource management, etc.
// Data management such as downloads are responsible for AssetBundleDownloader, AssetVersionManager
namespace Torravan
{
	/// <summary>
	/// Owns one downloader, one MetaData and one Loader, and ticks all three every frame in Update.
	/// </summary>
	public class AssetBundleLoader : SingletonMono<AssetBundleLoader>
	{
		private AssetBundleDownloader m_downloader; // Main logic of downloading
		
		// sub divided (don't break code if possible)
		private MetaData metaData = new MetaData(); // Ancillary asset bundle management and URL determination
		private Loader loader = new Loader(); // Reading of actual asset bundle

		// otherwise
		public bool NotifyUserOnErrorForBackGroundItems { private get; set; }
		/// <summary>
		/// Key of the older config format. It is only read, to detect data left by that format.
		/// </summary>
		private const string ASSETBUNDLE_CONFIG_OLD = ".config";
		private const string ASSETBUNDLE_CONFIG = "AssetBundleConfigV1.1";

		public static string GetAssetBundleCategory(VersionManagerItem item)
		{
			// Lower-casing means the category lookup ignores case in the bundle name.
			string name = item.name.ToLower();

			// There is a bundle that begins with '/', but normally it is not
			// Since bundle categories should be the same regardless, if there is '/' erase it before comparison.
			if (name.StartsWith("/"))
			{
				// For example, "/ui_common" becomes "ui_common" before the category lookup.
				name = name.Substring(1, name.Length - 1);
			}

			return BundleResource.GetCategoryByAssetBundleName(name);
		}

		// Create for AddComponent
		public static AssetBundleLoader Create(GameObject go)
		{
			AssetBundleLoader com = go.AddComponent<AssetBundleLoader>();
			return com;
		}
		
		public override void Awake()
		{
			base.Awake();
			CreateDownloader();
		}

		/// <summary>
		/// Assumes Awake already ran, because m_downloader is only created there.
		/// </summary>
		public void OnDestroy()
		{
			m_downloader.Destroy();
		}
		
		// Update method
		private void Update()
		{
			// Order per frame: the downloader first, so a finished download can queue a version
			// update that MetaData.Update may save in the same frame.
			ProfilerUtility.BeginSample("AssetBundleLoader::Update() Downloader");
			m_downloader.Update();
			ProfilerUtility.EndSample();

			ProfilerUtility.BeginSample("AssetBundleLoader::Update() InnerLoader");
			loader.Update(this);
			ProfilerUtility.EndSample();

			ProfilerUtility.BeginSample("AssetBundleLoader::Update() MetaData");
			metaData.Update();
			ProfilerUtility.EndSample();
		}
		
		private void CreateDownloader()
		{
			// The downloader resolves URLs through the manifest map, so a bundle that belongs to
			// no imported manifest gets a null URL.
			m_downloader = new AssetBundleDownloader(this, TryGetAssetBundleURL);
			m_downloader.OnExecuteCallback = delegate (string assetBundleName)
			{
				// The downloader reports the name without the slash, but version items are keyed
				// with a leading slash, so one is added back here.
				metaData.UpdateVersion("/" + assetBundleName);
			};
		}

		public void CancelDownload()
		{
			if (m_downloader != null)
			{
				// A canceled download is dropped by replacing the downloader. The old instance is
				// destroyed first so that two are never live at once.
				m_downloader.Destroy();
			}
			CreateDownloader();
		}

		public int GetNumDownloadRemaining()
		{
			return m_downloader.GetNumDownloadRemaining();
		}

		public int GetSizeDownloadRemaining()
		{
			return m_downloader.GetSizeDownloadRemaining();
		}

		public bool IsDownloadingFileRemaining()
		{
			return GetNumDownloadRemaining() > 0;
		}
		
		// Calls from Title (HomeScene) ------------------

		// Background DL enabled flag setting. Initialization is done by AssetBundleDownloader
		public void EnableBackGroundDownload(bool bgDownloadEnabled)
		{
			m_downloader.EnableBackGroundDownload(bgDownloadEnabled);
		}

		// Download from background
		public void DownloadOnBackground(List<string> assetBundleNames)
		{
			m_downloader.DownloadOnBackground(assetBundleNames);
		}

		// Executed when you want to download immediately
		public void Download(string assetBundleName, Action onDownload)
		{
			m_downloader.Download(assetBundleName, onDownload, false);
		}

		public DialogBase CreateNotEnoughStorageDialog(GameObject go, SimpleButtonBase.buttonCallBack callback)
		{
			return m_downloader.CreateNotEnoughStorageDialog(go, callback);
		}

		public IDictionary<string, AssetVersionManager> GetAssetBundleVersions()
		{
			return metaData.GetAssetBundleVersions();
		}

		// If there is an unnecessary version of the asset bundle, delete
		public void DeleteOutOfDateFiles()
		{
			metaData.DeleteOutOfDateFiles();
		}

		public void ImportAllVersionsFromCache()
		{
			metaData.ImportAllVersionsFromCache();
		}

		public void ClearOutOfDateManifests(Dictionary<string, HttpGetMotherOfManifestResponse.ManifestInfo> manifestDic)
		{
			metaData.ClearOutOfDateManifests(manifestDic);
		}

		public static bool HasOldVersionData()
		{
			// True if the older config key still holds a non-empty value.
			return !string.IsNullOrEmpty(VersionManager.GetAdditionalData(ASSETBUNDLE_CONFIG_OLD));
		}

		public void SetAssetBundleConfig(AssetBundleConfig config)
		{
			BundleResource.SetConfig(config);
			// The config is applied in memory and also cached as JSON, so that
			// TrySetAssetBundleConfig can restore it at the next startup.
			string json = JsonWriter.Serialize(config);
			VersionManager.SetAdditionalData(ASSETBUNDLE_CONFIG, json);
		}

		public int GetAssetBundleSize(string assetBundleName)
		{
			// Sizes are looked up by the slash-prefixed name, the same form used for version
			// items.
			return metaData.GetAssetBundleSize("/" + assetBundleName);
		}

		public string GetCachedVersionMD5(string manifestName)
		{
			return metaData.GetCachedVersionMD5(manifestName);
		}

		public void FlushVersion(string manifestName, string md5)
		{
			metaData.FlushVersion(manifestName, md5);
		}
		
		public void ImportVersionsFromCache(string manifestName)
		{
			metaData.ImportVersionsFromCache(manifestName);
		}

		public void ImportVersions(HttpGetAssetManifestResponse res, string manifestName, HttpGetMotherOfManifestResponse.ManifestInfo manifestInfo)
		{
			metaData.ImportVersions(res, manifestName, manifestInfo);
		}

		// Call when download is completed (complete loading)
		public void UpdateVersion(string assetBundleNameWithSlash)
		{
			metaData.UpdateVersion(assetBundleNameWithSlash);
		}

		// Returns url if you can get it from the bundle name
		public string TryGetAssetBundleURL(string assetBundleNameWithSlash)
		{
			return metaData.TryGetAssetBundleURL(assetBundleNameWithSlash);
		}
		
		// Actually read - ---------------------------------

		public static string ToRealPath(string assetBundleName)
		{
			// Plain concatenation, so the file root must already end with a separator.
			return FileUtils.AssetBundleFileRoot + assetBundleName;
		}


		// It will call the corresponding methods of Loader according to the situation
		public void Load(string assetBundleName, Action<AssetBundle> callback)
		{
			loader.Load(ToRealPath(assetBundleName), callback);
		}

		public AssetBundle LoadImmediate(string assetBundleName)
		{
			return loader.LoadImmediate(ToRealPath(assetBundleName));
		}

		public void Save(string assetBundleName, bool isCompressed, byte[] data)
		{
			loader.Save(ToRealPath(assetBundleName), isCompressed, data);
		}

		public void SetNoBackupFlag(string assetBundleName, bool isCompressed)
		{
			loader.SetNoBackupFlag(ToRealPath(assetBundleName), isCompressed);
		}

		public void SaveAndSetNoBackupFlag(string assetBundleName, bool isCompressed, byte[] data)
		{
			loader.SaveAndSetNoBackupFlag(ToRealPath(assetBundleName), isCompressed, data);
		}

		public bool Exists(string assetBundleName)
		{
			return loader.Exists(ToRealPath(assetBundleName));
		}

		public void Delete(string assetBundleName)
		{
			loader.Delete(ToRealPath(assetBundleName));
		}
		
		/// <summary>
		/// Tracks one AssetVersionManager per manifest, maps each bundle to its manifest, and
		/// batches the version saves.
		/// </summary>
		private class MetaData
		{
			// Version management by asset bundle
			private Dictionary<string, AssetVersionManager> m_assetBundleVersions = new Dictionary<string, AssetVersionManager>();

			// Information on which bundle of Manifest is
			private BundleToManifestData m_bundleToManifestData = new BundleToManifestData();

			// Whether or not a flag that you want to save
			private HashSet<string> m_versionSaveRequests = new HashSet<string>();
			// Reason for this feature:
			// Because we don't want to save N times per N files, we want to save once per one manifest update
			private float m_lastManifestSaveTime;
			// Minimum time between saves of manifests
			private const float MANIFEST_SAVE_PADDING_TIME = 3.0f;

			// For downloading
			private const string ASSETBUNDLE_MD5 = ".md5";
			private const string ASSETBUNDLE_URL = ".url";

			private const string ASSETBUNDLE_VERSION_PREFIX = "AssetBundleV1.1_";
			
			/// <summary>
			/// Saves at most one manifest per call, and only after more than 3 seconds have passed
			/// since the last save. Ten queued manifests therefore take over 30 seconds to flush.
			/// </summary>
			public void Update()
			{
				if (m_versionSaveRequests.Count <= 0)
				{
					return;
				}
				float time = Time.time;
				// Time.time starts at 0 and m_lastManifestSaveTime starts at 0, so nothing is
				// saved during roughly the first 3 seconds of play.
				if (time - m_lastManifestSaveTime <= MANIFEST_SAVE_PADDING_TIME)
				{
					return;
				}
				// Get one save request manifest name
				var itr = m_versionSaveRequests.GetEnumerator();
				itr.MoveNext();
				string nameWithSlash = itr.Current;
				AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(nameWithSlash);

				// Save before removing from save request set
				assetBundleVm.Save(true);
				// The request is removed only after Save returns, so a save that throws keeps the
				// manifest queued for the next try.
				m_versionSaveRequests.Remove(nameWithSlash);
				m_lastManifestSaveTime = time;
			}
			
			// Dictionary<manifestName, AssetVersionManager>
			public IDictionary<string, AssetVersionManager> GetAssetBundleVersions()
			{
				return m_assetBundleVersions;
			}

			// Returns url if you can get it from the bundle name
			public string TryGetAssetBundleURL(string assetBundleNameWithSlash)
			{
				// A bundle is mapped to a manifest only after ImportVersions runs, or after
				// ImportVersionsFromCache runs with a cached URL.
				string manifestName = m_bundleToManifestData.TryGetManifestName(assetBundleNameWithSlash);

				// Returns null immediately when manifestName is null
				// Indicates that this file should not be downloaded at this point in time
				if (string.IsNullOrEmpty(manifestName))
				{
					return null;
				}

				// Return URL
				string ret = VersionManager.GetAdditionalData(manifestName + ASSETBUNDLE_URL);
				return ret;
			}
			
			// At the time of manifest reception
			public void ImportVersions(HttpGetAssetManifestResponse res, string manifestName, HttpGetMotherOfManifestResponse.ManifestInfo manifestInfo)
			{
				ProfilerUtility.BeginSample("ImportVersions");
				DebugUtils.Assert(null != res.resources, string.Empty);
				
				string url = res.url;

				AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(manifestName);
				// Import clears the pending-delete set before it adds the new items.
				assetBundleVm.Import(res.resources);
				// The URL is stored before the bundle map is built, so every mapped bundle can
				// resolve a URL.
				VersionManager.SetAdditionalData(manifestName + ASSETBUNDLE_URL, url);
				assetBundleVm.Save(true);

				UpdateBundleToManifestData(assetBundleVm.GetItems(), manifestName);
				ProfilerUtility.EndSample();
			}

			// All the files of cachihe are read into memory.
			// To be called at startup
			public void ImportAllVersionsFromCache()
			{
				// Set to bundle setting
				TrySetAssetBundleConfig();

				// Get AssetBundle Manifest name
				List<string> manifestList = new List<string>();
				// Only manifests that already have a saved version list are imported. A manifest
				// that was never saved is not seen here.
				FillWithCachedAssetBundleManifests(manifestList);

				foreach (var manifestName in manifestList)
				{
					ImportVersionsFromCache(manifestName);
				}
			}

			// All managed manifest versions names of the fill<string>
			// Built with cache as the maximum
			private void FillWithCachedAssetBundleManifests(List<string> manifestList)
			{
				manifestList.Clear();
				Dictionary<string, List<VersionManagerItem>>.Enumerator itr = VersionData.GetDatabase().versionList.GetEnumerator();
				while (itr.MoveNext())
				{
					string versionKey = itr.Current.Key;
					// Exclude if all except AssetBundle version name
					if (!versionKey.StartsWith(ASSETBUNDLE_VERSION_PREFIX))
					{
						continue;
					}
					// Get manifest name from ASSETBUNDLE_VERSION_PREFIX + manifestName
					string manifestName = versionKey.Remove(0, ASSETBUNDLE_VERSION_PREFIX.Length);
					manifestList.Add(manifestName);
				}
			}

			// manifest filename is included in manifestDic
			// Remove those that are not included manifestName (cache)
			public void ClearOutOfDateManifests(Dictionary<string, HttpGetMotherOfManifestResponse.ManifestInfo> manifestDic)
			{
				List<string> fileManifestList = new List<string>();
				FillWithCachedAssetBundleManifests(fileManifestList);

				foreach (var manifestName in fileManifestList)
				{
					// Only the saved version data is deleted. Bundle files on disk and any manager
					// already in m_assetBundleVersions stay as they are.
					if (!manifestDic.ContainsKey(manifestName))
					{
						DebugUtils.LogInfo("Deleting versions for manifest: " + manifestName);
						VersionManager.DeleteVersionManager(ASSETBUNDLE_VERSION_PREFIX + manifestName);
					}
				}
			}

			// Reads all files in the cache + reads all json into memory
			// Done together with TryGetAssetBundleURL
			public void ImportVersionsFromCache(string manifestName)
			{
				ProfilerUtility.BeginSample("ImportVersionsFromCache");
				// You can also use this when versions other than bundle version
				// TryGetAssetBundleURL includes this feature (SetAssetBundleConfig ())
				TrySetAssetBundleConfig();

				AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(manifestName);
				assetBundleVm.Reimport();

				string assetBundleURL = VersionManager.GetAdditionalData(manifestName + ASSETBUNDLE_URL);

				// whether there is one at the time of reading the cache S Has no URL
				if (!string.IsNullOrEmpty(assetBundleURL))
				{
					UpdateBundleToManifestData(assetBundleVm.GetItems(), manifestName);
				}
				else
				{
					// It is an exceptional case if URL can not be acquired when cache is out (displayed on log during development)
					// But in case of Release you do not need AssertionException
					// (Even if this happens, the subsequent API call will read again)
					DebugUtils.LogError("ImportVersionsFromCache failed to find assetBundleURL for: " + manifestName);
				}
				ProfilerUtility.EndSample();
			}
			
			// Is it in list of hard-to-delete bundles?
			private bool IsAssetBundleExists(VersionManagerItem item)
			{
				string name = item.name;
				if (name.StartsWith("/"))
				{
					name = name.Substring(1);
				}
				// The slash is stripped because the file lookup uses names without it.
				return BundleResource.AssetBundleFileExists(name);
			}
			
			// Check if the asset bundle is in the category of init or bg
			// Immediately set a different category as needDelete, 0
			private bool NeedSyncItemNow(VersionManagerItem item)
			{
				string category = GetAssetBundleCategory(item);
				// Only the "init" and "bg" categories are queued for update. Items in other
				// categories with a file on disk are queued for deletion instead.
				return ((category == "init")
					|| (category == "bg"));
			}
			
			// Only if cache is known
			private void TrySetAssetBundleConfig()
			{
				AssetBundleConfig config = TryGetCachedAssetBundleConfig();
				// Asserts that the config is not null but still passes the value on, so a missing
				// or unparsable cache results in SetConfig(null).
				DebugUtils.Assert(null != config, string.Empty);
				BundleResource.SetConfig(config);
			}

			// Create version management for each asset bundle
			private AssetVersionManager GetOrAddAssetBundleVersionManager(string manifestName)
			{
				AssetVersionManager vm = null;
				// AssetBundle version Management
				if (m_assetBundleVersions.ContainsKey(manifestName))
				{
					vm = m_assetBundleVersions[manifestName];
				}
				else
				{
					string name = ASSETBUNDLE_VERSION_PREFIX + manifestName;
					// The version data is keyed by prefix plus manifest name.
					// FillWithCachedAssetBundleManifests depends on that prefix.
					vm = new AssetVersionManager(name, NeedSyncItemNow, IsAssetBundleExists);
					m_assetBundleVersions.Add(manifestName, vm);
				}
				return vm;
			}

			private static AssetBundleConfig TryGetCachedAssetBundleConfig()
			{
				var contents = VersionManager.GetAdditionalData(ASSETBUNDLE_CONFIG);
				if (string.IsNullOrEmpty(contents))
				{
					return null;
				}

				AssetBundleConfig ret = null;
				try
				{
					// A parse failure is logged and null is returned, the same result as an empty
					// cache.
					ret = JsonParser.Deserialize<AssetBundleConfig>(contents);
				}
				catch (Exception e)
				{
					DebugUtils.LogError("Invalid asset bundle config: " + e);
				}

				return ret;
			}
			
			// Get MD 5 flag of cache
			public string GetCachedVersionMD5(string manifestName)
			{
				return VersionManager.GetAdditionalData(manifestName + ASSETBUNDLE_MD5);
			}
			
			// Update AssetBundle Manifest Name Get Information
			// * Manifest changed from List to Dictionary for calls
			private void UpdateBundleToManifestData(IEnumerable<VersionManagerItem> items, string manifestName)
			{
				var itr = items.GetEnumerator();
				while (itr.MoveNext())
				{
					// If a bundle appears in several manifests, the mapping of the last manifest
					// added is the one kept.
					m_bundleToManifestData.AddAssetBundleName(itr.Current.name, manifestName);
				}
			}
			
			// Delete bundle file
			public void DeleteOutOfDateFiles()
			{
				// delete each asset bundle
				var e = m_assetBundleVersions.GetEnumerator();
				while (e.MoveNext())
				{
					var vm = e.Current.Value;
					DebugUtils.Log("Number of asset bundles to be deleted: " + vm.needDeleteList.Count);
					bool isSaveRequired = false;
					// needDeleteList builds a new copy on every read. OnDeleteFile always removes
					// the item from needDeletes unless it is unknown or NEED_DOWNLOADING, and in
					// those cases this loop would never end.
					while (vm.needDeleteList.Count > 0)
					{
						var item = vm.needDeleteList[0];
						try
						{
							AssetBundleLoader.instance.Delete(item.name);
						}
						catch (Exception)
						{              
						}
						// The save is deferred by passing false, and then a single save is done
						// per manifest.
						vm.OnDeleteFile(item.name, false);
						isSaveRequired = true;
					}
					if (isSaveRequired)
					{
						vm.Save(true);
					}
				}
			}
			
			// Flush manifest information
			// Currently used only for bundled versions
			public void FlushVersion(string manifestName, string md5)
			{
				AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(manifestName);
				// Saves at once without the dirty check, then stores the MD5 that
				// GetCachedVersionMD5 will return.
				assetBundleVm.Save(false);
				VersionManager.SetAdditionalData(manifestName + ASSETBUNDLE_MD5, md5);
			}
			
			// Update single bundle file versions
			public void UpdateVersion(string assetBundleNameWithSlash)
			{
				string manifestName = m_bundleToManifestData.TryGetManifestName(assetBundleNameWithSlash);

				if (string.IsNullOrEmpty(manifestName))
				{
					DebugUtils.LogError("Can't find the manifest name for : " + assetBundleNameWithSlash);
					return;
				}
				AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(manifestName);

				assetBundleVm.OnUpdateFile(assetBundleNameWithSlash, false);
				// The save is batched, and Update writes it later, throttled.
				m_versionSaveRequests.Add(manifestName);
			}
			
			// Ask the size of the asset bundle
            public int GetAssetBundleSize(string assetBundleNameWithSlash)
            {
                string manifestName = m_bundleToManifestData.TryGetManifestName(assetBundleNameWithSlash);

                if (string.IsNullOrEmpty(manifestName))
                {
                    DebugUtils.LogError("Can't find the manifest name for : " + assetBundleNameWithSlash);
                    return 0;
                }

                AssetVersionManager assetBundleVm = GetOrAddAssetBundleVersionManager(manifestName);
                return assetBundleVm.GetSize(assetBundleNameWithSlash);
            }
		}

		/// <summary>
		/// Loads asynchronously one bundle at a time. Requests for the same path are merged and
		/// share one load.
		/// </summary>
		private class Loader
		{
			private bool isLoading;
			private Queue<LoadingRequest> loadingQueue = new Queue<LoadingRequest>();
			private Dictionary<string, LoadingRequest> loadingRequests = new Dictionary<string, LoadingRequest>();
			private class LoadingRequest
			{
				public string path;
				public Action<AssetBundle> callback;
			}

			public void Update(AssetBundleLoader c)
			{
				// isLoading keeps the coroutines serial, so only one is running at a time.
				if (!isLoading && loadingQueue.Count > 0)
				{
					LoadingRequest req = loadingQueue.Dequeue();
					c.StartCoroutine(LoadAsCoroutine(req.path));
				}
			}

			public void Load(string path, Action<AssetBundle> callback)
			{
				LoadingRequest req;
				if (loadingRequests.TryGetValue(path, out req))
				{  // request for sum loading resource
					// A duplicate request adds its callback to the pending one, so every caller
					// gets the same AssetBundle.
					req.callback += callback;
				}
				else  // request for new resource
				{
					req = new LoadingRequest();
					req.path = path;
					req.callback = callback;
					loadingRequests[path] = req;
					loadingQueue.Enqueue(req);
				}
			}

			public AssetBundle LoadImmediate(string path)
			{
				// Refused while an asynchronous load of the same path is pending, so the same
				// bundle is not opened twice.
				if (loadingRequests.ContainsKey(path))
				{
					Debug.LogError("LoadImmediate(): LoadAsync request already exist for " + path);
					return null;
				}

				AssetBundle ret = null;
				ProfilerUtility.BeginSample(path);
				byte[] output;
				if (TryLoadBinaryAndDecompress(path, out output))
				{
					// A ".arc" file that exists but could not be read gives null here rather than
					// falling back to the plain file.
					if (output != null)
					{
						ProfilerUtility.BeginSample("CreateFromMemoryImmediate");
						ret = AssetBundle.CreateFromMemoryImmediate(output);
						ProfilerUtility.EndSample();
					}
				}
				else
				{
					ret = AssetBundle.CreateFromFile(path);
				}

				ProfilerUtility.EndSample();
				return ret;
			}

			private IEnumerator LoadAsCoroutine(string path)
			{
				isLoading = true;

				AssetBundle assetBundle = null;
				byte[] data;
				bool loadDecompressed = TryLoadBinaryAndDecompress(path, out data);
				if (loadDecompressed)
				{
					if (data != null)
					{
						var request = AssetBundle.CreateFromMemory(data);
						yield return request; // yield so that the script is executed in the next few frames
						assetBundle = request.assetBundle;
					}
					DebugUtils.Assert(null != assetBundle, "LoadAssetBundle() compressed: " + path);
				}
				else
				{
					assetBundle = AssetBundle.CreateFromFile(path);
					DebugUtils.Assert(null != assetBundle, "LoadAssetBundle() NOT compressed: " + path);
				}
				// The request entry stays in the map until the load completes, so Load calls made
				// during the load join this request.
				var callback = loadingRequests[path].callback;
				loadingRequests.Remove(path);

				try
				{
					// Exceptions from the callbacks are logged so that isLoading is still reset.
					// Without this, the queue would stall.
					callback.Invoke(assetBundle);
				}
				catch (Exception e)
				{
					StringBuilder sb = new StringBuilder();
					sb.Append("Failed to load : ");
					sb.AppendLine(path);
					sb.Append("Compressed: ");
					sb.AppendLine(loadDecompressed.ToString());
					sb.AppendLine(e.ToString());
					DebugUtils.LogError(sb.ToString());
				}

				isLoading = false;
			}

			// Decompress if you can do the decompression
			private const string compressedExt = ".arc";
			private bool TryLoadBinaryAndDecompress(string path, out byte[] data)
			{
				// The compressed form is stored next to the plain file as path + ".arc".
				path += compressedExt;
				if (!File.Exists(path))
				{
					data = null;
					return false;
				}

				ProfilerUtility.BeginSample("AssetBundleLoader::LoadBinaryAndUncompress");

				data = FileUtility.Load(path);
				if (null != data)
				{
					// Runs on the calling thread. LoadAsCoroutine calls this before its first
					// yield, so the decompression blocks that frame.
					data = lzma.decompressBuffer(data, true, 0);
				}

				ProfilerUtility.EndSample();
				return true;
			}

			// Due to the back up issues of this was written in, we need to resolve this issue somewhere someday
			// Preconditions: Expects asset bundles of more than one root directory
			public void Save(string path, bool isCompressed, byte[] data)
			{
				// Delete the file if it exists
				bool deleted =  Delete(path);
				// Since it was not deleted and now, give up saving
				if (!deleted)
				{
					return;
				}

				// For compression add extension
				if (isCompressed)
				{
					path += compressedExt;
				}
				
				FileUtility.Save(path, data);
			}

			// Execute dryly
			public void SaveAndSetNoBackupFlag(string path, bool isCompressed, byte[] data)
			{
				Save(path, isCompressed, data);
				SetNoBackupFlag(path, isCompressed);
			}
			

			public void SetNoBackupFlag(string path, bool isCompressed)
			{
				// For compression add extension
				if (isCompressed)
				{
					path += compressedExt;
				}
			}

			public bool Exists(string path)
			{
				// Exists if either form is present.
				return File.Exists(path) || File.Exists(path + compressedExt);
			}

			public bool Delete(string path)
			{
				try
				{
					if (File.Exists(path))
					{
						File.Delete(path);
					}
					path += compressedExt;
					if (File.Exists(path))
					{
						File.Delete(path);
					}
				}
				catch (IOException)
				{
					return false;
				}

				return true;
			}
		}
	}
}
