/*
 * Deserializes the master database from a Resources TextAsset's bytes with one shared serializer,
 * returning null when the asset is not found.
 */
using ProtoBuf.Meta;
using System.IO;
using UnityEngine;

public static class MasterDatabaseUtility
{
	private static MasterDatabaseSerializer m_serializer = new MasterDatabaseSerializer();

	public static MasterDatabaseSerializer GetSerializer()
	{
		return m_serializer;
	}

	/// <summary>
	/// resPath is a Resources path without extension. The stream is disposed after deserialization.
	/// </summary>
	public static MasterDatabase LoadDatabase(string resPath)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(resPath);
		if (null == textAsset)
		{
			return null;
		}
		MasterDatabaseSerializer serializer = GetSerializer();
		MasterDatabase result = null;
		using (Stream stream = new MemoryStream(textAsset.bytes))
		{
			result = (MasterDatabase)serializer.Deserialize(stream, null, typeof(MasterDatabase));
		}
		return result;
	}
}
