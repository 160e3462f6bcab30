// Game server stand-in: the client's texts beyond its built-in ones, read from the server's
// localisation data (Localization/<lang>.json beside it, key to text).
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	public static class LocalizationData
	{
		/// <summary>
		/// Puts the shipped texts of lang into strings; a language with no file of its own gets the
		/// English texts of the keys it lacks.
		/// </summary>
		public static void Merge(Dictionary<string, string> strings, string lang)
		{
			bool own = File.Exists(PathOf(lang));
			var texts = Read(own ? lang : "eng");
			if (texts == null) return;
			foreach (var pair in texts)
				if (own || !strings.ContainsKey(pair.Key)) strings[pair.Key] = pair.Value;
		}

		static string PathOf(string lang)
		{
			return Path.Combine(AppContext.BaseDirectory, "Localization", lang + ".json");
		}

		static Dictionary<string, string> Read(string lang)
		{
			string path = PathOf(lang);
			return File.Exists(path) ? Torravan.JsonParser.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : null;
		}
	}
}
