/*
 * JSON text is read by Json.NET into tokens. FromToken turns the tokens into a plain tree of
 * string-keyed dictionaries, lists and values. ConvertValue then walks that tree against the
 * target type: Populate handles objects, and ConvertList and ConvertDictionary handle collections.
 * Member lists come from GetMembers, built once per type and cached. DeepCopy goes through the
 * same tree after serializing its source. GetClassHash describes a type through the same member
 * lists. Both caches are static and shared, and each lookup is guarded by a lock on its cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torravan
{
	/// <summary>
	/// Fills objects from JSON by their public properties and fields. Objects that already hold a
	/// value are filled in place, so a partial answer only changes the members it carries; lists,
	/// arrays and dictionaries are replaced as a whole.
	/// </summary>
	public static class JsonParser
	{
		/// <summary>
		/// Debug output; parsing may run on a worker thread, so callers set thread-safe loggers.
		/// </summary>
		public static Action<string> LogFunc;
		/// <summary>
		/// Populate calls this for a JSON key that has no settable member; the key is then skipped.
		/// </summary>
		public static Action<string> LogWarningFunc;
		/// <summary>
		/// Populate calls this when converting a member throws. The exception is rethrown
		/// afterwards, so one bad member ends the whole parse.
		/// </summary>
		public static Action<string> LogErrorFunc;

		/// <summary>
		/// get is null for a property without a public getter. set is null for a property with no
		/// setter at all.
		/// </summary>
		private class MemberAccess
		{
			public Type type;
			public Func<object, object> get;
			public Action<object, object> set;
		}

		/// <summary>
		/// Filled by GetMembers under its lock; a map is not changed after it is stored.
		/// </summary>
		private static readonly Dictionary<Type, Dictionary<string, MemberAccess>> memberCache = new Dictionary<Type, Dictionary<string, MemberAccess>>();
		private static readonly Dictionary<Type, int> hashCache = new Dictionary<Type, int>();

		public static T Deserialize<T>(string json)
		{
			// Starting from null, a JSON object makes ConvertValue create a new T, using a
			// non-public constructor if needed.
			object obj = null;
			Deserialize(ref obj, json, typeof(T));
			return (T)obj;
		}

		/// <summary>
		/// Fills obj from the JSON text; a null obj is not created, as the type is unknown.
		/// </summary>
		public static void Deserialize(ref object obj, string json)
		{
			// With no obj the target type is object, so the decoded tree itself is returned.
			Deserialize(ref obj, json, obj != null ? obj.GetType() : typeof(object));
		}

		private static void Deserialize(ref object obj, string json, Type type)
		{
			if (LogFunc != null) LogFunc(json);
			object value = Parse(json);
			// For a JSON object and an existing instance of a fitting type, the result is that
			// same instance, filled in place.
			obj = ConvertValue(value, type, obj);
		}

		/// <summary>
		/// Fills obj from a decoded JSON object (string keys, lists and plain values).
		/// </summary>
		public static void SetFromDictionary(ref object obj, Dictionary<string, object> dict)
		{
			obj = ConvertValue(dict, obj != null ? obj.GetType() : typeof(Dictionary<string, object>), obj);
		}

		/// <summary>
		/// A copy that shares no object with the source.
		/// </summary>
		public static T DeepCopy<T>(T src)
		{
			if (src == null) return default(T);
			JsonSerializer serializer = new JsonSerializer();
			// A member that leads back to an object already on the path is left out instead of
			// throwing, so that member keeps its default in the copy.
			serializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			object value = FromToken(JToken.FromObject(src, serializer));
			// existing is null, so every object is built fresh from the token tree.
			return (T)ConvertValue(value, src.GetType(), null);
		}

		/// <summary>
		/// Copies each member of src into the member of the same name in dst, where the types fit.
		/// </summary>
		public static void CopyMember(object src, object dst)
		{
			if (src == null || dst == null) return;
			var srcMembers = GetMembers(src.GetType());
			var dstMembers = GetMembers(dst.GetType());
			foreach (var pair in dstMembers)
			{
				MemberAccess from;
				if (!srcMembers.TryGetValue(pair.Key, out from) || from.get == null || pair.Value.set == null) continue;
				// Only exact or widening reference fits are copied. An int member is not copied
				// into a long one, since IsAssignableFrom is false for that pair.
				if (!pair.Value.type.IsAssignableFrom(from.type)) continue;
				// The value itself is copied, so reference members end up shared by src and dst.
				pair.Value.set(dst, from.get(src));
			}
		}

		/// <summary>
		/// A hash of the type's layout (member names and types, nested types included), stable
		/// from run to run, so saved data can be checked against the current classes.
		/// </summary>
		public static int GetClassHash(Type type)
		{
			lock (hashCache)
			{
				int hash;
				if (hashCache.TryGetValue(type, out hash)) return hash;
				StringBuilder sb = new StringBuilder();
				// visited stops recursion when a class refers to itself.
				DescribeType(type, sb, new HashSet<Type>());
				// FNV-1a over the description.
				uint h = 2166136261;
				string text = sb.ToString();
				for (int i = 0; i < text.Length; i++)
				{
					// Each UTF-16 char is mixed in whole, not byte by byte.
					h ^= text[i];
					h *= 16777619;
				}
				// The unsigned hash is reinterpreted, so the result may be negative.
				hash = (int)h;
				hashCache[type] = hash;
				return hash;
			}
		}

		private static void DescribeType(Type type, StringBuilder sb, HashSet<Type> visited)
		{
			sb.Append(type.FullName ?? type.Name);
			if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(object)) return;
			if (type.IsEnum)
			{
				// Enum names, not their values, go into the hash, so adding or renaming a member
				// changes it.
				sb.Append('{').Append(string.Join(",", Enum.GetNames(type))).Append('}');
				return;
			}
			// A type met again in this walk is written by name only, so a type used twice shows
			// its members just once.
			if (!visited.Add(type)) return;
			if (type.IsGenericType)
			{
				foreach (var arg in type.GetGenericArguments())
				{
					sb.Append('<');
					DescribeType(arg, sb, visited);
					sb.Append('>');
				}
				// Generic collections are described by their arguments alone, leaving out members
				// such as Count.
				if (typeof(IEnumerable).IsAssignableFrom(type)) return;
			}
			if (type.IsArray)
			{
				sb.Append('[');
				DescribeType(type.GetElementType(), sb, visited);
				sb.Append(']');
				return;
			}
			sb.Append('{');
			// Members appear in the order GetMembers added them: properties first, then fields.
			foreach (var pair in GetMembers(type))
			{
				sb.Append(pair.Key).Append(':');
				DescribeType(pair.Value.type, sb, visited);
				sb.Append(';');
			}
			sb.Append('}');
		}

		private static object Parse(string json)
		{
			JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(json));
			// Date-like strings stay strings, and non-integer numbers come back as double.
			reader.DateParseHandling = DateParseHandling.None;
			reader.FloatParseHandling = FloatParseHandling.Double;
			return FromToken(JToken.ReadFrom(reader));
		}

		private static object FromToken(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					var dict = new Dictionary<string, object>();
					foreach (var prop in ((JObject)token).Properties())
					{
						dict[prop.Name] = FromToken(prop.Value);
					}
					return dict;
				case JTokenType.Array:
					var list = new List<object>();
					foreach (var item in (JArray)token)
					{
						list.Add(FromToken(item));
					}
					return list;
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return ((JValue)token).Value;
			}
		}

		private static Dictionary<string, MemberAccess> GetMembers(Type type)
		{
			lock (memberCache)
			{
				Dictionary<string, MemberAccess> members;
				if (memberCache.TryGetValue(type, out members)) return members;
				members = new Dictionary<string, MemberAccess>();
				foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					// Indexers are skipped, and a name already taken keeps its first property.
					if (prop.GetIndexParameters().Length > 0 || members.ContainsKey(prop.Name)) continue;
					var p = prop;
					var access = new MemberAccess();
					access.type = p.PropertyType;
					if (p.GetGetMethod() != null) access.get = o => p.GetValue(o, null);
					// Private setters count, so { get; private set; } properties are filled.
					if (p.GetSetMethod(true) != null) access.set = (o, v) => p.SetValue(o, v, null);
					members[p.Name] = access;
				}
				foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// Readonly fields are never set, and a field that shares its name with a
					// property is ignored.
					if (field.IsInitOnly || members.ContainsKey(field.Name)) continue;
					var f = field;
					var access = new MemberAccess();
					access.type = f.FieldType;
					access.get = o => f.GetValue(o);
					access.set = (o, v) => f.SetValue(o, v);
					members[f.Name] = access;
				}
				memberCache[type] = members;
				return members;
			}
		}

		private static MemberAccess FindMember(Dictionary<string, MemberAccess> members, string name)
		{
			MemberAccess access;
			if (members.TryGetValue(name, out access)) return access;
			foreach (var pair in members)
			{
				// Case-insensitive fallback: the key "userid" finds the member UserId. When
				// several members differ only by case, the first one in member order wins.
				if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase)) return pair.Value;
			}
			return null;
		}

		private static void Populate(object target, Dictionary<string, object> dict)
		{
			var members = GetMembers(target.GetType());
			foreach (var pair in dict)
			{
				MemberAccess member = FindMember(members, pair.Key);
				if (member == null || member.set == null)
				{
					if (LogWarningFunc != null) LogWarningFunc("JsonParser: no member " + target.GetType().Name + "." + pair.Key);
					continue;
				}
				try
				{
					// The current value is passed on so that a nested object is filled in place
					// rather than replaced.
					object existing = member.get != null ? member.get(target) : null;
					member.set(target, ConvertValue(pair.Value, member.type, existing));
				}
				catch (Exception e)
				{
					if (LogErrorFunc != null) LogErrorFunc("JsonParser: " + target.GetType().Name + "." + pair.Key + ": " + e.Message);
					throw;
				}
			}
		}

		private static object ConvertValue(object value, Type type, object existing)
		{
			if (value == null)
			{
				// JSON null sets a value type to its default, so an int member becomes 0.
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type == typeof(object))
			{
				// An object-typed member that already holds an object is filled by its runtime
				// type; otherwise it takes the raw decoded value.
				return existing != null && value is Dictionary<string, object> ? ConvertValue(value, existing.GetType(), existing) : value;
			}
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null)
			{
				// The existing value is dropped here, and the boxed result can be stored into the
				// nullable member.
				return ConvertValue(value, underlying, null);
			}
			// Lists and dictionaries are always rebuilt, even when the type fits, so the result
			// never shares the decoded tree.
			if (type.IsInstanceOfType(value) && !(value is IDictionary) && !(value is IList))
			{
				return value;
			}
			if (type == typeof(string))
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if (type.IsEnum)
			{
				string s = value as string;
				// A string is parsed by name, ignoring case; a number is taken as the enum's
				// value.
				if (s != null) return Enum.Parse(type, s, true);
				return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			if (type.IsPrimitive || type == typeof(decimal))
			{
				if (type == typeof(bool) && value is string) return bool.Parse((string)value);
				// A conversion that does not fit throws, for example a long too big for int. A
				// double is rounded, so 1.5 becomes 2 and 2.5 also becomes 2.
				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			if (type == typeof(DateTime))
			{
				return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
			}
			IList sourceList = value as IList;
			if (sourceList != null)
			{
				return ConvertList(sourceList, type);
			}
			IDictionary sourceDict = value as IDictionary;
			if (sourceDict != null)
			{
				Type dictType = FindGenericInterface(type, typeof(IDictionary<,>));
				if (dictType != null)
				{
					return ConvertDictionary(sourceDict, type, dictType);
				}
				// An existing instance of the type is filled in place; otherwise a new one is
				// made, even through a non-public constructor.
				object target = (existing != null && type.IsInstanceOfType(existing)) ? existing : Activator.CreateInstance(type, true);
				var asStringDict = value as Dictionary<string, object>;
				if (asStringDict == null)
				{
					asStringDict = new Dictionary<string, object>();
					// Non-string keys are turned into strings so that they can be matched against
					// member names.
					foreach (DictionaryEntry entry in sourceDict) asStringDict[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
				}
				Populate(target, asStringDict);
				return target;
			}
			// This is the last resort, and it throws for types it cannot convert to.
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		private static object ConvertList(IList source, Type type)
		{
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				Array array = Array.CreateInstance(elementType, source.Count);
				for (int i = 0; i < source.Count; i++)
				{
					array.SetValue(ConvertValue(source[i], elementType, null), i);
				}
				return array;
			}
			Type listType = FindGenericInterface(type, typeof(IList<>)) ?? FindGenericInterface(type, typeof(ICollection<>));
			// An untyped list takes its items as they are decoded.
			Type itemType = listType != null ? listType.GetGenericArguments()[0] : typeof(object);
			// An interface target gets a List<T>. A concrete target needs a parameterless
			// constructor and must implement the non-generic IList.
			Type concrete = type.IsInterface ? typeof(List<>).MakeGenericType(itemType) : type;
			IList list = (IList)Activator.CreateInstance(concrete);
			for (int i = 0; i < source.Count; i++)
			{
				list.Add(ConvertValue(source[i], itemType, null));
			}
			return list;
		}

		private static object ConvertDictionary(IDictionary source, Type type, Type dictType)
		{
			Type[] args = dictType.GetGenericArguments();
			// Keys are converted too: the JSON key "1" becomes 1 for an int-keyed dictionary. Keys
			// that convert to the same value keep the last entry.
			Type concrete = type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(args) : type;
			IDictionary dict = (IDictionary)Activator.CreateInstance(concrete);
			foreach (DictionaryEntry entry in source)
			{
				object key = ConvertValue(entry.Key, args[0], null);
				dict[key] = ConvertValue(entry.Value, args[1], null);
			}
			return dict;
		}

		private static Type FindGenericInterface(Type type, Type generic)
		{
			// GetInterfaces does not include the type itself, so a target such as IList<int> is
			// matched here.
			if (type.IsGenericType && type.GetGenericTypeDefinition() == generic) return type;
			foreach (var i in type.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == generic) return i;
			}
			return null;
		}
	}
}
