// HTTPレスポンス:バイナリ
public class HttpResponseBinary : FOX3api.BaseDto
{
	/// <summary>
	/// Raw response body bytes, carried together with the name below.
	/// </summary>
	public byte[] bytes;
	public string name;
}
