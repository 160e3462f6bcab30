/*
 * Response body for a debug upload: an id, download URL and timestamp, with metadata naming
 * server, platform, uid and a list of payload strings.
 */
using System.Collections.Generic;

public class HttpResponseDebugUpload_Metadata
{
	public string server { get; set; }
	public string platform { get; set; }
	public string uid { get; set; }
	public List<string> payload { get; set; }
}

/// <summary>
/// HTTPレスポンス:デバッグアップロード(with Qimega)
/// </summary>
public class HttpResponseDebugUpload : FOX3api.BaseDto
{
	public string id { get; set; }
	public string download_url { get; set; }
	public string timestamp { get; set; }
	public HttpResponseDebugUpload_Metadata metadata { get; set; }
}
