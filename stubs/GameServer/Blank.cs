// Game server stand-in: helpers. Blank.Fill gives every empty list, dictionary and nested object of the
// game's data classes an empty instance, as a server answers empty collections rather than nulls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace GameServer
{
	public static class Blank
	{
		/// <summary>
		/// Fills the null collections (and, when objects is set, the null nested objects of the
		/// game's FOX3api classes and the null texts) of value and of everything it holds.
		/// </summary>
		public static T Fill<T>(T value, bool objects = true)
		{
			Fill(value, objects, new HashSet<Type>());
			return value;
		}

		static void Fill(object value, bool objects, HashSet<Type> path)
		{
			if (value == null) return;
			var type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) return;
			var list = value as IList;
			if (list != null)
			{
				foreach (var item in list) Fill(item, objects, path);
				return;
			}
			var dict = value as IDictionary;
			if (dict != null)
			{
				foreach (var item in dict.Values) Fill(item, objects, path);
				return;
			}
			if (!path.Add(type)) return;
			foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null || p.GetSetMethod() == null) continue;
				object current = p.GetValue(value, null);
				if (current == null && objects && p.PropertyType == typeof(string))
				{
					// A text the table leaves out is empty, not missing.
					p.SetValue(value, "", null);
					continue;
				}
				if (current == null)
				{
					current = Create(p.PropertyType, objects, path);
					if (current == null) continue;
					p.SetValue(value, current, null);
				}
				Fill(current, objects, path);
			}
			path.Remove(type);
		}

		static object Create(Type type, bool objects, HashSet<Type> path)
		{
			if (type.IsGenericType)
			{
				var def = type.GetGenericTypeDefinition();
				if (def == typeof(List<>) || def == typeof(Dictionary<,>)) return Activator.CreateInstance(type);
				if (def == typeof(IList<>)) return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()));
				return null;
			}
			if (!objects || type.IsAbstract || type.IsInterface || type.Namespace != "FOX3api" || path.Contains(type)) return null;
			if (type.GetConstructor(Type.EmptyTypes) == null) return null;
			return Activator.CreateInstance(type);
		}
	}

	public static class Gzip
	{
		public static byte[] Compress(byte[] data)
		{
			using (var ms = new MemoryStream())
			{
				using (var gz = new GZipStream(ms, CompressionLevel.Fastest, true)) gz.Write(data, 0, data.Length);
				return ms.ToArray();
			}
		}
	}
}
