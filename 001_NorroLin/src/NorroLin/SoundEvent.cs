/*
 * Describes one sound request, a sound-effect or music label with 2D or 3D placement, and converts
 * it to and from a JSON-style dictionary. Serialize writes all seven fields under fixed keys;
 * Deserialize reads the same keys back, leaving a field at its current value when its key is
 * absent, and logs a warning for five of the missing keys.
 */
using System;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using Torravan;

namespace NorroLin
{
	public class SoundEvent
	{
		public enum Type
		{
			SE,
			BGM,
		}

		public enum Dimension
		{
			Dimension2D,
			Dimension3D,
		}

		public SoundEvent.Type type;
		public SoundEvent.Dimension dimension;

		public SoundLabel.SELabel seLabel;
		/// <summary>
		/// Defaults to None, which stays if the key is absent or fails to convert.
		/// </summary>
		public SoundLabel.SEEvent seEvent = SoundLabel.SEEvent.None;
		public SoundLabel.BGMLabel bgmLabel;

		public UnityEngine.Vector3 position;
		public bool isOverlay;


		public SoundEvent()
		{
		}

		public string Serialize()
		{
			Dictionary<string, object> objDict = new Dictionary<string, object>();

			objDict.Add("type", type);
			objDict.Add("dimension", dimension);
			objDict.Add("seLabel", seLabel);
			objDict.Add("bgmLabel", bgmLabel);
			objDict.Add("position", position);
			objDict.Add("seEvent", seEvent);
			objDict.Add("isOverlay", isOverlay);

			// These keys must match the strings Deserialize looks up.
			return JsonWriter.Serialize(objDict);
		}

		public void Deserialize(Dictionary<string, object> dict)
		{
			JsonConverterBase converter = new JsonConverterBase();

			{
				string key = "type";
				if (dict.ContainsKey(key) == true)
				{
					type = converter.CastEnum<SoundEvent.Type>(dict[key]);
				}
				else
				{
					DebugUtils.LogWarning("Not found Key:" + key);
				}
			}

			{
				string key = "dimension";
				if (dict.ContainsKey(key) == true)
				{
					dimension = converter.CastEnum<SoundEvent.Dimension>(dict[key]);
				}
				else
				{
					DebugUtils.LogWarning("Not found Key:" + key);
				}
			}

			{
				string key = "seLabel";
				if (dict.ContainsKey(key) == true)
				{
					// Only seLabel and seEvent catch conversion failures, logging and keeping the
					// old value; a bad type, dimension or bgmLabel value is not caught here.
					try
					{
						seLabel = converter.CastEnum<SoundLabel.SELabel>(dict[key]);
					}
					catch (Exception throwable)
					{
						DebugUtils.LogWarning("SE Label convert Error:" + throwable.ToString());
					}
				}
			}

			{
				string key = "bgmLabel";
				if (dict.ContainsKey(key) == true)
				{
					bgmLabel = converter.CastEnum<SoundLabel.BGMLabel>(dict[key]);
				}
				else
				{
					DebugUtils.LogWarning("Not found Key:" + key);
				}
			}
			{
				string key = "position";
				if (dict.ContainsKey(key) == true)
				{
					// The value is cast to a nested dictionary before CastVector3 reads it.
					position = converter.CastVector3((Dictionary<string, object>)dict[key]);
				}
				else
				{
					DebugUtils.LogWarning("Not found Key:" + key);
				}
			}

			{
				string key = "seEvent";
				if (dict.ContainsKey(key) == true)
				{
					try
					{
						seEvent = converter.CastEnum<SoundLabel.SEEvent>(dict[key]);
					}
					catch (Exception throwable)
					{
						DebugUtils.LogWarning("SE Label convert Error:" + throwable.ToString());
					}
				}
				else
				{
					DebugUtils.LogWarning("Not found Key:" + key);
				}
			}

			{
				string key = "isOverlay";
				if (dict.ContainsKey(key) == true)
				{
					// A missing isOverlay is silent and keeps the current value; the stored value
					// is unboxed directly as bool.
					isOverlay = (bool)dict[key];
				}
			}
		}
	}
}
