namespace Torravan
{
    /// <summary>
    /// Constants about one asset bundle.
    /// </summary>
    public static class AssetBundleConstants
    {
        /// <summary>
        /// Directory where only asset bundles will be stored.
        /// This directory will be root for any path related to asset bundle resource. Otherwise other asset can be messed up.
        /// </summary>
        public const string ASSET_BUNDLE_SRC_ROOT = "Assets/AssetBundles/";

        /// <summary>
        /// Extension of asset budles
        /// </summary>
        public const string ASSET_BUNDLE_EXT = ".unity3d";
    }
}
