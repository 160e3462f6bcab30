namespace Torravan
{
	/// <summary>
	/// ヘッダー情報コンフィグ
	/// </summary>
	public class HttpHeaderConfig : ConfigBase<HttpHeaderConfig>
	{
		// ヘッダー情報
		public HttpClient.HttpHeader httpHeader = new HttpClient.HttpHeader();
	}
}
