// Stand-in for JsonFx's JsonConverter: the base of custom converters, with its number helper.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pathfinding.Serialization.JsonFx
{
	public abstract class JsonConverter
	{
		public abstract bool CanConvert(Type t);

		public abstract object ReadJson(Type type, Dictionary<string, object> value);

		public abstract Dictionary<string, object> WriteJson(Type type, object value);

		// Any number the reader gives (int, long, double) or a numeric string; null gives 0.
		public float CastFloat(object value)
		{
			if (value == null)
			{
				return 0f;
			}
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
	}
}
