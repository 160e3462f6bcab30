/*
 * Posts client log entries to the server through one HttpSendRequest, built on the Resident
 * singleton's game object with the spinner hidden and errors ignored. SendLog wraps a single
 * category and text into a list for SendLogs, which adds a fixed game version and the OS
 * description before sending.
 */
using UnityEngine;
using Torravan;
using System.Collections.Generic;
using FOX3api;

/// <summary>
/// エラーやデバッグログをサーバに送信するクラス
/// NOTE:
///    Torravan.DebugUtils は全プラットフォームで収集されてしまうためここでは使わない
///    Assert が HALT の場合はデバッグログが飛ばないためここでは使わない
///    収集したいログはここに Send* メソッドを定義してそれぞれで送信する
/// </summary>
public class ClientLogManager : SingletonMono<ClientLogManager>
{
	public static string CAT_SCREEN = "Screen";
	public static string CAT_STEP = "Step";

	public static ClientLogManager Create()
	{
		// Reusing an existing component means Init, and with it the request object, is built only
		// once.
		var manager = SingletonMono<Resident>.instance.gameObject.GetComponent<ClientLogManager>();
		if (manager == null)
		{
			manager = SingletonMono<Resident>.instance.gameObject.AddComponent<ClientLogManager>();
			manager.Init();
		}
		return manager;
	}

	public void SendLog(string category, string log)
	{
		var logs = new List<ClientLog>();
		var clientLog = new ClientLog();
		clientLog.category = category;
		clientLog.log = log;
		logs.Add(clientLog);
		SendLogs(logs);
	}

	public void SendLogs(List<ClientLog> logs)
	{
		var dto = new ClientLogInDto();
		dto.gameVer = "1.1.2";
		dto.logs = logs;
		dto.osVer = SystemInfo.operatingSystem;
		httpSendRequest.Send<NullOutDto>(HttpCommand.client_log, dto, null);
	}

	private HttpSendRequest httpSendRequest;

	private void Init()
	{
		HttpSendRequest.Options opt = new HttpSendRequest.Options(
			HttpSendRequest.Options.HIDE_SPINNER | HttpSendRequest.Options.IGNORE_ERROR
			);
		httpSendRequest = HttpSendRequest.Create(gameObject, null, null, opt);
	}
}
