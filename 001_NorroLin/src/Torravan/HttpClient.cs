using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Pathfinding.Ionic.Zlib;

namespace Torravan {
	/// <summary>
	/// Web APIのクライアント側実装
	/// </summary>
	public class HttpClient : MonoBehaviour
	{
		// タイムアウトしてから、どれだけの時間でサーバが応答しなくなったとみなすか？を定めている定数
		static readonly int timeOutSecond = 60;

		/// <summary>
		/// Chunk size for each read from the gzip stream, so the output grows by up to this many
		/// bytes per loop pass.
		/// </summary>
		private const int GZIP_BUF_SIZE = 1024;
	
		/// <summary>
		/// WWWハンドル
		/// </summary>
		private WWW				www;

		/// <summary>
		/// HTTP ヘッダー
		/// </summary>
		public static HttpHeader	httpHeader = new HttpHeader();

		/// <summary>
		/// レスポンス受信時のコールバック
		/// </summary>
		public HttpResponseReceived		responseReceivedCallback;
		
		/// <summary>
		/// キャンセル受信時のコールバック
		/// </summary>
		public HttpCancelDelegate		cancelReceivedCallback;
		
		/// <summary>
		/// Optional byte range. One value N asks for the last N bytes, and two values ask for the
		/// span from the first to the second. Null or empty sends no Range header.
		/// </summary>
		public int[]				range = null;
		
		/// <summary>
		/// 通信を中断したか否か
		/// </summary>
		private bool				isAborted = false;

		public delegate void HttpResponseReceived( HttpResponse www );
		public delegate void HttpCancelDelegate( string errorMessage );
		
		/// <summary>
		/// 作成.
		/// </summary>
		/// <param name="go">Go.</param>
		/// <param name="responseReceivedCallback">Response received callback.</param>
		/// <param name="cancelReceivedCallback">Cancel received callback.</param>
		public static HttpClient Create( GameObject go, HttpResponseReceived responseReceivedCallback, HttpCancelDelegate cancelReceivedCallback )
		{
			var comp = go.AddComponent<HttpClient>();
			comp.Init(responseReceivedCallback, cancelReceivedCallback);
			return comp;
		}

		private void Init( HttpResponseReceived responseReceivedCallback, HttpCancelDelegate cancelReceivedCallback ) {
			this.responseReceivedCallback = responseReceivedCallback;
			this.cancelReceivedCallback = cancelReceivedCallback;
		}

		/// <summary>
		/// レスポンス.
		/// </summary>
		public class HttpResponse
		{
			public byte[] bytes;
			public string error;
			
			public string etag;
			/// <summary>
			/// Stays 0 when the response has no STATUS header or its status line has fewer than two
			/// parts.
			/// </summary>
			public int code;
		}

		/// <summary>
		/// Input Header.
		/// </summary>
		public class HttpHeader
		{
			/// <summary>
			/// The user identifier.
			/// </summary>
			public string uid = null;

			/// <summary>
			/// The token.
			/// </summary>
			public string token = null;

			/// <summary>
			/// The version.
			/// </summary>
			public string version = "1";

			/// <summary>
			/// The MasterData version.
			/// </summary>
			public string MD_version = null;

			/// <summary>
			/// The language.
			/// </summary>
			public string lang = "eng";

			/// <summary>
			/// MIME-TAP.
			/// </summary>
			public string Content_type = "application/json";

			public string synergyId = null;

			/// <summary>
			/// リトライフラグ.
			/// </summary>
			public bool retry = false;

			/// <summary>
			/// POST時ヘッダーを取得する
			/// </summary>
			/// <returns>The post headers.</returns>
			/// <param name="isGzip">If set to <c>true</c> is gzip.</param>
			public Dictionary<string, string> GetPostHeaders(bool isGzip = false)
			{
				var ret = new Dictionary<string, string>();

				// Only non-empty values are sent, so an unset uid, token, MD_version, lang or
				// synergyId leaves its key out.
				if ( !string.IsNullOrEmpty(uid) )
				{
					ret["uid"] = uid;
				}
				
				if ( !string.IsNullOrEmpty(token) )
				{
					ret["token"] = token;
				}

				// Webサーバーとの整合性を確認するための値
				if ( !string.IsNullOrEmpty(MD_version) )
				{
					ret["MD-version"] = MD_version;
				}

				if ( !string.IsNullOrEmpty(lang) )
				{
					ret["lang"] = lang;
				}

				if ( !string.IsNullOrEmpty(synergyId) )
				{
					ret["synergyId"] = synergyId;
				}
				
				if (isGzip) {
					ret ["Accept-Encoding"] = "gzip";
				}

				// version and Content-type are always set, even when they hold null or empty
				// strings.
				ret["version"] = this.version;
				ret["Content-type"] = Content_type;

				return ret;
			}
			
			/// <summary>
			/// GET時ヘッダーを取得する.
			/// </summary>
			/// <returns>The get headers.</returns>
			public Dictionary<string, string> GetGetHeaders( bool isGzip = false)
			{
				// GET requests carry no user or version fields, only the optional Accept-Encoding.
				var ret = new Dictionary<string, string>();

				if (isGzip) {
					ret ["Accept-Encoding"] = "gzip";
				}

				return ret;
			}
				
		}
		
		/// <summary>
		/// WWWを生成する
		/// </summary>
		/// <param name="url">URL</param>
		/// <param name="form">WWWForm</param>
		private WWW CreateWWW( string url, bool isGzip = false, WWWForm form = null ) {

			Dictionary<string, string> header;
			byte[] post_data;

			// 事前に、フォームが生成されているかを確認
			if ((null == form) || (null == form.data) || (0 == form.data.Length)) {
				// A missing form, a form without data or a form with zero bytes is sent as a GET,
				// because WWW issues a GET when the post data is null.
				header = httpHeader.GetGetHeaders (isGzip);
				post_data = null;

			} else {
				DebugUtils.LogInfoWithHeader ("form:\n", WWW.UnEscapeURL (System.Text.Encoding.UTF8.GetString (form.data)));
				post_data = form.data;
				header = httpHeader.GetPostHeaders (isGzip);
			}

			// インターバルの取得要求が有った場合
			if (null != range && 0 < range.Length) {

				// 受取サイズが一つだけの場合
				if( 1 == range.Length ) {
					// For example, range {500} gives "bytes=-500", the last 500 bytes, and range
					// {0, 99} below gives "bytes=0-99", the first 100 bytes inclusive.
					header.Add ("Range", "bytes=-" + range[0]);

				// 受取サイズが２つ以上（開始、終了）指定されていた場合
				} else {
					// Only the first two entries are read; any further entries are ignored.
					header.Add ("Range", "bytes=" + range[0] + "-" + range[1]);
				}
			}

			return new WWW( url, post_data, header );
		}
		
		/// <summary>
		/// GETでURLにアクセスします
		/// </summary>
		/// <param name="url">URL</param>
		public void Get( string url, bool isGzip = true )
		{
			// Gzip is requested by default here, while the caller of Post must choose.
			DebugUtils.LogWithHeader("HttpClient Getting to:", url);
			SendRequest(url, isGzip);
		}

		/// <summary>
		/// Post.
		/// </summary>
		public void Post( string url, bool isGzip, WWWForm form )
		{
			DebugUtils.LogInfoWithHeader("HttpClient Posting to:", url);
			SendRequest(url, isGzip, form);
		}

		/// <summary>
		/// リクエストを送信する.
		/// </summary>
		/// <param name="url">URL.</param>
		/// <param name="form">Form.</param>
		private void SendRequest( string url, bool isGzip, WWWForm form = null )
		{
			// A second request while one is in flight fails this assertion, because www holds the
			// open request until Finalize or the abort path clears it.
			DebugUtils.Assert( www == null, "www required to send http request" );

			www = CreateWWW(url, isGzip, form);
			DebugUtils.Assert( www != null, string.Empty );

			StartCoroutine( WaitForRequest() );
		}
		
		/// <summary>
		/// リクエスト待ち.
		/// </summary>
		private IEnumerator WaitForRequest()
		{
			// 通信中断フラグを倒す
			isAborted = false;

			// 最後に観測した進捗を格納する変数
			var last_progress = 0.0f;

			// 応答なしとみなしてタイムアウトとなる時刻
			var timeout = Time.time + timeOutSecond;

			// 通信が完了する（成功/失敗に関わらず）か、通信中断フラグが立るまでループ
			while ( false == www.isDone && false == isAborted ) {

				// 現在観測した時間
				var current_tick = Time.time;

				// 観測した進捗量と、最後に観測した進捗量を比較
				if( last_progress != www.progress ) {

					// 最後に観測した進捗量を更新する
					last_progress = www.progress;

					// 反応があるとみなしてタイムアウト時刻を更新する
					timeout = current_tick + timeOutSecond;

				// 最後に観測した進捗量と達しているか
				} else if( timeout < current_tick ) {

					// 通信中断フラグを立てる
					isAborted = true;
				}

				// Polls ten times a second. Each change in progress moves the deadline to 60
				// seconds later, and if progress stays flat past the deadline the loop aborts. For
				// example, progress stuck at 0.4 from time 10 sets a deadline of 70, and the first
				// poll after 70 aborts. Cancel sets the same flag, which is seen at the next poll.
				yield return new WaitForSeconds( 0.1f );
			}

			// 正常に終了した場合
			if( false == isAborted ) {

				// 内部WWWオブジェクトよりレスポンスオブジェクトを生成する
				HttpResponse response = new HttpResponse();
				response.bytes = www.bytes;
				response.error = www.error;

				if (www.responseHeaders.ContainsKey ("STATUS")) {
					// The status line is split on spaces, so protocol, code and reason give the
					// code from the second part, for example 404.
					var status = www.responseHeaders["STATUS"].Split(' ');
					if( 2 <= status.Length ) {
						response.code = int.Parse (status[1]);
					}

					DebugUtils.Log ("status code:" + response.code);
				}

				if (www.responseHeaders.ContainsKey ("ETAG")) {
					response.etag = www.responseHeaders["ETAG"];
				}

				// 受信したモノがGZIP圧縮されたものならばデコードする
				if( (null != www.bytes) && www.responseHeaders.ContainsKey ("CONTENT-ENCODING")) {
					// Any Content-Encoding header, whatever its value, sends the body through gzip
					// decompression; Finalize then runs from the task's finish step instead of
					// here.
					UncompressGzip (response);

				} else {
					// A response with no body or no encoding header goes straight to the callback.
					Finalize(response);
				}

			// 通信が中断されていた場合
			} else {
				string error_message = null;

				if( null != www.error ) {
					// The error text is read here, before Dispose below, and www is not used after
					// that.
					error_message = (string)www.error.Clone();
				}

				// 内部WWWオブジェクトの回収
				www.Dispose();
				// Clearing www lets the cancel callback, or a later caller, send a new request.
				www = null;

				// 通信中断イベント発行
				OnHttpCancelReceived( error_message );
			}
		}
		
		/// <summary>
		/// gzip（rfc1952)を展開する
		/// </summary>
		/// <param name="response">展開するレスポンスデータ</param>
		private void UncompressGzip( HttpResponse response ) {
			// onExec decompresses and onFinish passes the same response object to Finalize, so
			// that response is the state shared between the two steps.
			SingletonMono<ThreadManager>.instance.AddTask (onExec, onFinish, response);
		}

		private void onExec(System.Object param)
		{
			UncompressGzipInner (param as HttpResponse);
		}

		private void onFinish(System.Object param)
		{
			Finalize (param as HttpResponse);
		}

		/// <summary>
		/// gzip（rfc1952)を展開する
		/// </summary>
		/// <param name="response">展開するレスポンスデータ</param>
		private string UncompressGzipInner( HttpResponse response ) {
			string error_message = null;

			// バイナリ上のメモリにgzip展開用ストリームを確保する
			var ms_in = new MemoryStream( response.bytes );

			// バイナリストリーム上にgzip展開用ストリームを確保する
			var ms_out = new MemoryStream();

			// 展開ストリーム上にgzip展開用ストリームを確保する
			var gz_in = new GZipStream( ms_in, CompressionMode.Decompress );

			// gzip展開用バッファを確保する
			byte[] buffer = new byte[GZIP_BUF_SIZE];

			// On any exception, a warning is logged and response.bytes keeps the compressed data,
			// because it is replaced only after the whole stream has been read.
			try {
				int len = 0;	

				// 展開ストリームのバイト数が0の場合それは、展開が終了したということなのでループを抜ける
				while( 0 < (len = gz_in.Read( buffer, 0, buffer.Length ))) {

					// 展開したデータをバイナリストリームに書きだす
					ms_out.Write( buffer, 0, len );
				}

				// バイナリストリームの内容を新たなレスポンスデータに格納しなおす
				response.bytes = ms_out.ToArray();

			} catch( Exception e ) {
				ThreadManager.LogWarning ("An exception occurs while GZip decompressing:" + e.ToString ());
			}

			return error_message;
		}
	
		/// <summary>
		/// 最終処理.
		/// </summary>
		private void Finalize (HttpResponse response) {
			// 自己情報を保存
			WWW temp = www;

			// www is cleared before the callback so that the callback may start a new request
			// without tripping the assertion in SendRequest. The old WWW is disposed only after
			// the callback returns.
			www = null;

			// 通信受信イベントを発行
			OnHttpResponseReceived( response );

			// WWWのバイナリバッファを回収
			temp.Dispose();
		}

		public void Cancel()
		{
			// Takes effect at the next poll of WaitForRequest, which then disposes the WWW and
			// raises the cancel callback. A Cancel before SendRequest is undone, because
			// WaitForRequest resets the flag when it starts.
			isAborted = true;
		}
	
		/// <summary>
		/// Web通信受信イベント.
		/// </summary>
		protected virtual void OnHttpResponseReceived( HttpResponse www ) 
		{
			if ( responseReceivedCallback != null )
			{
				responseReceivedCallback( www );
			}
		}
		
		/// <summary>
		/// キャンセル受信イベント.
		/// </summary>
		private void OnHttpCancelReceived (string errorMessage) {
			if ( cancelReceivedCallback != null )
			{
				cancelReceivedCallback(errorMessage);
			}
		}

		/// <summary>
		/// WWWレスポンスを取得します.
		/// </summary>
		public WWW GetResponse() {
			// Null before the first request, and again after each request completes or aborts.
			return www;
		}
		
		/// <summary>
		/// 進捗率を取得する.
		/// </summary>
		/// <value>The progress.</value>
		public float progress { 
			get {
				// Reports 0 whenever no request is in flight.
				if ( www == null ) {
					return 0.0f;
				} 
				
				return www.progress;
			}
		}
	}
}
