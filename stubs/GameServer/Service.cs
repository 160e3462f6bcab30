// Game server stand-in: the pieces a service is written with (attributes, the call, the answer, the error).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using FOX3api;
using Pathfinding.Serialization.JsonFx;

namespace GameServer
{
	/// <summary>Marks `BaseDto Method(Call call)` of a ServiceSet as the handler of one service.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ServiceAttribute : System.Attribute
	{
		public ServiceAttribute(HttpCommand command) { Command = command; }

		public HttpCommand Command { get; private set; }

		/// <summary>Answered without a logged-in user (uid/token headers not checked).</summary>
		public bool Anonymous { get; set; }
	}

	/// <summary>Marks `Answer Method(FetchCall call)` as the answer to a GET of that path (a path ending in '/' takes everything under it).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class FetchAttribute : System.Attribute
	{
		public FetchAttribute(string path) { Path = path; }

		public string Path { get; private set; }
	}

	/// <summary>A set of services; one instance per server, found by reflection.</summary>
	public abstract class ServiceSet
	{
		public Server Server { get; internal set; }

		protected MasterData Master { get { return Server.Master; } }
	}

	/// <summary>One posted service call.</summary>
	public class Call
	{
		internal Call(Server server, HttpCommand command, string data, NameValueCollection headers)
		{
			Server = server;
			Command = command;
			Data = data;
			Headers = headers;
		}

		public Server Server { get; private set; }

		public HttpCommand Command { get; private set; }

		/// <summary>The request DTO as the client wrote it (JSON).</summary>
		public string Data { get; private set; }

		public NameValueCollection Headers { get; private set; }

		/// <summary>The caller (null for an anonymous service).</summary>
		public GameUser User { get; internal set; }

		/// <summary>The request DTO, read with the game's own JSON reader.</summary>
		public T Input<T>() where T : class
		{
			return Torravan.JsonParser.Deserialize<T>(Data);
		}
	}

	/// <summary>One GET of a file.</summary>
	public class FetchCall
	{
		internal FetchCall(Server server, string path, Dictionary<string, string> query, NameValueCollection headers)
		{
			Server = server;
			Path = path;
			Query = query;
			Headers = headers;
		}

		public Server Server { get; private set; }

		/// <summary>The URL path without its leading '/'.</summary>
		public string Path { get; private set; }

		public Dictionary<string, string> Query { get; private set; }

		public NameValueCollection Headers { get; private set; }
	}

	/// <summary>What goes back over HTTP.</summary>
	public class Answer
	{
		public int Status = 200;
		public string ContentType = "application/json";
		public byte[] Body;
		public bool MayCompress = true;

		public static Answer Json(string json) { return new Answer { Body = Encoding.UTF8.GetBytes(json) }; }

		public static Answer Json(object value) { return Json(JsonWriter.Serialize(value)); }

		public static Answer Text(string text) { return new Answer { Body = Encoding.UTF8.GetBytes(text), ContentType = "text/plain; charset=utf-8" }; }

		public static Answer Binary(byte[] data) { return new Answer { Body = data, ContentType = "application/octet-stream", MayCompress = false }; }

		public static Answer NotFound() { return new Answer { Status = 404, ContentType = "text/plain", Body = Encoding.UTF8.GetBytes("not found") }; }

		public static Answer Error(ServiceError error, int status)
		{
			var answer = Json(JsonWriter.Serialize(error.ToDto()));
			answer.Status = status;
			return answer;
		}
	}

	/// <summary>
	/// Thrown by a service to answer the error envelope (HttpResponseError: type, message, details,
	/// handling) with an HTTP error status, which the client's failure path reads.
	/// </summary>
	public class ServiceError : Exception
	{
		public ServiceError(string type, HttpResponseError.Handling handling, string details = null, int status = 400)
			: base(type + (details != null ? ": " + details : ""))
		{
			Type = type;
			Handling = handling;
			Details = details;
			Status = status;
		}

		public string Type { get; private set; }

		public HttpResponseError.Handling Handling { get; private set; }

		public string Details { get; private set; }

		public int Status { get; private set; }

		public HttpResponseError ToDto()
		{
			return new HttpResponseError(Type, Details ?? Type, Details ?? Type, Handling);
		}
	}
}
