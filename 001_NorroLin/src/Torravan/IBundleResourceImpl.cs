/*
 * Declares what a bundle-backed resource loader must provide. It loads Unity objects by path,
 * either directly or through callbacks, optionally naming the asset bundle. It also mounts,
 * unmounts and prepares bundles, and tracks bundles that were loaded automatically. Between a
 * start call and a finish call it collects bundle names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Torravan {

internal interface IBundleResourceImpl {
	void Clear();
	T MountAndLoad<T>(string path) where T: UnityEngine.Object;
	T MountAndLoad<T>(string assetBundleName, string path) where T: UnityEngine.Object;
	T Load<T>(string path) where T: UnityEngine.Object;
	T Load<T>(string assetBundleName, string path) where T: UnityEngine.Object;
	/// <summary>
	/// TryLoad reports through its bool return whether an object was found, instead of throwing or
	/// returning a bare result.
	/// </summary>
	bool TryLoad<T>(string path, out T result) where T: UnityEngine.Object;
	/// <summary>
	/// Call this first; FinishListUpAssetBundleNames then returns the names gathered since, as a
	/// list.
	/// </summary>
	void StartListUpAssetBundleNames();
	List<string> FinishListUpAssetBundleNames();
	/// <summary>
	/// Unlike the other async overloads, T here has no UnityEngine.Object constraint and the
	/// callback gets the raw AssetBundleRequest.
	/// </summary>
	void MountAndLoadASync<T>(string path, Action<AssetBundleRequest> callback);
	void MountAndLoadASync<T>(string path, Action<T> callback) where T: UnityEngine.Object;
	void MountAndLoadASync<T>(string assetBundleName, string path, Action<T> callback) where T: UnityEngine.Object;
	void LoadAsync<T>(string path, Action<T> callback) where T: UnityEngine.Object;
	void LoadAsync<T>(string assetBundleName, string path, Action<T> callback) where T: UnityEngine.Object;
	void TryLoadAsync<T>(string path, Action<T> callback) where T: UnityEngine.Object;
	AssetBundle PrepareAssetBundle(string assetBundleName);
	void PrepareAssetBundleAsync(string assetBundleName, Action<AssetBundle> callback);
	bool IsAssetBundleLoaded(string assetBundleName);
	
	/// <summary>
	/// Automatically loaded bundles can be listed, unloaded all at once, unloaded by bundle name,
	/// or unloaded by resource path.
	/// </summary>
	List<string> GetAutoLoadedAssetBundleNames();
	void UnloadAutoLoadedAssetBundles();
	void UnloadAutoLoadedAssetBundle(string assetBundleName);
	void UnloadAutoLoadedAssetBundleForResource(string path);
	
	void MountAssetBundle(string assetBundleName, Action callback);
	void MountAssetBundles(List<string> assetBundleNames, Action callback);
	void UnmountAssetBundle(string assetBundleName);
	void UnmountAssetBundles(List<string> assetBundleNames);
	void UnmountForResource(string path);
	
	void EnsureResourceExistsAsync(string path, Action callback);
	void EnsureAssetBundleExistsAsync(string assetBundleName, Action callback);
}

}
