using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Loads assets by resource path. A path that the asset bundle config maps to a bundle is read
	/// from that bundle when its file is on disk (mounted bundles first, else the bundle is opened
	/// and kept as auto-loaded); any other path is read from Resources.
	/// </summary>
	public static class BundleResource
	{
		/// <summary>
		/// Which background loads a scene takes part in.
		/// </summary>
		[Flags]
		public enum LoadMask
		{
			Mask_OnHome = 1 << 0,
		}

		/// <summary>
		/// How the paths of a scene's background load are chosen: by its mask, or by LoadPath.
		/// </summary>
		public enum LoadFilterType
		{
			Mask,
			Path,
		}

		/// <summary>
		/// Background load settings of a scene, set on its SceneManager.SceneName member.
		/// </summary>
		[AttributeUsage(AttributeTargets.Field)]
		public class LoadParamAttribute : Attribute
		{
			public LoadMask Mask { get; private set; }
			public float Priority { get; set; }
			public LoadFilterType LoadFilter { get; set; }
			public string LoadPath { get; set; }

			public LoadParamAttribute()
			{
			}

			public LoadParamAttribute(LoadMask mask)
			{
				Mask = mask;
			}
		}

		private class MountEntry
		{
			public int count;
			public bool loading;
			public AssetBundle bundle;
			public Action waiting;
		}

		private static AssetBundleConfig config;
		private static Dictionary<string, MountEntry> mounted = new Dictionary<string, MountEntry>();
		private static Dictionary<string, AssetBundle> autoLoaded = new Dictionary<string, AssetBundle>();
		private static List<string> listUpNames;

		#region config

		public static void SetConfig(AssetBundleConfig newConfig)
		{
			config = newConfig;
		}

		public static string GetCategoryByAssetBundleName(string assetBundleName)
		{
			if (config == null)
			{
				return null;
			}
			AssetBundleInfo info = config.GetInfoByAssetBundleName(assetBundleName);
			return info != null ? info.category : null;
		}

		/// <summary>
		/// Resource path relative to the bundle root, with or without the "Assets/AssetBundles/" prefix.
		/// </summary>
		private static string ToResourcePath(string path)
		{
			path = path.Replace("\\", "/");
			if (path.StartsWith(AssetBundleConstants.ASSET_BUNDLE_SRC_ROOT))
			{
				path = path.Substring(AssetBundleConstants.ASSET_BUNDLE_SRC_ROOT.Length);
			}
			return path;
		}

		private static string GetAssetBundleName(string resourcePath)
		{
			if (config == null)
			{
				return null;
			}
			AssetBundleInfo info = config.GetInfo(resourcePath, false);
			return info != null ? info.name : null;
		}

		private static bool IsCompressed(string assetBundleName)
		{
			if (config == null)
			{
				return false;
			}
			AssetBundleInfo info = config.GetInfoByAssetBundleName(assetBundleName);
			return info != null && info.compressOnTransfer;
		}

		#endregion

		#region files

		public static bool AssetBundleFileExists(string assetBundleName)
		{
			return AssetBundleLoader.instance != null && AssetBundleLoader.instance.Exists(assetBundleName);
		}

		/// <summary>
		/// Stores a downloaded bundle; may run on the download thread.
		/// </summary>
		public static void Save(string assetBundleName, byte[] data)
		{
			AssetBundleLoader.instance.Save(assetBundleName, IsCompressed(assetBundleName), data);
		}

		public static void SetNoBackupFlag(string assetBundleName)
		{
			AssetBundleLoader.instance.SetNoBackupFlag(assetBundleName, IsCompressed(assetBundleName));
		}

		public static void SaveAndSetNoBackupFlag(string assetBundleName, byte[] data)
		{
			AssetBundleLoader.instance.SaveAndSetNoBackupFlag(assetBundleName, IsCompressed(assetBundleName), data);
		}

		/// <summary>
		/// Downloads the bundle if its file is missing; the callback runs once it is on disk.
		/// </summary>
		public static void EnsureAssetBundleExistsAsync(string assetBundleName, Action callback)
		{
			if (AssetBundleFileExists(assetBundleName))
			{
				if (callback != null) callback();
				return;
			}
			AssetBundleLoader.instance.Download(assetBundleName, callback);
		}

		public static void EnsureResourceExistsAsync(string path, Action callback)
		{
			string assetBundleName = GetAssetBundleName(ToResourcePath(path));
			if (assetBundleName == null)
			{
				if (callback != null) callback();
				return;
			}
			EnsureAssetBundleExistsAsync(assetBundleName, callback);
		}

		#endregion

		#region mount

		public static void MountAssetBundle(string assetBundleName, Action callback)
		{
			MountEntry entry;
			if (mounted.TryGetValue(assetBundleName, out entry))
			{
				entry.count++;
				if (entry.loading)
				{
					entry.waiting += callback;
				}
				else if (callback != null)
				{
					callback();
				}
				return;
			}

			entry = new MountEntry();
			entry.count = 1;
			mounted[assetBundleName] = entry;

			AssetBundle bundle;
			if (autoLoaded.TryGetValue(assetBundleName, out bundle))
			{
				autoLoaded.Remove(assetBundleName);
				entry.bundle = bundle;
				if (callback != null) callback();
				return;
			}

			entry.loading = true;
			entry.waiting = callback;
			EnsureAssetBundleExistsAsync(assetBundleName, () =>
			{
				if (!AssetBundleFileExists(assetBundleName))
				{
					DebugUtils.LogWarning("BundleResource: asset bundle not found: " + assetBundleName);
					FinishMount(assetBundleName, entry, null);
					return;
				}
				AssetBundleLoader.instance.Load(assetBundleName, (AssetBundle loaded) =>
				{
					FinishMount(assetBundleName, entry, loaded);
				});
			});
		}

		private static void FinishMount(string assetBundleName, MountEntry entry, AssetBundle bundle)
		{
			MountEntry current;
			if (mounted.TryGetValue(assetBundleName, out current) && current == entry)
			{
				entry.bundle = bundle;
			}
			else if (bundle != null)
			{
				// Unmounted while loading.
				bundle.Unload(false);
			}
			entry.loading = false;
			Action waiting = entry.waiting;
			entry.waiting = null;
			if (waiting != null) waiting();
		}

		public static void MountAssetBundles(List<string> assetBundleNames, Action callback)
		{
			int remaining = assetBundleNames.Count;
			if (remaining == 0)
			{
				if (callback != null) callback();
				return;
			}
			// Copied, as callers may change their list once mounting is done.
			foreach (string name in new List<string>(assetBundleNames))
			{
				MountAssetBundle(name, () =>
				{
					remaining--;
					if (remaining == 0 && callback != null)
					{
						callback();
					}
				});
			}
		}

		public static void UnmountAssetBundle(string assetBundleName)
		{
			MountEntry entry;
			if (assetBundleName == null || !mounted.TryGetValue(assetBundleName, out entry))
			{
				return;
			}
			entry.count--;
			if (entry.count > 0)
			{
				return;
			}
			mounted.Remove(assetBundleName);
			if (entry.bundle != null)
			{
				entry.bundle.Unload(false);
				entry.bundle = null;
			}
		}

		public static void UnmountAssetBundles(List<string> assetBundleNames)
		{
			foreach (string name in new List<string>(assetBundleNames))
			{
				UnmountAssetBundle(name);
			}
		}

		public static void UnmountForResource(string path)
		{
			UnmountAssetBundle(GetAssetBundleName(ToResourcePath(path)));
		}

		public static void UnloadAutoLoadedAssetBundles()
		{
			foreach (var bundle in autoLoaded.Values)
			{
				if (bundle != null) bundle.Unload(false);
			}
			autoLoaded.Clear();
		}

		public static void UnloadAutoLoadedAssetBundle(string assetBundleName)
		{
			AssetBundle bundle;
			if (autoLoaded.TryGetValue(assetBundleName, out bundle))
			{
				autoLoaded.Remove(assetBundleName);
				if (bundle != null) bundle.Unload(false);
			}
		}

		/// <summary>
		/// Unloads every bundle, mounted or auto-loaded.
		/// </summary>
		public static void Clear()
		{
			foreach (var entry in mounted.Values)
			{
				if (entry.bundle != null) entry.bundle.Unload(false);
			}
			mounted.Clear();
			UnloadAutoLoadedAssetBundles();
		}

		/// <summary>
		/// Records the bundle names that loads use until FinishListUpAssetBundleNames.
		/// </summary>
		public static void StartListUpAssetBundleNames()
		{
			listUpNames = new List<string>();
		}

		public static List<string> FinishListUpAssetBundleNames()
		{
			List<string> ret = listUpNames;
			listUpNames = null;
			return ret;
		}

		private static void RecordListUp(string assetBundleName)
		{
			if (listUpNames != null && !listUpNames.Contains(assetBundleName))
			{
				listUpNames.Add(assetBundleName);
			}
		}

		/// <summary>
		/// The bundle if it is mounted or auto-loaded, else opened now from disk, else null.
		/// </summary>
		private static AssetBundle GetBundle(string assetBundleName, bool openIfNeeded)
		{
			MountEntry entry;
			if (mounted.TryGetValue(assetBundleName, out entry) && entry.bundle != null)
			{
				return entry.bundle;
			}
			AssetBundle bundle;
			if (autoLoaded.TryGetValue(assetBundleName, out bundle))
			{
				return bundle;
			}
			if (!openIfNeeded || !AssetBundleFileExists(assetBundleName))
			{
				return null;
			}
			bundle = AssetBundleLoader.instance.LoadImmediate(assetBundleName);
			if (bundle != null)
			{
				autoLoaded[assetBundleName] = bundle;
			}
			return bundle;
		}

		#endregion

		#region load

		private static T LoadInner<T>(string path) where T : UnityEngine.Object
		{
			string resourcePath = ToResourcePath(path);
			string assetBundleName = GetAssetBundleName(resourcePath);
			AssetBundle bundle = null;
			if (assetBundleName != null)
			{
				RecordListUp(assetBundleName);
				bundle = GetBundle(assetBundleName, true);
			}
			return LoadFromBundleOrResources<T>(bundle, resourcePath);
		}

		/// <summary>
		/// The asset from the bundle when it is there, else from Resources.
		/// </summary>
		private static T LoadFromBundleOrResources<T>(AssetBundle bundle, string resourcePath) where T : UnityEngine.Object
		{
			if (bundle != null)
			{
				T asset = bundle.LoadAsset<T>(AssetBundleConstants.ASSET_BUNDLE_SRC_ROOT + resourcePath);
				if (asset != null)
				{
					return asset;
				}
			}
			return Resources.Load<T>(PathUtility.GetPathWithoutExtension(resourcePath));
		}

		public static T Load<T>(string path) where T : UnityEngine.Object
		{
			T asset = LoadInner<T>(path);
			if (asset == null)
			{
				DebugUtils.LogWarning("BundleResource.Load: not found: " + path);
			}
			return asset;
		}

		public static bool TryLoad<T>(string path, out T result) where T : UnityEngine.Object
		{
			result = LoadInner<T>(path);
			return result != null;
		}

		/// <summary>
		/// Loads from the named bundle, mounting it first; the mount stays until UnmountAssetBundle.
		/// </summary>
		public static T MountAndLoad<T>(string assetBundleName, string path) where T : UnityEngine.Object
		{
			MountEntry entry;
			if (!mounted.TryGetValue(assetBundleName, out entry))
			{
				AssetBundle bundle = GetBundle(assetBundleName, true);
				autoLoaded.Remove(assetBundleName);
				entry = new MountEntry();
				entry.bundle = bundle;
				mounted[assetBundleName] = entry;
			}
			entry.count++;
			RecordListUp(assetBundleName);
			return LoadFromBundleOrResources<T>(entry.bundle, ToResourcePath(path));
		}

		/// <summary>
		/// Mounts the bundle that holds path and starts loading the asset from it; the request is
		/// handed over at once and is done when isDone turns true.
		/// </summary>
		public static void MountAndLoadASync<T>(string path, Action<AssetBundleRequest> callback)
		{
			string resourcePath = ToResourcePath(path);
			string assetBundleName = GetAssetBundleName(resourcePath);
			if (assetBundleName == null)
			{
				// Not in a bundle: the asset comes from Resources, handed over as a finished request.
				UnityEngine.Object asset = Resources.Load(PathUtility.GetPathWithoutExtension(resourcePath), typeof(T));
				callback(new AssetBundleRequest(asset));
				return;
			}
			MountAssetBundle(assetBundleName, () =>
			{
				AssetBundle bundle = GetBundle(assetBundleName, false);
				if (bundle == null)
				{
					UnityEngine.Object asset = Resources.Load(PathUtility.GetPathWithoutExtension(resourcePath), typeof(T));
					callback(new AssetBundleRequest(asset));
					return;
				}
				callback(bundle.LoadAssetAsync(AssetBundleConstants.ASSET_BUNDLE_SRC_ROOT + resourcePath, typeof(T)));
			});
		}

		public static void MountAndLoadASync<T>(string assetBundleName, string path, Action<T> callback) where T : UnityEngine.Object
		{
			MountAssetBundle(assetBundleName, () =>
			{
				RecordListUp(assetBundleName);
				callback(LoadFromBundleOrResources<T>(GetBundle(assetBundleName, false), ToResourcePath(path)));
			});
		}

		/// <summary>
		/// Loads in the background: the bundle is opened through the loader's queue and the callback
		/// runs on a later frame, with null if nothing was found.
		/// </summary>
		public static void LoadAsync<T>(string path, Action<T> callback) where T : UnityEngine.Object
		{
			LoadAsyncInner<T>(path, callback, true);
		}

		public static void TryLoadAsync<T>(string path, Action<T> callback) where T : UnityEngine.Object
		{
			LoadAsyncInner<T>(path, callback, false);
		}

		private static void LoadAsyncInner<T>(string path, Action<T> callback, bool warn) where T : UnityEngine.Object
		{
			string resourcePath = ToResourcePath(path);
			string assetBundleName = GetAssetBundleName(resourcePath);
			if (assetBundleName != null && GetBundle(assetBundleName, false) == null && AssetBundleFileExists(assetBundleName))
			{
				RecordListUp(assetBundleName);
				AssetBundleLoader.instance.Load(assetBundleName, (AssetBundle bundle) =>
				{
					if (bundle != null && GetBundle(assetBundleName, false) == null)
					{
						autoLoaded[assetBundleName] = bundle;
					}
					FinishLoadAsync<T>(path, callback, warn);
				});
				return;
			}
			AssetBundleLoader.instance.StartCoroutine(LoadNextFrame<T>(path, callback, warn));
		}

		private static IEnumerator LoadNextFrame<T>(string path, Action<T> callback, bool warn) where T : UnityEngine.Object
		{
			yield return null;
			FinishLoadAsync<T>(path, callback, warn);
		}

		private static void FinishLoadAsync<T>(string path, Action<T> callback, bool warn) where T : UnityEngine.Object
		{
			T asset = warn ? Load<T>(path) : LoadInner<T>(path);
			if (callback != null)
			{
				callback(asset);
			}
		}

		#endregion
	}
}
