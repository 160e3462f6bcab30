/*
 * Singleton component holding the current FoxUser and point-exchange status. Create adds it to a
 * game object and runs Init, which creates UserData on that object and loads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameWork : Torravan.SingletonMono<GameWork>
{
	// 引き継ぎパスワード：ユーザデータ読み込み済みの時にのみユーザの処理でセットする
	public FOX3api.FoxUser foxUser;

	// ポイント交換：ログイン後にセットする
	public List<FOX3api.PointExchangeStatus> pointsExchangeStatus = null;

	public FOX3api.FoxUser FoxUser {
		get {
			return foxUser;
		}
		set {
			foxUser = value;
		}
	}

	public static GameWork Create(GameObject go)
	{
		GameWork work = go.AddComponent<GameWork>();
		work.Init();
		return work;
	}

	public void ClearLogs()
	{
	}

	public void ShowLogs(bool flag)
	{
	}

	void Init()
	{
		UserData.Create(gameObject);
		UserData.instance.Load();
	}
}
