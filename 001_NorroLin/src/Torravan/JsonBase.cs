/*
 * Wraps JsonFx deserialisation of a JSON object into a string-keyed dictionary of T. The
 * one-argument Read returns the whole dictionary or null, and the three-argument Read returns one
 * key's value or a given default. Parse failures are logged together with the source text instead
 * of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;using Pathfinding.Serialization.JsonFx;

namespace Torravan {
	/// <summary>
	/// JSONベースクラス
	/// </summary>
	public class JsonBase
	{
		public JsonBase ()
		{
		}

		/// <summary>
		/// JSONを解析する
		/// </summary>
		/// <param name="jsonStr">JSON文字列</param>
		public static Dictionary<string, T> Read<T>(string jsonStr) {

			// 空データの場合はNULL
			if (string.IsNullOrEmpty (jsonStr)) {
				return null;
			}
			
			// JSONを読み込む
			Dictionary<string, T> jsonDict = null;
			try {
				// The as cast yields null if the result is not that dictionary type, the same
				// outcome as a failed parse.
				jsonDict = JsonReader.Deserialize (jsonStr, typeof(Dictionary<string, T>)) as Dictionary<string, T>;
			} catch (Exception e) {
				DebugUtils.Log(jsonStr);
				DebugUtils.LogError (e);
			}
			
			return jsonDict;
		}

		public static T Read<T>(string jsonStr, string jsonKey, T defaultData)
		{
			// 空データの場合はNULL
			if ( string.IsNullOrEmpty(jsonStr) )
			{
				return defaultData;
			}

			Dictionary<string, T> jsonDict = null;
			try
			{
				jsonDict = JsonReader.Deserialize( jsonStr, typeof(Dictionary<string, T>) ) as Dictionary<string, T>;
			}
			catch ( Exception e )
			{
				DebugUtils.Log( jsonStr );
				DebugUtils.LogError(e);
			}

			T retData = defaultData;

			// Empty input, a failed parse and a missing key all return defaultData.
			if ( jsonDict != null && jsonDict.ContainsKey(jsonKey) )
			{
				retData = jsonDict[jsonKey];
			}

			return retData;
		}
	}
}
