// Stand-in for JsonFx's JsonReader: reads JSON through Newtonsoft.Json, untyped into plain objects or into a given type.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonReader
	{
		// Objects come back as Dictionary<string, object>, arrays as object[], whole numbers as
		// int (long when too big), other numbers as double. Empty input gives null.
		public static object Deserialize(string value)
		{
			if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
			{
				return null;
			}
			using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(value)))
			{
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Double;
				JToken token = JToken.ReadFrom(reader);
				return JsonFxSettings.ToPlain(token);
			}
		}

		public static object Deserialize(string value, Type type)
		{
			if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
			{
				return null;
			}
			if (type == null || type == typeof(object))
			{
				return Deserialize(value);
			}
			return JsonConvert.DeserializeObject(value, type, JsonFxSettings.Settings);
		}
	}
}
