/*
 * Response for the top-level manifest: each manifest's URL and MD5 keyed by manifest name,
 * together with the asset-bundle config.
 */
using System.Collections.Generic;
using FOX3api;
using Torravan;

public class HttpGetMotherOfManifestResponse : BaseDto
{
	/// <summary>
	/// アセットバンドル複数のための新しいマニフェスト情報.
	/// 本体を開くと、アセットバンドルマニフェストファイルをダウンロードしてこいつをしらべてからダウンロードをし始めるぞと.
	/// </summary>
	public Dictionary<string, ManifestInfo> MoM { get; set; }
	
	public AssetBundleConfig asset_bundle_config { get; set; }
	
	public class ManifestInfo
	{
		public string url { get; set; }
		
		public string md5 { get; set; }
	}
}
