// Stand-in for JsonFx's JsonWriter: writes objects as JSON through Newtonsoft.Json (enums as names, nulls kept, no type hints).
using Newtonsoft.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value, JsonFxSettings.Settings);
		}
	}
}
