// Stand-in for the SimpleJSON library: JSON.Parse (through Newtonsoft.Json) into JSONNode trees read by key.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(aJSON)))
			{
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Decimal;
				return JSONNode.FromToken(JToken.ReadFrom(reader));
			}
		}
	}

	// A missing key reads as a node that equals null and whose keys are missing too, so chains
	// like node["a"]["b"] can be tested against null.
	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			// Any node that is not an object gives a missing node for every key, so chains keep
			// going; in SimpleJSON a key on an array or a plain value gives null, and a further
			// key on that null throws.
			get { return new JSONMissing(); }
		}

		public virtual string Value
		{
			get { return string.Empty; }
		}

		internal virtual bool IsMissing
		{
			get { return false; }
		}

		internal static JSONNode FromToken(JToken token)
		{
			switch (token.Type)
			{
			case JTokenType.Object:
				JSONClass obj = new JSONClass();
				foreach (JProperty p in ((JObject)token).Properties())
				{
					obj.Add(p.Name, FromToken(p.Value));
				}
				return obj;
			case JTokenType.Array:
				JSONArray array = new JSONArray();
				foreach (JToken item in (JArray)token)
				{
					array.Add(FromToken(item));
				}
				return array;
			case JTokenType.String:
				return new JSONData((string)token, true);
			case JTokenType.Null:
			case JTokenType.Undefined:
				return new JSONData("null", false);
			default:
				return new JSONData(((JValue)token).ToString(Formatting.None), false);
			}
		}

		internal static string Escape(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length + 2);
			foreach (char c in text)
			{
				switch (c)
				{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		public static implicit operator string(JSONNode d)
		{
			return (d == null) ? null : d.Value;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.IsMissing;
			if (b == null)
			{
				return aNull;
			}
			JSONNode bNode = b as JSONNode;
			if (bNode != null && bNode.IsMissing)
			{
				return aNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
	{
		private readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
		private readonly List<string> m_Keys = new List<string>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				if (m_Dict.TryGetValue(aKey, out node))
				{
					return node;
				}
				return new JSONMissing();
			}
		}

		// A repeated key keeps its first place and takes the last value.
		internal void Add(string aKey, JSONNode aItem)
		{
			if (!m_Dict.ContainsKey(aKey))
			{
				m_Keys.Add(aKey);
			}
			m_Dict[aKey] = aItem;
		}

		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			foreach (string key in m_Keys)
			{
				yield return new KeyValuePair<string, JSONNode>(key, m_Dict[key]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			bool first = true;
			foreach (string key in m_Keys)
			{
				if (!first) sb.Append(", ");
				first = false;
				sb.Append('"').Append(Escape(key)).Append("\":").Append(m_Dict[key].ToString());
			}
			return sb.Append('}').ToString();
		}
	}

	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> m_List = new List<JSONNode>();

		internal void Add(JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < m_List.Count; i++)
			{
				if (i > 0) sb.Append(", ");
				sb.Append(m_List[i].ToString());
			}
			return sb.Append(']').ToString();
		}
	}

	// A string, number, bool or null value; ToString gives its JSON form (strings quoted and escaped).
	public class JSONData : JSONNode
	{
		private readonly string m_Data;
		private readonly bool m_IsString;

		internal JSONData(string aData, bool aIsString)
		{
			m_Data = aData;
			m_IsString = aIsString;
		}

		public override string Value
		{
			get { return m_Data; }
		}

		public override string ToString()
		{
			return m_IsString ? "\"" + Escape(m_Data) + "\"" : m_Data;
		}
	}

	/// <summary>
	/// This stands in for SimpleJSON's JSONLazyCreator for reading only: in SimpleJSON, assigning
	/// to such a node adds the key to its parent, but no node in this stub can be assigned to.
	/// </summary>
	internal class JSONMissing : JSONNode
	{
		internal override bool IsMissing
		{
			get { return true; }
		}

		public override string Value
		{
			get { return null; }
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
