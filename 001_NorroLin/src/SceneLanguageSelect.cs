/*
 * Runs the startup server-selection scene as a state machine driven by UpdateScene: it checks
 * reachability, downloads a JSON server list with a coroutine, and parses it into server
 * environments and messages. If the user's saved or inferred server key matches an entry, the
 * language and URL are stored and the scene finishes straight away; otherwise a dropdown is shown
 * and the choice goes through a yes/no confirmation before being saved. The coroutine and the
 * frame loop communicate only through downloadFinished and downloadedString, and dialog callbacks
 * move step back or forward. Finishing always leads to the licenses scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using Torravan;
using Debugger = UnityEngine.Debug;
using Menu;

public class SceneLanguageSelect : SceneTop<SceneLanguageSelect>
{
	/// <summary>
	/// Seconds the download coroutine waits, measured with Time.time, before giving up on a request
	/// that has not completed.
	/// </summary>
	private const float TIMEOUT_SECOUNDS = 20;
	
	private DropdownList dropdownList;
	private GameObject topUiObject;
	private GameObject okButtonObject;
	private GameObject listButtonObject;
	private DialogOk networkConfirmDialog;
	private DialogYesNo serverConfirmDialog;
	private string downloadedString;
	/// <summary>
	/// Set by the coroutine when it stops, whether it succeeded, failed or timed out;
	/// downloadedString stays null unless the request succeeded.
	/// </summary>
	private bool downloadFinished;
	
	private Step step;
	private Dictionary<string, ServerEnvironment> serverEnvironments;
	private Dictionary<string, string> serverMessages;

	private enum Step
	{
		CheckNetwork,
		ConfirmNetwork,
		DownloadPrimary,
		DownloadSecondary,
		SelectServer,
		ConfirmServer,
	}
	
	// Initialize
	public override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}

	protected override void InitScene()
	{
		SingletonMono<MenuBG>.instance.ShowBackground("Texture/BG_StartUp.png", false);
		
		topUiObject = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		topUiObject.SetActive(false);

		dropdownList = topUiObject.transform.FindChild("Dialog/DropdownList").GetComponent<DropdownList>();

		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(topUiObject.transform.FindChild("Dialog/Button/ButtonCenter/Button").gameObject, OnClickServerSelectButton);

		step = Step.CheckNetwork;
	}

	protected override bool UpdateScene()
	{
		switch(step)
		{
		case Step.CheckNetwork:
			// With no connection the OK dialog is shown and the machine parks in ConfirmNetwork
			// until its callback returns to CheckNetwork.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				showNetworkConfirmDialog();
				step = Step.ConfirmNetwork;
			}
			else
			{
				downloadFinished = false;
				downloadedString = null;
				StartCoroutine(DownloadServerListFile("https://assets.example/server-select/live/servers.json"));

				step = Step.DownloadPrimary;
			}
			break;
			
		case Step.ConfirmNetwork:
			break;

		case Step.DownloadPrimary:
			if (downloadFinished)
			{
				// Parsing moves step on to SelectServer or sets isFinish; an empty or failed first
				// download triggers exactly one more attempt before the network dialog is shown.
				if (!String.IsNullOrEmpty(downloadedString))
				{
					parse(downloadedString);
				}
				else
				{
					downloadFinished = false;
					downloadedString = null;
					StartCoroutine(DownloadServerListFile("https://assets.example/server-select/live/servers.json"));
					step = Step.DownloadSecondary;
				}
			}
			break;

		case Step.DownloadSecondary:
			if (downloadFinished)
			{
				if (!String.IsNullOrEmpty(downloadedString))
				{
					parse(downloadedString);
				}
				else
				{
					downloadFinished = false;
					downloadedString = null;
					// Both attempts failed, so the network dialog appears and its OK button
					// restarts from CheckNetwork.
					showNetworkConfirmDialog();
					step = Step.ConfirmNetwork;
				}
			}
			break;

		case Step.SelectServer:
			break;

		case Step.ConfirmServer:
			break;
		}

		return isFinish;
	}
	
	protected override void FinishScene()
	{
		SingletonMono<SceneManager>.instance.ChangeScene(SceneManager.SceneName.Licenses, true);
	}

	private void showNetworkConfirmDialog()
	{
		if (networkConfirmDialog != null)
		{
			return;
		}

		DialogOk.InitParam dialogParam = DialogOk.InitParam.Create(
			DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Http.Error.Disabled.Message"),
			OnClickNetworkConfirmDialog,
			null,
			"Normal");
		networkConfirmDialog = DialogOk.Create(gameObject, dialogParam);
	}
	
	private void showServerConfirmDialog(ServerEnvironment serverEnvironment, string message)
	{
		if (serverConfirmDialog != null)
		{
			return;
		}
		
		DialogYesNo.InitParam dialogParam = DialogYesNo.InitParam.Create(
			DialogBase.InitParam.defaultSize,
			"Confirmation",
			message,
			OnClickServerConfirmDialog,
			OnClickNoServerConfirmDialog,
			null,
			null,
			"Normal");
		serverConfirmDialog = DialogYesNo.Create(gameObject, dialogParam);
		
		step = Step.ConfirmServer;
	}

	private void OnClickNetworkConfirmDialog(System.Object param)
	{
		Destroy(networkConfirmDialog);
		networkConfirmDialog = null;

		step = Step.CheckNetwork;
	}
	
	private void parse(string jsonString)
	{
		serverEnvironments = new Dictionary<string, ServerEnvironment>();
		serverMessages = new Dictionary<string, string>();
		JSONNode json = JSON.Parse(jsonString);
		JSONNode result;
		// Entries under the "1.1.2" key take precedence; otherwise the "default" entry supplies
		// the server list.
		if (json["1.1.2"] != null)
		{
			result = json["1.1.2"];
		}
		else
		{
			result = json["default"];
		}
		foreach (KeyValuePair<string, JSONNode> kvp in (JSONClass)result)
		{
			ServerEnvironment serverEnvironment = new ServerEnvironment((string)kvp.Value["name"], (string)kvp.Value["url"], (string)kvp.Value["language"]);
			serverEnvironments.Add(kvp.Key, serverEnvironment);
			serverMessages.Add(kvp.Key, (string)kvp.Value["message"]);
		}
		
		// Names are collected in the dictionary's enumeration order, so dropdown index N refers to
		// the Nth entry of serverEnvironments.Values.
		string[] serverNames = new string[serverEnvironments.Count];
		int i = 0;
		foreach (KeyValuePair<string, ServerEnvironment> kvp in serverEnvironments)
		{
			serverNames[i] = serverEnvironments[kvp.Key].property.name;
			i++;
		}
		
		dropdownList.Init(serverNames);

		// Default selection: a stored clientId with no serverKey maps to Singapore_English;
		// otherwise a Japanese system language maps to Japan_Japanese; anything else leaves the
		// key empty and forces the dropdown.
		if (String.IsNullOrEmpty(SingletonMono<UserData>.instance.serverKey))
		{
			if (!String.IsNullOrEmpty(SingletonMono<UserData>.instance.clientId))
			{
				SingletonMono<UserData>.instance.serverKey = "Singapore_English";
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				SingletonMono<UserData>.instance.serverKey = "Japan_Japanese";
			}
		}
		
		// A key that is absent from the downloaded list is treated like no key, so the user picks
		// again.
		if (!String.IsNullOrEmpty(SingletonMono<UserData>.instance.serverKey) && serverEnvironments.ContainsKey(SingletonMono<UserData>.instance.serverKey))
		{
			ServerEnvironment result2 = serverEnvironments[SingletonMono<UserData>.instance.serverKey];
			SingletonMono<LocalizationProxy>.instance.SetCurrentLanguage(result2.language);
			SingletonMono<UserData>.instance.serverUrl = result2.property.url;
			SingletonMono<UserData>.instance.serverUrlVersion = "1.1.2";
			SingletonMono<UserData>.instance.ForceSave();
			isFinish = true;
		}
		else
		{
			// Non-Japanese systems get the dropdown preselected on Singapore_English when the list
			// contains it.
			if (Application.systemLanguage != SystemLanguage.Japanese && serverEnvironments.ContainsKey("Singapore_English"))
			{
				List<string> serverKeys = new List<string>(serverEnvironments.Keys);
				int index = serverKeys.FindIndex((string a) => { return a == "Singapore_English"; });
				dropdownList.SetCurrentIndex(index);
			}
			topUiObject.SetActive(true);
			step = Step.SelectServer;
		}
	}
	
	private void showSelectDialog()
	{
		topUiObject.SetActive(true);
	}
	
	private void disableSelectDialog()
	{
		topUiObject.SetActive(false);
	}
	
	private void OnClickServerSelectButton(System.Object param)
	{
		// Both Values lists enumerate dictionaries built together in parse, so the dropdown index
		// picks the matching environment and message.
		var utilValues = new List<ServerEnvironment>(serverEnvironments.Values);
		var utilValues2 = new List<string>(serverMessages.Values);
		showServerConfirmDialog(utilValues[dropdownList.CurrentIndex], utilValues2[dropdownList.CurrentIndex]);
		disableSelectDialog();
	}
	
	private void OnClickServerConfirmDialog(System.Object param)
	{
		var utilValues = new List<ServerEnvironment>(serverEnvironments.Values);
		ServerEnvironment serverEnvironment = utilValues[dropdownList.CurrentIndex];
		SingletonMono<LocalizationProxy>.instance.SetCurrentLanguage(serverEnvironment.language);
		SingletonMono<UserData>.instance.serverKey = serverEnvironment.property.name;
		SingletonMono<UserData>.instance.serverUrl = serverEnvironment.property.url;
		SingletonMono<UserData>.instance.serverUrlVersion = "1.1.2";
		SingletonMono<UserData>.instance.ForceSave();
		serverConfirmDialog.Close();
		isFinish = true;
	}
	
	private void OnClickNoServerConfirmDialog(System.Object param)
	{
		showSelectDialog();
	}
	
	private IEnumerator DownloadServerListFile(string url)
	{
		float timeOut = Time.time + TIMEOUT_SECOUNDS;
		using (WWW www = new WWW(url))
		{
			// Polls once per frame until the request completes or the deadline passes; a timed-out
			// request is disposed by the using block.
			while (!www.isDone && Time.time < timeOut)
			{
				yield return null;
			}

			downloadFinished = true;
			// Only a completed request with no error and a body sets downloadedString; failures
			// and timeouts just log, leaving it null for UpdateScene to retry.
			if (www.isDone && www.error == null && www.bytes != null)
			{
				downloadedString = www.text;
			}
			else if (www.isDone)
			{
				DebugUtils.LogWarning("Download failed: " + url);
			}
			else
			{
				DebugUtils.LogWarning("Download timeout: " + url);
			}
		}
	}
}
