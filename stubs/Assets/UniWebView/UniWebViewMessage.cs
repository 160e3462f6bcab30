// Stand-in for the UniWebView plugin's message: what a "uniwebview://path?key=value&..." URL sent by a page holds; no page sends one here.
using System.Collections.Generic;

public struct UniWebViewMessage
{
	public string rawMessage { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }
}
