// Stand-in for the UniWebView plugin's web view: holds the URL it is told to load and reports the load complete on the next frame; shows nothing.
// A link followed on its page (FollowLink, the host's finger) loads, or with the plugin's scheme is sent as its message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadCompleteDelegate OnLoadComplete;
	// Raised by a followed link of the plugin's scheme (FollowLink) or by the device's back key (none here).
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public bool backButtonEnable = true;

	private readonly List<string> history = new List<string>();
	private int historyIndex = -1;
	private bool loadPending;

	public void Load()
	{
		history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
		history.Add(url);
		historyIndex = history.Count - 1;
		loadPending = true;
	}

	// As the plugin does with a link the player follows on the page it shows (read from its URL): one of its
	// scheme ("uniwebview://path?key=value") is not loaded but sent to OnReceivedMessage; any other loads.
	// False, and nothing followed, where the page holds no such link.
	public bool FollowLink(string link)
	{
		string page = new System.Net.Http.HttpClient().GetStringAsync(url).Result;
		if (!Regex.Matches(page, "href=\"([^\"]*)\"").Cast<Match>().Any(m => WebUtility.HtmlDecode(m.Groups[1].Value) == link))
		{
			return false;
		}
		if (link.StartsWith("uniwebview://", StringComparison.Ordinal))
		{
			if (OnReceivedMessage != null)
			{
				OnReceivedMessage(this, new UniWebViewMessage(link));
			}
			return true;
		}
		url = link;
		Load();
		return true;
	}

	public void GoBack()
	{
		if (historyIndex > 0)
		{
			historyIndex--;
			url = history[historyIndex];
			loadPending = true;
		}
	}

	public void GoForward()
	{
		if (historyIndex < history.Count - 1)
		{
			historyIndex++;
			url = history[historyIndex];
			loadPending = true;
		}
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	public void ShowToolBar(bool animate)
	{
	}

	public void HideToolBar(bool animate)
	{
	}

	// A load completes one frame after it was asked for, as a page load never finishes inside the call.
	void Update()
	{
		if (!loadPending)
		{
			return;
		}
		loadPending = false;
		Uri uri;
		bool success = Uri.TryCreate(url, UriKind.Absolute, out uri);
		Debug.Log("UniWebView load " + url + (success ? "" : " (not a valid URL)"));
		if (OnLoadComplete != null)
		{
			OnLoadComplete(this, success, success ? null : "Invalid URL: " + url);
		}
	}
}
