/*
 * Response body for the master data manifest, mapping each master data name to an MD5 and to a
 * descriptor with MD5, raw length and gzip length, plus a version number.
 */
using System.Collections.Generic;

/// <summary>
/// HTTPレスポンス:マスターデータマニフェスト
/// </summary>
public class HttpGetMasterDataResponse : FOX3api.BaseDto
{
	/// <summary>
	/// Dict: マスターデータ名 -> MD5
	/// Example:
	///   HeroMaster -> bddf65a9c989c7d705894f8f23596fb5
	/// </summary>
	public Dictionary<string, string> masterDataNameToMd5 { get; set; }

	public Dictionary<string, HttpGetMasterDataItem> masterDataNameToDescriptor { get; set; }

	public long version { get; set; }
}

public class HttpGetMasterDataItem
{
	public string md5 { get; set; }
	public int length { get; set; }
	public int gzipLength { get; set; }
}
