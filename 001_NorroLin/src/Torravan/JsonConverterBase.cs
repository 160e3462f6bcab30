/*
 * A JsonFx converter whose CanConvert refuses every type, and whose ReadJson and WriteJson return
 * null. Its public helpers turn deserialised dictionaries and values into Unity vectors,
 * quaternions and enum values.
 */
using System;
using System.Collections.Generic;
using System.IO;using Pathfinding.Serialization.JsonFx;

using System;
using	System.Collections.Generic;
using	Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// JSONコンバーター基底クラス
	/// MasterData系のJson仕様に依存した書き方を行っている
	/// </summary>
	public class JsonConverterBase : JsonConverter
	{
		public JsonConverterBase()
		{
		}

		public override bool CanConvert(Type t)
		{
			return false;
		}
		
		public override System.Object ReadJson(Type type, Dictionary<string, System.Object> value)
		{
			return null;
		}

		public override Dictionary<string, object> WriteJson(Type type, object value)
		{
			return null;
		}

		public Vector3 CastVector3(Dictionary<string, System.Object> value)
		{
			// Requires the keys x, y and z; a missing key throws KeyNotFoundException from the
			// dictionary indexer.
			Vector3 vec = new Vector3(CastFloat(value["x"]), CastFloat(value["y"]), CastFloat(value["z"]));
			return vec;
		}

		public Quaternion CastQuaternion(Dictionary<string, System.Object> value)
		{
			Quaternion q = new Quaternion(CastFloat(value["x"]), CastFloat(value["y"]), CastFloat(value["z"]), CastFloat(value["w"]));
			return q;
		}

		public T CastEnum<T>( object value )
		{
			// Enum.Parse matches names case-sensitively and throws on an unknown name, and a value
			// that is not a string fails the cast.
			T type = (T)System.Enum.Parse( typeof(T), (string)value );
			return type;
		}
	}
}
