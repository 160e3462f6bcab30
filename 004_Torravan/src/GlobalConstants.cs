/*
 * Relative paths of the editor config folder and its asset bundle config JSON.
 */
namespace Torravan
{
    public static class GlobalConstants
    {
        // config root folder
        public const string EDITOR_CONFIG_ROOT = "TorravanConfigs/";
        public const string ASSET_BUNDLE_EDITOR_CONFIG_PATH = "TorravanConfigs/AssetBundleConfig.json";
    }
}
