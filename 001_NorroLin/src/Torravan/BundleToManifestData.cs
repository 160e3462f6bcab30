using System.Collections.Generic;

namespace Torravan
{
	/// <summary>
	/// Maps each asset bundle name to the manifest that lists it.
	/// </summary>
	public class BundleToManifestData
	{
		private Dictionary<string, string> bundleToManifest = new Dictionary<string, string>();

		/// <summary>
		/// A bundle listed by several manifests keeps the last one added.
		/// </summary>
		public void AddAssetBundleName(string assetBundleName, string manifestName)
		{
			bundleToManifest[assetBundleName] = manifestName;
		}

		/// <summary>
		/// Returns null for a bundle that no imported manifest lists.
		/// </summary>
		public string TryGetManifestName(string assetBundleName)
		{
			string manifestName;
			if (assetBundleName != null && bundleToManifest.TryGetValue(assetBundleName, out manifestName))
			{
				return manifestName;
			}
			return null;
		}
	}
}
