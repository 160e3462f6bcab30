/*
 * Holds one camera event's settings and converts them to and from a JSON object keyed by field
 * name. Serialize puts every field into a dictionary for JsonFx's JsonWriter. Deserialize reads
 * that dictionary back: enums and floats go through a JsonConverterBase, and the other values use
 * a direct cast. AnimationEventClone copies the string parameter and time out of Unity
 * AnimationEvents into plain objects.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using Torravan;

namespace NorroLin
{
	public class AnimationEventClone
	{
		public AnimationEventClone(AnimationEvent animationEvent)
		{
			this.stringParameter = animationEvent.stringParameter;
			this.time = animationEvent.time;
		}

		public string stringParameter{get;set;}

		public float time{get;set;}

		/// <summary>
		/// Returns an array of the same length with one clone per event, in the same order. An
		/// empty input gives an empty array, and a null input throws when Length is read.
		/// </summary>
		public static AnimationEventClone[] CopyTo(AnimationEvent[] animationEvent)
		{
			AnimationEventClone[] ret = new AnimationEventClone[animationEvent.Length];
			for(int i = 0; i < animationEvent.Length; i++)
			{
				ret[i] = new AnimationEventClone(animationEvent[i]);
			}

			return ret;
		}
	}

	public class CameraEvent : MonoBehaviour
	{
		void Start () {
	
		}
	
		void Update () {
	
		}

		void OnEvent(AnimationEvent ae)
		{
		}
	}


	public class CameraEventJson
	{
		public enum Type : int
		{
			Default,
			Anime,  // Animationの通りに動く
			Fixed, // 所定の位置で固定
			Rail,
			Practice,
			BallFixed, // ゴール後、ボールのみ写す
			PlayerFixed, // 最終結果、ジャンプユニットのみ写す
		}
		
		public enum WatchType : int
		{
			None,
			Ball,
			Player,
			Point,
		}

		/// <summary>
		/// Deserialize keeps the current value when "type" is absent, so a fresh instance read from
		/// JSON without that key stays Fixed.
		/// </summary>
		public Type type = Type.Fixed;
		
		public string cameraName;

		public MatchDef.MatchPhase phase;

		/// <summary>
		/// Deserialize sets this to 0, not -1, when "juegoPlayerId" is missing, because Parse
		/// returns default(int).
		/// </summary>
		public int juegoPlayerId = -1;

		public WatchType watchType;

		public string pointName;

		public float angleX;
		
		public float angleY;
		
		public float radius;

		public bool isDOF;

		public CameraEventJson()
		{
		}

		public string Serialize()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();

			// Enum fields go in as enum values, and Deserialize reads them back through CastEnum
			// rather than through Parse's direct cast.
			dict.Add("type",type);

			dict.Add("cameraName",cameraName);

			dict.Add("phase",phase);

			dict.Add("juegoPlayerId",juegoPlayerId);

			dict.Add("watchType",watchType);

			dict.Add("pointName",pointName);

			dict.Add("angleX",angleX);
			
			dict.Add("angleY",angleY);
			
			dict.Add("radius",radius);

			dict.Add("isDOF",isDOF);
			
			string jsonStr = JsonWriter.Serialize(dict);
			return jsonStr;
		}

		/// <summary>
		/// Returns default(T) for a missing key: null for string, 0 for int, false for bool. The
		/// cast is an unboxing cast, so a stored value whose runtime type is not exactly T throws
		/// InvalidCastException.
		/// </summary>
		T Parse<T>( string key, Dictionary<string, object> dict)
		{
			T ret = default(T);
			if( dict.ContainsKey(key) ){
				ret = (T)dict[key];
			}

			return ret;
		}

		public void Deserialize(string jsonStr)
		{
			JsonConverterBase converter = new JsonConverterBase();
			// The JSON must be an object; any other top-level value makes the as-cast give null,
			// and the first ContainsKey call then throws.
			Dictionary<string, object> d = JsonReader.Deserialize(jsonStr) as Dictionary<string, object>;

			string keyType = "type";
			if( d.ContainsKey(keyType) ){
				type = converter.CastEnum<Type>(d[keyType]);
			}else{
				DebugUtils.LogWarning("Not found Key:"+keyType);
			}
			
			string keyCameraName = "cameraName";
			// A missing "cameraName" leaves this null, with no warning.
			cameraName = Parse<string>(keyCameraName,d);

			string keyPhase = "phase";
			// Unlike type and watchType, a missing "phase" keeps the current value without logging
			// a warning.
			if(d.ContainsKey(keyPhase)){
				phase = converter.CastEnum<MatchDef.MatchPhase>(d[keyPhase]);
			}

			string keyJuegoPlayerId = "juegoPlayerId";
			juegoPlayerId = Parse<int>(keyJuegoPlayerId,d);

			string keywatchType = "watchType";
			if(d.ContainsKey(keywatchType)){
				watchType = converter.CastEnum<WatchType>(d[keywatchType]);
			}else{
				DebugUtils.LogWarning("Not found Key:"+keywatchType);
			}

			string keyPointName = "pointName";
			pointName = Parse<string>(keyPointName,d);
			
			string keyAngleX = "angleX";
			if(d.ContainsKey(keyAngleX)){
				angleX = converter.CastFloat(d[keyAngleX]);
			}else{
				DebugUtils.LogWarning("Not found Key:"+keyAngleX);
			}

			string keyAngleY = "angleY";
			if(d.ContainsKey(keyAngleY)){
				angleY = converter.CastFloat(d[keyAngleY]);
			}else{
				DebugUtils.LogWarning("Not found Key:"+keyAngleY);
			}

			string keyRadius = "radius";
			if(d.ContainsKey(keyRadius)){
				radius = converter.CastFloat(d[keyRadius]);
			}else{
				DebugUtils.LogWarning("Not found Key:"+keyRadius);
			}

			string keyIsDOF = "isDOF";
			isDOF = Parse<bool>(keyIsDOF,d);
		}
	}
}
