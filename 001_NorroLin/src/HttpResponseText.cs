// HTTPレスポンス:文字列(TEXT)
public class HttpResponseText : FOX3api.BaseDto
{
	/// <summary>
	/// Plain text response body, held whole as one string.
	/// </summary>
	public string text { get; set; }
}
