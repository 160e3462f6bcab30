/*
 * Declares two plain data holders without behaviour: CryptedData, whose properties hold download,
 * account, version, play-speed and server settings, and PlayerData, whose public fields hold a
 * player's id, name, stats, team, formation and start position.
 */
using UnityEngine;

public class CryptedData {
	public int downloadLevel { get; set; }
	public string uid { get; set; }
	public string token { get; set; }
	public long mdversion { get; set; }
	public DivergenceHistory divergenceHistory { get; set; }
	public int matchPlaySpeedIndex { get; set; }
	public string serverUrl { get; set; }
	public string serverUrlVersion { get; set; }
	public string serverKey { get; set; }
}

//利用クラスの情報
public class PlayerData
{
	public int PlayerID;
	public string Name;
	public int Speed;
	public int Power;
	public int TeamID;
	public int Formation;
	public Vector3 StartPosition;
}
