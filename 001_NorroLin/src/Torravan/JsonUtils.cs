using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Typed reads from a decoded JSON object; a missing key gives the type's default.
	/// </summary>
	public static class JsonUtils
	{
		public static string GetString(Dictionary<string, object> json, string key)
		{
			object value;
			if (json == null || !json.TryGetValue(key, out value) || value == null)
			{
				return null;
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static T GetNumber<T>(Dictionary<string, object> json, string key)
		{
			object value;
			if (json == null || !json.TryGetValue(key, out value) || value == null)
			{
				return default(T);
			}
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads an enum from its name; unless caseSensitive is set, "linearDodge" matches LINEARDODGE.
		/// </summary>
		public static T GetEnum<T>(Dictionary<string, object> json, string key, bool caseSensitive)
		{
			string name = GetString(json, key);
			if (string.IsNullOrEmpty(name))
			{
				return default(T);
			}
			return (T)Enum.Parse(typeof(T), name, !caseSensitive);
		}

		/// <summary>
		/// Reads an RGB colour written as a hex string ("#RRGGBB" or "RRGGBB") or as a number
		/// 0xRRGGBB, and gives it the alpha passed in.
		/// </summary>
		public static Color32 GetColor32(Dictionary<string, object> json, string key, byte alpha)
		{
			object value;
			if (json == null || !json.TryGetValue(key, out value) || value == null)
			{
				return new Color32(0, 0, 0, alpha);
			}
			int rgb;
			string text = value as string;
			if (text != null)
			{
				rgb = int.Parse(text.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
			else
			{
				rgb = Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
			return new Color32((byte)((rgb >> 16) & 0xFF), (byte)((rgb >> 8) & 0xFF), (byte)(rgb & 0xFF), alpha);
		}
	}
}
