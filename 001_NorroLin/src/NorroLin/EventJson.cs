/*
 * Turns one frame event to and from a JSON text. Serialize gathers the fields into a dictionary
 * for JsonWriter, and Deserialize reads the same keys back through JsonReader and the converter's
 * enum casts. The sound event goes through its own Serialize and Deserialize, and ToIntList
 * accepts either a list or a single number for both id lists.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Frame event record of a scene, written to and read from JSON as a flat key and value
	/// object; the sound of a Sound event is a nested object.
	/// </summary>
	public class EventJson
	{
		/// <summary>
		/// Members carry no explicit values, so they count up from None = 0 in declaration order,
		/// and inserting a member shifts the number of every later one.
		/// </summary>
		public enum EventType : int
		{
			None,
			SpecialEffect,      // キック時などのエフェクト
			ChallengeEffect,    // 課題エフェクト開始
			ChallengeTrigger,   // 課題エフェクトの進行
			Sound,
			MessageTrigger,     // NAVIメッセージ
			Trigger,            // UIなどへの通知
			ShowScore,          // ゴール後のスコア表示
			PhysicalBall,       // ボールを物理挙動に切り替える
		}

		public enum TriggerParam : int
		{
			None,
			StartHalfTimeUI,
			DispNamePlate,
			HideFooter,
			DispFooter,
			StartTimer,
		}

		public EventType eventType = EventType.None;

		public MatchDef.MatchPhase phase;

		public List<int> juegoPlayerId = new List<int>();

		public List<int> messageIds = new List<int>();

		public TriggerParam triggerParam = TriggerParam.None;

		/// <summary>
		/// Stays null unless the JSON has a soundEvent key; Serialize leaves the key out while it
		/// is null.
		/// </summary>
		public SoundEvent soundEvent;

		public EventJson()
		{
		}

		public string Serialize()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();

			dict.Add("eventType", eventType);

			dict.Add("phase", phase);

			dict.Add("juegoPlayerId", juegoPlayerId);

			dict.Add("messageIds", messageIds);

			dict.Add("triggerParam", triggerParam);

			if (soundEvent != null)
			{
				// The sound's JSON text is parsed back into an object so that it nests as an
				// object and not as a quoted string.
				dict.Add("soundEvent", JsonReader.Deserialize(soundEvent.Serialize()));
			}

			string jsonStr = JsonWriter.Serialize(dict);
			return jsonStr;
		}

		/// <summary>
		/// Missing keys keep the current values.
		/// </summary>
		public void Deserialize(string jsonStr)
		{
			JsonConverterBase converter = new JsonConverterBase();
			// JSON that is an array, a number or a string gives null here, so the method warns and
			// returns with every field unchanged.
			Dictionary<string, object> d = JsonReader.Deserialize(jsonStr) as Dictionary<string, object>;
			if (d == null)
			{
				DebugUtils.LogWarning("Not event json:" + jsonStr);
				return;
			}

			string keyEventType = "eventType";
			if (d.ContainsKey(keyEventType))
			{
				eventType = converter.CastEnum<EventType>(d[keyEventType]);
			}
			else
			{
				// Only a missing eventType is logged; the other keys are optional.
				DebugUtils.LogWarning("Not found Key:" + keyEventType);
			}

			string keyPhase = "phase";
			if (d.ContainsKey(keyPhase))
			{
				phase = converter.CastEnum<MatchDef.MatchPhase>(d[keyPhase]);
			}

			string keyJuegoPlayerId = "juegoPlayerId";
			if (d.ContainsKey(keyJuegoPlayerId))
			{
				// The list is replaced, not appended to.
				juegoPlayerId = ToIntList(d[keyJuegoPlayerId]);
			}

			string keyMessageIds = "messageIds";
			if (d.ContainsKey(keyMessageIds))
			{
				messageIds = ToIntList(d[keyMessageIds]);
			}

			string keyTriggerParam = "triggerParam";
			if (d.ContainsKey(keyTriggerParam))
			{
				triggerParam = converter.CastEnum<TriggerParam>(d[keyTriggerParam]);
			}

			string keySoundEvent = "soundEvent";
			if (d.ContainsKey(keySoundEvent))
			{
				soundEvent = new SoundEvent();
				// A soundEvent value that is not a JSON object makes this cast throw
				// InvalidCastException.
				soundEvent.Deserialize((Dictionary<string, object>)d[keySoundEvent]);
			}
		}

		/// <summary>
		/// A single number is read as a list of one.
		/// </summary>
		private static List<int> ToIntList(object value)
		{
			List<int> list = new List<int>();
			if (value == null)
			{
				return list;
			}
			IEnumerable values = value as IEnumerable;
			// A string is IEnumerable of chars, so it is caught here and converted whole: "7"
			// gives [7].
			if (values == null || value is string)
			{
				list.Add(System.Convert.ToInt32(value));
				return list;
			}
			foreach (object v in values)
			{
				list.Add(System.Convert.ToInt32(v));
			}
			return list;
		}
	}
}
