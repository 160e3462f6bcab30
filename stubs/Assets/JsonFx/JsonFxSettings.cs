// Stand-in for JsonFx's serialization rules, handed on to Newtonsoft.Json: which members are read and written, enums as names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Pathfinding.Serialization.JsonFx
{
	internal static class JsonFxSettings
	{
		public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new JsonFxContractResolver(),
			Converters = new List<Newtonsoft.Json.JsonConverter> { new DeclaredNameEnumConverter(), new PlainObjectConverter() },
			DateParseHandling = DateParseHandling.None,
			FloatParseHandling = FloatParseHandling.Double,
			NullValueHandling = NullValueHandling.Include,
			MissingMemberHandling = MissingMemberHandling.Ignore,
			Culture = CultureInfo.InvariantCulture,
		};

		// Untyped JSON as plain objects: Dictionary<string, object>, object[], string, bool, int/long/double, null.
		public static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
			case JTokenType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JProperty p in ((JObject)token).Properties())
				{
					dict[p.Name] = ToPlain(p.Value);
				}
				return dict;
			case JTokenType.Array:
				JArray array = (JArray)token;
				object[] items = new object[array.Count];
				for (int i = 0; i < items.Length; i++)
				{
					items[i] = ToPlain(array[i]);
				}
				return items;
			case JTokenType.Integer:
				object value = ((JValue)token).Value;
				if (value is long)
				{
					long l = (long)value;
					if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
					return l;
				}
				return value;
			case JTokenType.Null:
			case JTokenType.Undefined:
				return null;
			default:
				return ((JValue)token).Value;
			}
		}
	}

	// Public fields and public properties that have a setter are written and read (get-only
	// properties, being computed, are not); a member with JsonName is used under that name even
	// when not public; JsonIgnore and NonSerialized leave a member out.
	internal class JsonFxContractResolver : DefaultContractResolver
	{
		protected override List<MemberInfo> GetSerializableMembers(Type objectType)
		{
			List<MemberInfo> members = base.GetSerializableMembers(objectType);
			members.RemoveAll(m =>
			{
				PropertyInfo p = m as PropertyInfo;
				return p != null && !IsNamed(p) && (p.GetGetMethod() == null || p.GetSetMethod(true) == null);
			});
			foreach (MemberInfo m in objectType.GetMembers(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if ((m is FieldInfo || m is PropertyInfo) && IsNamed(m) && !members.Contains(m))
				{
					members.Add(m);
				}
			}
			return members;
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			PropertyInfo p = member as PropertyInfo;
			if (p != null)
			{
				property.Readable = p.GetGetMethod(true) != null;
				property.Writable = p.GetSetMethod(true) != null;
			}
			JsonNameAttribute name = member.GetCustomAttribute<JsonNameAttribute>(true);
			if (name != null)
			{
				if (!string.IsNullOrEmpty(name.Name))
				{
					property.PropertyName = name.Name;
				}
				if (p == null)
				{
					property.Readable = true;
					property.Writable = !((FieldInfo)member).IsInitOnly;
				}
			}
			if (member.IsDefined(typeof(JsonIgnoreAttribute), true) || member.IsDefined(typeof(NonSerializedAttribute), true))
			{
				property.Ignored = true;
			}
			return property;
		}

		private static bool IsNamed(MemberInfo member)
		{
			return member.IsDefined(typeof(JsonNameAttribute), true);
		}
	}

	// An enum value with several names (the aliases beside the server's names) is written under
	// the name declared first, the one the server knows.
	internal class DeclaredNameEnumConverter : StringEnumConverter
	{
		public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
		{
			FieldInfo first = value == null ? null : Array.Find(value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static), f => f.GetValue(null).Equals(value));
			if (first == null)
			{
				base.WriteJson(writer, value, serializer);
				return;
			}
			writer.WriteValue(first.Name);
		}
	}

	// Values read into members typed object become plain objects rather than JSON tokens.
	internal class PlainObjectConverter : Newtonsoft.Json.JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(object);
		}

		public override bool CanWrite
		{
			get { return false; }
		}

		public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			return JsonFxSettings.ToPlain(JToken.ReadFrom(reader));
		}

		public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}
}
