// Stands in for the Unity engine: Time, Debug, Application, PlayerPrefs, Random, Screen, Input, SystemInfo, settings holders and platform bridges.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float scale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}

		internal static void Advance(float frameTime)
		{
			unscaledDeltaTime = frameTime;
			deltaTime = frameTime * scale;
			time += deltaTime;
		}
	}

	public static class Debug
	{
		static readonly object gate = new object();

		static void Write(string level, object message)
		{
			lock (gate) Console.WriteLine("[" + level + "] " + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", exception); }

		public static void Assert(bool condition)
		{
			if (!condition) Write("Assert", "Assertion failed");
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public enum SystemLanguage { English = 10, Japanese = 22 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>
		/// The folder comes from UNITYENGINE_PERSISTENT_DATA_PATH or a temp folder named after the
		/// entry assembly, and it is created on every read; Unity uses a fixed folder per company
		/// and product.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("UNITYENGINE_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "UnityEngine", productName);
				path = Path.GetFullPath(path).TrimEnd('/', '\\');
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string temporaryCachePath
		{
			get
			{
				var path = Path.Combine(persistentDataPath, "Cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string productName
		{
			get
			{
				var entry = Assembly.GetEntryAssembly();
				return entry == null ? "UnityEngine" : entry.GetName().Name;
			}
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static bool isPlaying { get { return true; } }

		public static int targetFrameRate { get; set; } = -1;

		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
			Engine.Quit();
		}
	}

	/// <summary>
	/// Values are kept in a PlayerPrefs.json file under persistentDataPath, not in the platform
	/// store that Unity uses. Save writes only after some value has been read or set.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				var path = FilePath;
				if (values != null && loadedFrom == path) return values;
				values = new Dictionary<string, JsonElement>();
				loadedFrom = path;
				if (File.Exists(path))
				{
					try { values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? values; }
					catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message); }
				}
				return values;
			}
		}

		static void Set<T>(string key, T value) { Values[key] = JsonSerializer.SerializeToElement(value); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out var v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save()
		{
			if (values == null) return;
			try { File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values)); }
			catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not write " + loadedFrom + ": " + e.Message); }
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static float value { get { return (float)rng.NextDouble(); } }

		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>
	/// The size is fixed at 1136 by 640, whereas Unity reports the real screen or window size.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>
		/// No touches or cursor position are ever reported here: touchCount is 0 and mousePosition
		/// is zero, unlike Unity, which reads the device.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		// The host's finger, as the left mouse button: put down or lifted between frames, the next frame sees the change.
		static bool held;
		static int changed = -1;

		public static void SetMouseButton(bool down)
		{
			if (held == down) return;
			held = down;
			changed = Engine.frame + 1;
		}

		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && changed == Engine.frame; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && changed == Engine.frame; }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public static class SystemInfo
	{
		// the device the game is built for (an Android phone), running on this host
		public static string operatingSystem { get { return "Android OS (stand-in on " + System.Runtime.InteropServices.RuntimeInformation.OSDescription + ")"; } }
		public static string deviceModel { get { return Environment.MachineName; } }

		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
	}

	public static class QualitySettings
	{
		static int level = 5;

		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int masterTextureLimit { get; set; }
		public static float shadowDistance { get; set; } = 150f;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public static class Profiler
	{
		public static void BeginSample(string name) { }
		public static void EndSample() { }

		public static int GetRuntimeMemorySize(Object o)
		{
			var text = o as TextAsset;
			if (text != null) return text.bytes.Length;
			var tex = o as Texture;
			return tex != null ? tex.width * tex.height * 4 : 0;
		}
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	/// <summary>
	/// Every call is only logged and returns the type's default value, whereas Unity calls into
	/// Java on Android.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ") (no Java here)");
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ") (no Java here)");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ") (no Java here)");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
