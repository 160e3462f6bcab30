// Stands in for the Unity engine: Resources, TextAsset and AssetBundle (text from files and zip entries, art as blank placeholders).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];

		internal TextAsset() { }

		internal TextAsset(string name, byte[] data)
		{
			this.name = name;
			this.data = data;
		}

		public byte[] bytes { get { return data; } }

		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}

		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// Only Object and TextAsset read a real file, from a Resources folder beside the program;
		/// any other type gets a blank placeholder, whereas Unity loads the imported asset of that
		/// type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			var type = systemTypeInstance ?? typeof(Object);
			var key = type.FullName + "|" + path;
			Object found;
			if (cache.TryGetValue(key, out found) && found) return found;
			Object asset;
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				var file = FindFile(path);
				asset = file == null ? null : new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
			}
			else asset = CreatePlaceholder(type, Path.GetFileName(path), path);
			if (asset != null) cache[key] = asset;
			return asset;
		}

		/// <summary>
		/// This stub only empties its own cache and returns an operation, whereas Unity unloads the
		/// assets nothing references any more.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			cache.Clear();
			return new AsyncOperation();
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var list = Engine.FindObjects(type, true);
			foreach (var o in cache.Values)
				if (o && type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
			return list.ToArray();
		}

		static string FindFile(string path)
		{
			var full = Path.Combine(Root, path);
			if (File.Exists(full)) return full;
			var dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			var fileName = Path.GetFileName(full);
			foreach (var f in Directory.GetFiles(dir))
			{
				var n = Path.GetFileName(f);
				if (string.Equals(Path.GetFileNameWithoutExtension(n), fileName, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(n, fileName, StringComparison.OrdinalIgnoreCase)) return f;
			}
			return null;
		}

		internal static Object CreatePlaceholder(Type type, string name, string path)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var go = new GameObject(name, true) { placeholderDepth = 0 };
				Placeholders.AddNamedParts(go, path);
				return type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Object)) return null;
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			// an animator controller plays at least one clip: a blank one of a second
			var controller = asset as RuntimeAnimatorController;
			if (controller != null) controller.animationClips = new[] { new AnimationClip { name = Path.GetFileNameWithoutExtension(name), length = 1f } };
			return asset;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public AssetBundleRequest(Object asset) { this.asset = asset; }

		public Object asset { get; private set; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; }

		public AssetBundle assetBundle { get; private set; }
	}

	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		AssetBundle() { }

		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return Open(File.ReadAllBytes(path), Path.GetFileName(path));
		}

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return Open(binary, ""); }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return new AssetBundleCreateRequest(Open(binary, "")); }

		/// <summary>
		/// The bundle is read as a zip archive with one entry per asset, not in Unity's own bundle
		/// format.
		/// </summary>
		static AssetBundle Open(byte[] data, string name)
		{
			try
			{
				var bundle = new AssetBundle { name = name };
				using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (var e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						using (var s = e.Open())
						using (var ms = new MemoryStream())
						{
							s.CopyTo(ms);
							bundle.entries[Normalize(e.FullName)] = ms.ToArray();
						}
					}
				}
				return bundle;
			}
			catch (InvalidDataException)
			{
				Debug.LogError("Failed to read data for the AssetBundle '" + name + "'.");
				return null;
			}
		}

		static string Normalize(string name) { return name.Replace('\\', '/').TrimStart('/'); }

		byte[] FindEntry(string name)
		{
			var n = Normalize(name);
			byte[] data;
			if (entries.TryGetValue(n, out data)) return data;
			var bare = StripExtension(n);
			foreach (var pair in entries)
			{
				var key = pair.Key;
				if (n.EndsWith("/" + key, StringComparison.OrdinalIgnoreCase) || key.EndsWith("/" + n, StringComparison.OrdinalIgnoreCase)) return pair.Value;
				var keyBare = StripExtension(key);
				if (string.Equals(keyBare, bare, StringComparison.OrdinalIgnoreCase)
					|| bare.EndsWith("/" + keyBare, StringComparison.OrdinalIgnoreCase)
					|| keyBare.EndsWith("/" + bare, StringComparison.OrdinalIgnoreCase)) return pair.Value;
			}
			return null;
		}

		static string StripExtension(string path)
		{
			var slash = path.LastIndexOf('/');
			var dot = path.LastIndexOf('.');
			return dot > slash ? path.Substring(0, dot) : path;
		}

		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

		public Object LoadAsset(string name, Type type)
		{
			if (destroyed || name == null) return null;
			var key = type.FullName + "|" + name;
			Object asset;
			if (loaded.TryGetValue(key, out asset) && asset) return asset;
			var assetName = Path.GetFileNameWithoutExtension(Normalize(name));
			byte[] described;
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				var data = FindEntry(name);
				asset = data == null ? null : new TextAsset(assetName, data);
			}
			// a controller that the bundle describes (its clips, as text); otherwise a placeholder
			else if (type == typeof(RuntimeAnimatorController) && (described = FindEntry(name)) != null) asset = Placeholders.Controller(assetName, Encoding.UTF8.GetString(described));
			else asset = Resources.CreatePlaceholder(type, assetName, Normalize(name));
			if (asset != null) loaded[key] = asset;
			return asset;
		}

		public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type)); }

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (var asset in loaded.Values) Engine.DestroyNow(asset);
			loaded.Clear();
			entries.Clear();
			destroyed = true;
		}
	}
}
