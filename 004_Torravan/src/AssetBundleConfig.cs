using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Torravan
{
    /// <summary>
    /// Data structure for asset bundle configuraion that maps path in resource to product asset bundle.
    /// </summary>
    public class AssetBundleConfig
    {
        public List<AssetBundleNameRule> assetBundleNameRules { get; set; }
        public List<AssetBundleInfoRule> assetBundleInfoRules { get; set; }

        /// <summary>
        /// Name rules are tried in list order and the first one whose bundle name also resolves
        /// through an info rule wins. Returns null when nothing matches, or when a matching rule
        /// has an empty format, unless skipCheckingIngoreFiles skipped that rule earlier.
        /// </summary>
        public AssetBundleInfo GetInfo(string resourcePath, bool skipCheckingIngoreFiles)
        {
            for (int i = 0, imax = assetBundleNameRules.Count; i < imax; ++i)
            {
                var nameRule = assetBundleNameRules[i];

                // skip ignored
                if (skipCheckingIngoreFiles && IsAssetBundleIgnored(nameRule)) continue;

                // filter
                if (null != nameRule.filter)
                {
                    bool passed = MatchFilters(resourcePath, nameRule.filter);
                    if (!passed) continue;
                }

                // check regular expression
                if (null == nameRule.regexObj)
                {
                    // The compiled regex is cached on the rule on first use, so later changes to
                    // regExp are ignored once it has matched anything.
                    nameRule.regexObj = new Regex(nameRule.regExp);
                }
                Match m = nameRule.regexObj.Match(resourcePath);
                if (!m.Success) continue;

                // check ignore rule
                if (IsAssetBundleIgnored(nameRule)) return null;

                // find info from rule
                if (buff.Length < m.Groups.Count)
                    buff = new object[m.Groups.Count];
                m.Groups.CopyTo(buff, 0);
                // Group 0 is the whole match, so {1} is the first capture. For example, a format
                // "ui_{1}" with capture "Shop" gives "ui_shop.unity3d".
                string assetBundleName = string.Format(nameRule.format, buff).ToLower() + AssetBundleConstants.ASSET_BUNDLE_EXT;

                // if this doesn't exist then continue to the next
                var info = GetInfoByAssetBundleName(assetBundleName);
                // A name with no matching info rule falls through to the next name rule.
                if (null != info) return info;
            }
            return null;
        }

        // This is not the main function that used to determine asset bundle info
        // but it is useful for creating asset bundle that does not have a asset bundle name rule match.
        public AssetBundleInfo GetInfoByAssetBundleName(string assetBundleNameBody)
        {
            for (int i = 0, imax = assetBundleInfoRules.Count; i < imax; ++i)
            {
                var infoRule = assetBundleInfoRules[i];

                bool passed = true;
                if (null != infoRule.filter)
                {
                    passed = MatchFilters(assetBundleNameBody, infoRule.filter);
                }
                if (!passed) continue;

                var info = new AssetBundleInfo();
                if (!assetBundleNameBody.EndsWith(AssetBundleConstants.ASSET_BUNDLE_EXT))
                {
                    assetBundleNameBody += AssetBundleConstants.ASSET_BUNDLE_EXT;
                }
                info.name = assetBundleNameBody;
                info.compressOnDisk = infoRule.compressOnDisk;
                info.compressOnTransfer = infoRule.compressOnTransfer;
                info.category = infoRule.category;
                return info;
            }
            return null;
        }

        private object[] buff = new object[10]; // for reusing GroupCollection.CopyTo(Array, arrayIndex)

        /// <summary>
        /// The filters are ORed together. An empty list passes nothing, unlike a null list, which
        /// the callers treat as passing everything.
        /// </summary>
        private static bool MatchFilters(string path, List<AssetBundleFilter> filters)
        {
            for (int i = 0, imax = filters.Count; i < imax; ++i)
            {
                bool passed = MatchFilter(path, filters[i]);

                // OR operation
                if (passed) 
                    return true; // if only one is passed then return true
            }
            return false;
        }

        // return true if path match the filter
        private static bool MatchFilter(string path, AssetBundleFilter filter)
        {
            switch (filter.tag)
            {
                case AssetBundleFilter.FilterTag.startsWith:
                    if (path.FastStartsWith(filter.param[0])) 
                        return true;
                    break;
                case AssetBundleFilter.FilterTag.regExp:
                    if (null == filter.regexObj)
                    {
                        // The regex is cached the same way as on name rules.
                        filter.regexObj = new Regex(filter.param[0]);
                    }
                    Match m = filter.regexObj.Match(path);
                    if (m.Success) 
                        return true;
                    break;
            }
            return false;
        }

        // if asset bundle does not have a proper name format, it is not a valid asset bundle
        private static bool IsAssetBundleIgnored(AssetBundleNameRule nameRule)
        {
            return string.IsNullOrEmpty(nameRule.format);
        }
    }

    public class AssetBundleNameRule
    {
        public List<AssetBundleFilter> filter { get; set; }
        public string regExp { get; set; }
        public string format { get; set; }

        // reuse variable to avoid unnecessary allocation
        public Regex regexObj;
    }

    public class AssetBundleFilter
    {
        public enum FilterTag
        {
            startsWith,
            regExp
        };

        public FilterTag tag { get; set; }
        public List<string> param { get; set; }

        // reuse variable to avoid unnecessary allocation
        public Regex regexObj;
    }

    public class AssetBundleInfoRule
    {
        public List<AssetBundleFilter> filter { get; set; }
        /// <summary>
        /// Read by neither GetInfo nor GetInfoByAssetBundleName.
        /// </summary>
        public string regExp { get; set; }
        public string category { get; set; }
        public bool compressOnDisk { get; set; }
        public bool compressOnTransfer { get; set; }
    }

    public class AssetBundleInfo
    {
        // name of asset bundle
        public string name;

        public string category;

        // compress with LZMA and convert to LZ4HC when stored on local disk
        public bool compressOnDisk;

        public bool compressOnTransfer;
    }
}
