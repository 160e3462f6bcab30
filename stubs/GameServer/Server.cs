// Stand-in for the game's server (not the real one): a plain HTTP listener on 127.0.0.1 that takes the
// form HttpSendRequest posts (`service` = an HttpCommand name, `data` = the request DTO as JSON) at
// <base>api and <base>debugapi, and answers each service with that service's own FOX3api answer class,
// filled from the request and a small in-memory user that the services change. It also serves, from
// data built in code, the files the client fetches by URL: the server list, the master data, the
// asset manifests and the asset bundles. It starts with a small world of other users and issued codes
// (World.cs), which it prints in its log.
//
// Adding a service: in a file of your own under Services/, write a class deriving from ServiceSet
// (a partial class is not needed; every ServiceSet in this assembly is found by reflection) with
//     [Service(HttpCommand.some_command)]
//     BaseDto SomeCommand(Call call) { var input = call.Input<SomeInDto>(); ... return new SomeOutDto { ... }; }
// `call.User` is the caller's in-memory user (GameUser: Fox is its FOX3api.FoxUser, Presents,
// AddPlayer, AddPresent, Spend...), `call.Server.Master` the master database, and
// `throw new ServiceError(type, handling)` answers the error envelope. A file fetched by URL is
// served by `[Fetch("path/prefix")] Answer Name(FetchCall call)`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using FOX3api;
using Pathfinding.Serialization.JsonFx;

namespace GameServer
{
	public sealed class Server : IDisposable
	{
		/// <summary>The lowest client version the server accepts (TokenOutputDto.lastClientVersion).</summary>
		public const string ClientVersion = "1.1.2";

		readonly object gate = new object();
		readonly int requestedPort;
		HttpListener listener;
		Thread loop;
		readonly Dictionary<HttpCommand, Func<Call, BaseDto>> services = new Dictionary<HttpCommand, Func<Call, BaseDto>>();
		readonly List<KeyValuePair<string, Func<FetchCall, Answer>>> fetches = new List<KeyValuePair<string, Func<FetchCall, Answer>>>();

		public Server() : this(0) { }

		public Server(int port)
		{
			requestedPort = port;
			Users = new UserStore(this);
			Master = new MasterData();
			Register();
		}

		public int Port { get; private set; }

		public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>The value for the engine's UNITYENGINE_HTTP_HOST setting.</summary>
		public string Host { get { return "127.0.0.1:" + Port; } }

		public UserStore Users { get; private set; }

		public MasterData Master { get; private set; }

		public EventCatalog Events { get; private set; }

		/// <summary>What the server starts with besides the master data and events (World.cs), printed at start.</summary>
		public World World { get; private set; }

		/// <summary>Added to the clock, so a test can move the server's time on.</summary>
		public long TimeOffsetMs { get; set; }

		/// <summary>Where the server writes what it does; the console unless set.</summary>
		public Action<string> Log = s => Console.WriteLine("[server] " + s);

		/// <summary>Every service name answered, in order (what the client sent): a copy, taken between requests.</summary>
		public List<string> Received { get { lock (gate) return new List<string>(received); } }
		readonly List<string> received = new List<string>();

		/// <summary>What the client reported with client_log ("category: log").</summary>
		public List<string> ClientLogs { get; private set; } = new List<string>();

		public long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + TimeOffsetMs;
		}

		public void Start()
		{
			for (int attempt = 0; ; attempt++)
			{
				int port = requestedPort != 0 ? requestedPort : FreePort();
				var l = new HttpListener();
				l.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try
				{
					l.Start();
				}
				catch (HttpListenerException)
				{
					l.Close();
					if (requestedPort != 0 || attempt >= 5) throw;
					continue;
				}
				listener = l;
				Port = port;
				break;
			}
			Master.UseBaseUrl(BaseUrl);
			Events = new EventCatalog(this);
			World = new World(this);
			loop = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
			loop.Start();
			Log("listening on " + BaseUrl);
		}

		public void Stop()
		{
			var l = listener;
			listener = null;
			if (l != null)
			{
				try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
			}
		}

		public void Dispose() { Stop(); }

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		void Register()
		{
			foreach (var type in typeof(Server).Assembly.GetTypes())
			{
				if (type.IsAbstract || !typeof(ServiceSet).IsAssignableFrom(type)) continue;
				var set = (ServiceSet)Activator.CreateInstance(type);
				set.Server = this;
				foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var service = m.GetCustomAttribute<ServiceAttribute>();
					if (service != null)
					{
						if (services.ContainsKey(service.Command)) throw new InvalidOperationException("two services for " + service.Command);
						services[service.Command] = (Func<Call, BaseDto>)Delegate.CreateDelegate(typeof(Func<Call, BaseDto>), set, m);
						if (service.Anonymous) anonymous.Add(service.Command);
					}
					var fetch = m.GetCustomAttribute<FetchAttribute>();
					if (fetch != null)
						fetches.Add(new KeyValuePair<string, Func<FetchCall, Answer>>(fetch.Path.TrimStart('/'), (Func<FetchCall, Answer>)Delegate.CreateDelegate(typeof(Func<FetchCall, Answer>), set, m)));
				}
			}
			// The longest path wins.
			fetches.Sort((a, b) => b.Key.Length.CompareTo(a.Key.Length));
		}

		readonly HashSet<HttpCommand> anonymous = new HashSet<HttpCommand>();

		void Listen()
		{
			while (true)
			{
				var l = listener;
				if (l == null) return;
				HttpListenerContext context;
				try { context = l.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		void Handle(HttpListenerContext context)
		{
			var request = context.Request;
			Answer answer;
			try
			{
				string path = request.Url.AbsolutePath.TrimStart('/');
				if (request.HttpMethod == "POST" && (path.EndsWith("debugapi") || path.EndsWith("api")))
					answer = Post(request);
				else
					answer = Fetch(path, request);
			}
			catch (Exception e)
			{
				Log("fault: " + e);
				answer = Answer.Error(new ServiceError("SERVER_ERROR", HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN, e.Message), 500);
			}
			Send(context, answer);
		}

		Answer Post(HttpListenerRequest request)
		{
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
			var form = ParseQuery(body);
			string serviceName;
			form.TryGetValue("service", out serviceName);
			string data;
			if (!form.TryGetValue("data", out data) || string.IsNullOrEmpty(data)) data = "{}";
			HttpCommand command;
			if (serviceName == null || !Enum.TryParse(serviceName, out command) || !Enum.IsDefined(typeof(HttpCommand), command))
				return Answer.Error(new ServiceError("UNKNOWN_SERVICE", HttpResponseError.Handling.OK_DIALOG, "no service " + serviceName), 404);
			Func<Call, BaseDto> handler;
			if (!services.TryGetValue(command, out handler))
			{
				Log(serviceName + ": not served");
				return Answer.Error(new ServiceError("SERVICE_NOT_AVAILABLE", HttpResponseError.Handling.OK_DIALOG, "service " + serviceName + " is not served"), 501);
			}
			lock (gate)
			{
				received.Add(serviceName);
				var call = new Call(this, command, data, request.Headers);
				try
				{
					if (!anonymous.Contains(command)) call.User = Authenticate(request.Headers);
					BaseDto dto = handler(call);
					var token = dto as TokenOutputDto;
					if (token != null)
					{
						if (token.serverTime == 0) token.serverTime = Now();
						if (token.mdversion == 0) token.mdversion = Master.Version;
						if (token.lastClientVersion == null) token.lastClientVersion = ClientVersion;
						if (token.token == null && call.User != null) token.token = call.User.Token;
					}
					Log(serviceName + ": answered " + dto.GetType().Name);
					return Answer.Json(JsonWriter.Serialize(dto));
				}
				catch (ServiceError e)
				{
					Log(serviceName + ": error " + e.Type);
					return Answer.Error(e, e.Status);
				}
			}
		}

		GameUser Authenticate(System.Collections.Specialized.NameValueCollection headers)
		{
			var user = Users.Find(headers["uid"]);
			if (user == null) throw new ServiceError("USER_NOT_FOUND", HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN, "unknown user");
			if (user.Token != headers["token"]) throw new ServiceError("INVALID_TOKEN", HttpResponseError.Handling.REDIRECT_TO_TITLE_SCREEN, "the session has expired");
			return user;
		}

		Answer Fetch(string path, HttpListenerRequest request)
		{
			foreach (var pair in fetches)
			{
				if (path == pair.Key || (pair.Key.EndsWith("/") && path.StartsWith(pair.Key)) || path.EndsWith("/" + pair.Key))
				{
					var call = new FetchCall(this, path, ParseQuery(request.Url.Query.TrimStart('?')), request.Headers);
					lock (gate)
					{
						received.Add(path);
						return pair.Value(call);
					}
				}
			}
			Log("GET " + path + ": not found");
			return Answer.NotFound();
		}

		static void Send(HttpListenerContext context, Answer answer)
		{
			var response = context.Response;
			try
			{
				byte[] body = answer.Body ?? new byte[0];
				response.StatusCode = answer.Status;
				response.ContentType = answer.ContentType;
				string accept = context.Request.Headers["Accept-Encoding"];
				if (answer.MayCompress && accept != null && accept.Contains("gzip") && body.Length > 0)
				{
					body = Gzip.Compress(body);
					response.AddHeader("Content-Encoding", "gzip");
				}
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
				response.OutputStream.Close();
			}
			catch (Exception) { }
		}

		internal static Dictionary<string, string> ParseQuery(string text)
		{
			var result = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(text)) return result;
			foreach (var part in text.Split('&'))
			{
				if (part.Length == 0) continue;
				int eq = part.IndexOf('=');
				string key = eq < 0 ? part : part.Substring(0, eq);
				string value = eq < 0 ? "" : part.Substring(eq + 1);
				result[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
			}
			return result;
		}
	}
}
