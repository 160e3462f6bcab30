/*
 * Error response body with a type, message, details and a Handling value that chooses the client's
 * reaction, such as a screen redirect, a dialog or none. The parameterless constructor leaves
 * handling at its default, the first member REDIRECT_TO_TITLE_SCREEN; the maintenance subclass
 * adds a URL.
 */
using FOX3api;
using Torravan;

// HTTPレスポンス:エラー
public class HttpResponseError : BaseDto
{
	public enum Handling
	{
		// タイトル画面への強制遷移
		REDIRECT_TO_TITLE_SCREEN,
		// ホーム画面への強制遷移
		REDIRECT_TO_HOME_SCREEN,
		// AppStoreへの強制遷移
		REDIRECT_TO_STORE,
		// リトライするかどうかのダイアログ
		RETRY_DIALOG,
		// XXXを実行できません → OK ダイアログ
		OK_DIALOG,
		// お問い合わせ窓口へ ダイアログ
		CONTACT_CS_DIALOG,
		// 各コマンドごとに実装
		CUSTOM,
		// 無視（ダイアログ無し・特殊遷移・画面クローズ無し・FOX3 互換用）
		IGNORE
	}

	public HttpResponseError()
	{
	}

	public HttpResponseError(string type, string message, string details, Handling handling)
	{
		this.type = type;
		this.message = message;
		this.details = details;
		this.handling = handling;
	}

	public string type { get; set; }
	public virtual string message { get; set; }
	public virtual string details { get; set; }
	public Handling handling { get; set; }
}

// HTTPレスポンス:エラー:メンテナンス
public class HttpResponseErrorMaintenance : HttpResponseError
{
	public string maintenanceUrl { get; set; }
}
