using System;
using System.IO;
using UnityEngine;
using Torravan;

/// <summary>
/// The player's saved session: client id, token, chosen server and a few play settings. Kept as
/// CryptedData in one file under the data folder; the cipher of the shipped game is not
/// reproduced, so the file holds the data as it is.
/// </summary>
public class UserData : SingletonMono<UserData>
{
	private const string FILE_NAME = "UserData.dat";

	public string clientId;
	public string token;
	public long mdversion;
	public DivergenceHistory divergenceHistory;
	public int matchPlaySpeedIndex;
	public string serverUrl;
	public string serverUrlVersion;
	public string serverKey;

	private int downloadLevel;

	/// <summary>
	/// Text last written to or read from the file; Save(false) skips writing when nothing changed.
	/// </summary>
	private string savedText;

	private static string FilePath
	{
		get { return FileUtils.DataDir + FILE_NAME; }
	}

	public static UserData Create(GameObject go)
	{
		return go.AddComponent<UserData>();
	}

	public void Load()
	{
		if (!File.Exists(FilePath))
		{
			return;
		}
		try
		{
			string text = File.ReadAllText(FilePath);
			CryptedData data = Newtonsoft.Json.JsonConvert.DeserializeObject<CryptedData>(text);
			if (data == null)
			{
				return;
			}
			downloadLevel = data.downloadLevel;
			clientId = data.uid;
			token = data.token;
			mdversion = data.mdversion;
			divergenceHistory = data.divergenceHistory;
			matchPlaySpeedIndex = data.matchPlaySpeedIndex;
			serverUrl = data.serverUrl;
			serverUrlVersion = data.serverUrlVersion;
			serverKey = data.serverKey;
			savedText = text;
		}
		catch (Exception e)
		{
			DebugUtils.LogError("UserData load failed: " + e);
		}
	}

	/// <summary>
	/// Writes the data; unless force is set, an unchanged state is not written again.
	/// </summary>
	public void Save(bool force)
	{
		CryptedData data = new CryptedData();
		data.downloadLevel = downloadLevel;
		data.uid = clientId;
		data.token = token;
		data.mdversion = mdversion;
		data.divergenceHistory = divergenceHistory;
		data.matchPlaySpeedIndex = matchPlaySpeedIndex;
		data.serverUrl = serverUrl;
		data.serverUrlVersion = serverUrlVersion;
		data.serverKey = serverKey;

		string text = Newtonsoft.Json.JsonConvert.SerializeObject(data);
		if (!force && text == savedText)
		{
			return;
		}
		try
		{
			FileUtils.Init();
			File.WriteAllText(FilePath, text);
			savedText = text;
		}
		catch (Exception e)
		{
			DebugUtils.LogError("UserData save failed: " + e);
		}
	}

	public void ForceSave()
	{
		Save(true);
	}
}
