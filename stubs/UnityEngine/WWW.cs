// Stands in for the Unity engine: WWW and WWWForm doing real HTTP (UNITYENGINE_HTTP_HOST sends every request to that host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable, IEngineWait
	{
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.None, UseCookies = false })
		{
			Timeout = System.Threading.Timeout.InfiniteTimeSpan
		};

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		volatile float progressValue;
		byte[] data;
		string errorText;
		Dictionary<string, string> headersReceived = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var sendHeaders = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
			Interlocked.Increment(ref Engine.requestsInFlight);
			Task.Run(() => Run(url, postData, sendHeaders));
		}

		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

		public bool isDone { get { return done; } }

		bool IEngineWait.Done { get { return done; } }

		public float progress { get { return progressValue; } }

		public string error { get { return done ? errorText : null; } }

		public byte[] bytes { get { return done ? data ?? new byte[0] : new byte[0]; } }

		public string text { get { return done && data != null ? Encoding.UTF8.GetString(data) : ""; } }

		public Dictionary<string, string> responseHeaders { get { return done ? headersReceived : new Dictionary<string, string>(); } }

		public void Dispose()
		{
			cancel.Cancel();
		}

		/// <summary>
		/// Unlike Unity, which sends the request to the URL as given, this stub sends every
		/// non-file request to the host in UNITYENGINE_HTTP_HOST over plain http. If that variable
		/// is empty, only loopback URLs are sent and any other URL fails with an error.
		/// </summary>
		static Uri Target(string url)
		{
			var uri = new Uri(url);
			if (uri.IsFile) return uri;
			var host = Environment.GetEnvironmentVariable("UNITYENGINE_HTTP_HOST");
			if (host != null && host.Contains("://")) host = host.Substring(host.IndexOf("://") + 3).TrimEnd('/');
			if (string.IsNullOrEmpty(host))
			{
				if (uri.IsLoopback) return uri;
				throw new InvalidOperationException("UNITYENGINE_HTTP_HOST is not set: request to " + uri.Host + " not sent");
			}
			var b = new UriBuilder(uri) { Scheme = "http" };
			var colon = host.LastIndexOf(':');
			b.Host = colon < 0 ? host : host.Substring(0, colon);
			b.Port = colon < 0 ? 80 : int.Parse(host.Substring(colon + 1));
			return b.Uri;
		}

		async Task Run(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var target = Target(url);
				if (target.IsFile)
				{
					data = File.ReadAllBytes(target.LocalPath);
					return;
				}
				var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, target);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				foreach (var h in headers)
				{
					if (h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						if (request.Content == null) continue;
						request.Content.Headers.Remove(h.Key);
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
					else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
				using (var response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
				{
					var received = new Dictionary<string, string>();
					received["STATUS"] = "HTTP/" + response.Version.Major + "." + response.Version.Minor + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
					foreach (var h in response.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (var h in response.Content.Headers) received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					var total = response.Content.Headers.ContentLength;
					using (var stream = await response.Content.ReadAsStreamAsync())
					using (var ms = new MemoryStream())
					{
						var buffer = new byte[16384];
						int n;
						while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
						{
							ms.Write(buffer, 0, n);
							if (total.HasValue && total.Value > 0) progressValue = Math.Min(0.99f, (float)ms.Length / total.Value);
						}
						data = ms.ToArray();
					}
					headersReceived = received;
					if ((int)response.StatusCode >= 400) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				errorText = cancel.IsCancellationRequested ? "aborted" : e.Message;
			}
			finally
			{
				progressValue = 1f;
				done = true;
				Interlocked.Decrement(ref Engine.requestsInFlight);
			}
		}

		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

		public static string EscapeURL(string s, Encoding e)
		{
			if (s == null) return null;
			var sb = new StringBuilder();
			foreach (var b in e.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.') sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		public static string UnEscapeURL(string s)
		{
			var e = Encoding.UTF8;
			if (s == null) return null;
			var bytes = new List<byte>();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '+') bytes.Add((byte)' ');
				else if (c == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
				{
					bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
					i += 2;
				}
				else bytes.AddRange(e.GetBytes(c.ToString()));
			}
			return e.GetString(bytes.ToArray());
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (var f in fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.ASCII.GetBytes(sb.ToString());
			}
		}
	}
}
