/*
 * Response body for the asset bundle manifest: a bundle config, a URL, and a list of resources,
 * each with name, MD5 and size.
 */
using System.Collections.Generic;
using Torravan;

/// <summary>
/// HTTPレスポンス:アセットバンドルマニフェスト
/// </summary>
public class HttpGetAssetManifestResponse : FOX3api.BaseDto
{
	public class Resources
	{
		public string name { get; set; }
		public string md5 { get; set; }
		public int size { get; set; }
	}

	public AssetBundleConfig config { get; set; }
	public string url { get; set; }
	public List<Resources> resources { get; set; }
}
